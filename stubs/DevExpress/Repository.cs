// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls / .Repository): editor settings and buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, DropDown, Delete, Clear, SpinUp, SpinDown, OK, Close }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public Image Image { get; set; }

        // Glyph text of the button as drawn by the stand-in.
        internal string Glyph => Kind switch
        {
            ButtonPredefines.Delete or ButtonPredefines.Clear => "X",
            ButtonPredefines.SpinUp => "^",
            ButtonPredefines.SpinDown => "v",
            ButtonPredefines.Combo or ButtonPredefines.DropDown => "v",
            _ => "...",
        };
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal event Action Changed;
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName) : this(fieldName, fieldName) { }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, int width, string caption) : this(fieldName, caption) { Width = width; }
        public string FieldName { get; set; }
        internal string Caption;
        internal int Width;
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns) { foreach (var c in columns) Add(c); }
        public LookUpColumnInfo this[string fieldName]
        {
            get { foreach (var c in this) if (c.FieldName == fieldName) return c; return null; }
        }
    }

    /// <summary>Recently used values: code adds append (no duplicates), typed values go to the top.</summary>
    public class MRUEditItemCollection : Collection<object>
    {
        internal int MaxCount = 7;
        protected override void InsertItem(int index, object item)
        {
            if (item == null || Contains(item) || Count >= MaxCount) return;
            base.InsertItem(index, item);
        }
        internal void AddTyped(string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            Remove(text);
            while (Count >= MaxCount && Count > 0) RemoveAt(Count - 1);
            base.InsertItem(0, text);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;
        internal event Action Changed;
        protected void OnChanged() => Changed?.Invoke();
        public string Name { get; set; }
        public string AccessibleName { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnChanged(); } }
        /// <summary>
        /// DevExpress suspends change notifications between BeginInit and EndInit. This BeginInit
        /// does nothing, so each setter called in between still raises Changed at once, and EndInit
        /// raises it one more time.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() => OnChanged();
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int maxLength;
        char passwordChar;
        public int MaxLength { get => maxLength; set { maxLength = value; OnChanged(); } }
        public char PasswordChar { get => passwordChar; set { passwordChar = value; OnChanged(); } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public string EditMask { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;
        public RepositoryItemButtonEdit() { Buttons.Changed += OnChanged; }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public int ActionButtonIndex { get; set; }
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnChanged(); } }
        public event ButtonPressedEventHandler ButtonClick;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) => ButtonClick?.Invoke(sender, e);
        internal void RaiseDoubleClick(object sender, EventArgs e) => DoubleClick?.Invoke(sender, e);
        internal void RaiseKeyDown(object sender, KeyEventArgs e) => KeyDown?.Invoke(sender, e);
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemDateEdit()
        {
            Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            DisplayFormat.FormatType = EditFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = EditFormat.FormatString = "d";
        }
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
    }

    public class RepositoryItemMRUEdit : RepositoryItemButtonEdit
    {
        public MRUEditItemCollection Items { get; } = new MRUEditItemCollection();
        public int MaxItemCount { get => Items.MaxCount; set => Items.MaxCount = value; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        object dataSource;
        string displayMember, valueMember;
        int dropDownRows = 7;
        IBindingList observed;

        public object DataSource
        {
            get => dataSource;
            set
            {
                if (observed != null) observed.ListChanged -= OnListChanged;
                dataSource = value;
                observed = ResolveList() as IBindingList;
                if (observed != null) observed.ListChanged += OnListChanged;
                OnChanged();
            }
        }
        public string DisplayMember { get => displayMember; set { displayMember = value; OnChanged(); } }
        public string ValueMember { get => valueMember; set { valueMember = value; OnChanged(); } }
        public string NullText { get; set; }
        public int DropDownRows { get => dropDownRows; set { dropDownRows = value; OnChanged(); } }
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public event EventHandler EditValueChanged;
        internal void RaiseEditValueChanged(object sender, EventArgs e) => EditValueChanged?.Invoke(sender, e);

        void OnListChanged(object sender, ListChangedEventArgs e) => OnChanged();

        /// <summary>Column widths are the stand-in's own; nothing to fit.</summary>
        public void BestFit() { }

        public void PopulateColumns()
        {
            Columns.Clear();
            var list = ResolveList();
            if (list == null) return;
            foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(list))
                Columns.Add(new LookUpColumnInfo(p.Name));
        }

        // A DataTable is read through its DefaultView, so DefaultView.Sort orders the rows.
        internal IList ResolveList()
        {
            if (dataSource is DataTable table) return table.DefaultView;
            if (dataSource is DataSet set) return set.Tables.Count > 0 ? set.Tables[0].DefaultView : null;
            if (dataSource is IListSource source) return source.GetList();
            return dataSource as IList;
        }

        internal List<object> GetRows()
        {
            var rows = new List<object>();
            var list = ResolveList();
            if (list != null) foreach (var row in list) rows.Add(row);
            return rows;
        }

        internal object ValueOf(object row) => Member(row, string.IsNullOrEmpty(valueMember) ? null : valueMember);
        internal string DisplayOf(object row) => Member(row, string.IsNullOrEmpty(displayMember) ? valueMember : displayMember)?.ToString() ?? string.Empty;

        static object Member(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            var p = TypeDescriptor.GetProperties(row).Find(member, true);
            var v = p?.GetValue(row);
            return v == DBNull.Value ? null : v;
        }

        internal int IndexOfValue(object value)
        {
            if (value == null) return -1;
            var rows = GetRows();
            for (int i = 0; i < rows.Count; i++)
                if (Equals(ValueOf(rows[i]), value) || Equals(ValueOf(rows[i])?.ToString(), value.ToString())) return i;
            return -1;
        }

        internal string DisplayOfValue(object value)
        {
            int i = IndexOfValue(value);
            return i >= 0 ? DisplayOf(GetRows()[i]) : string.Empty;
        }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
    }
}
