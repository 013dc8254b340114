// Stand-in for DevExpress WinForms (DevExpress.XtraEditors): editors built on plain WinForms controls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>An editor: one inner WinForms control plus the repository item holding its settings.</summary>
    public abstract class BaseEdit : Control
    {
        internal readonly RepositoryItem properties;
        protected readonly Control Editor;
        protected object editValue;
        protected bool syncing;
        ErrorProvider errors;
        ToolTip toolTip;
        string errorText, toolTipText;

        protected BaseEdit()
        {
            properties = CreateRepositoryItem();
            Editor = CreateEditor();
            Editor.Dock = DockStyle.Fill;
            Editor.KeyDown += (s, e) => OnKeyDown(e);
            Editor.KeyUp += (s, e) => OnKeyUp(e);
            Editor.DoubleClick += (s, e) => OnDoubleClick(e);
            Editor.Click += (s, e) => OnClick(e);
            Controls.Add(Editor);
            Size = new Size(100, 20);
            properties.Changed += ApplyProperties;
        }

        protected abstract RepositoryItem CreateRepositoryItem();
        protected abstract Control CreateEditor();
        /// <summary>
        /// ReadOnly disables every inner control but a text box in this stub, so a read-only combo,
        /// date picker or check box greys out and takes no focus; in DevExpress a read-only editor
        /// stays enabled and only blocks changes.
        /// </summary>
        protected virtual void ApplyProperties() { Editor.Enabled = !properties.ReadOnly || Editor is TextBoxBase; }

        public object MenuManager { get; set; }
        public object StyleController { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => GetEditValue();
            set { SetEditValue(value); OnEditValueChanged(); }
        }
        protected virtual object GetEditValue() => editValue;
        protected abstract void SetEditValue(object value);
        protected virtual void OnEditValueChanged() => EditValueChanged?.Invoke(this, EventArgs.Empty);

        public string ErrorText
        {
            get => errorText;
            set
            {
                errorText = value;
                if (errors == null)
                {
                    if (string.IsNullOrEmpty(value)) return;
                    errors = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
                }
                errors.SetIconAlignment(this, ErrorIconAlignment.MiddleRight);
                errors.SetError(this, value ?? string.Empty);
            }
        }

        public string ToolTip
        {
            get => toolTipText;
            set { toolTipText = value; (toolTip ??= new ToolTip()).SetToolTip(Editor, value); }
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Editor.Focus(); }
    }

    public class TextEdit : BaseEdit
    {
        protected virtual bool TextIsValue => true;

        public TextEdit()
        {
            if (TextIsValue) Editor.TextChanged += (s, e) =>
            {
                if (syncing) return;
                editValue = Editor.Text;
                OnEditValueChanged();
            };
        }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();
        protected override Control CreateEditor() => new TextBox();
        public RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)properties;

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Editor is TextBox box)
            {
                box.ReadOnly = properties.ReadOnly;
                // A MaxLength of 0 gives the TextBox's own 32767-character limit in this stub,
                // where DevExpress treats 0 as no limit.
                box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
                box.PasswordChar = Properties.PasswordChar;
            }
        }

        protected override void SetEditValue(object value)
        {
            editValue = value;
            syncing = true;
            try { Editor.Text = value?.ToString() ?? string.Empty; } finally { syncing = false; }
        }

        public override string Text
        {
            get => Editor.Text;
            set => Editor.Text = value;
        }
    }

    public class ButtonEdit : TextEdit
    {
        readonly Panel buttonPanel = new Panel { Dock = DockStyle.Right, Width = 0 };

        public ButtonEdit()
        {
            Controls.Add(buttonPanel);
            Editor.BringToFront();
        }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)properties;
        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>Kinds that the inner control draws itself (a combo box's own arrow).</summary>
        protected virtual bool OwnButton(EditorButton button) => false;

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Editor is TextBox box && Properties.TextEditStyle != TextEditStyles.Standard) box.ReadOnly = true;
            buttonPanel.Controls.Clear();
            foreach (var b in Properties.Buttons)
            {
                if (OwnButton(b)) continue;
                var eb = b;
                var button = new Button { Dock = DockStyle.Right, Width = 24, Padding = Padding.Empty, TabStop = false };
                button.Image = eb.Image ?? GlyphImage(eb.Glyph);
                button.Click += (s, e) => PerformClick(eb);
                buttonPanel.Controls.Add(button);
            }
            buttonPanel.Width = buttonPanel.Controls.Count * 24;
        }

        static Image GlyphImage(string glyph)
        {
            var image = new Bitmap(16, 12);
            using (var g = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                var size = g.MeasureString(glyph, font);
                g.DrawString(glyph, font, SystemBrushes.ControlText, (16 - size.Width) / 2, (12 - size.Height) / 2);
            }
            return image;
        }

        public void PerformClick(EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }
    }

    public class LookUpEdit : ButtonEdit
    {
        ComboBox Combo => (ComboBox)Editor;

        public LookUpEdit()
        {
            Combo.SelectedIndexChanged += (s, e) =>
            {
                if (syncing) return;
                var rows = Properties.GetRows();
                int i = Combo.SelectedIndex;
                editValue = i >= 0 && i < rows.Count ? Properties.ValueOf(rows[i]) : null;
                OnEditValueChanged();
            };
            Combo.DropDown += (s, e) => Fill();
        }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEdit();
        protected override Control CreateEditor() => new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        protected override bool TextIsValue => false;
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)properties;
        protected override bool OwnButton(EditorButton button) => button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown;

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            Fill();
        }

        void Fill()
        {
            syncing = true;
            try
            {
                Combo.BeginUpdate();
                Combo.Items.Clear();
                foreach (var row in Properties.GetRows()) Combo.Items.Add(Properties.DisplayOf(row));
                Combo.MaxDropDownItems = Math.Max(1, Math.Min(100, Properties.DropDownRows));
                Combo.SelectedIndex = Properties.IndexOfValue(editValue);
            }
            finally { Combo.EndUpdate(); syncing = false; }
        }

        protected override void SetEditValue(object value)
        {
            editValue = value;
            syncing = true;
            try
            {
                int i = Properties.IndexOfValue(value);
                if (i >= Combo.Items.Count) { syncing = false; Fill(); return; }
                Combo.SelectedIndex = i;
            }
            finally { syncing = false; }
        }

        /// <summary>Index of the selected row in the (sorted) data source; -1 when none.</summary>
        public int ItemIndex
        {
            get => Properties.IndexOfValue(editValue);
            set
            {
                var rows = Properties.GetRows();
                EditValue = value >= 0 && value < rows.Count ? Properties.ValueOf(rows[value]) : null;
            }
        }

        /// <summary>The selected row: a DataRowView for a DataTable, else the list item.</summary>
        public object GetSelectedDataRow()
        {
            int i = ItemIndex;
            return i >= 0 ? Properties.GetRows()[i] : null;
        }

        public override string Text
        {
            get => Properties.DisplayOfValue(editValue);
            set
            {
                foreach (var row in Properties.GetRows())
                    if (Properties.DisplayOf(row) == value) { EditValue = Properties.ValueOf(row); return; }
            }
        }
    }

    public class MRUEdit : ButtonEdit
    {
        ComboBox Combo => (ComboBox)Editor;

        public MRUEdit()
        {
            Combo.DropDown += (s, e) =>
            {
                Combo.Items.Clear();
                foreach (var item in Properties.Items) Combo.Items.Add(item);
            };
            Combo.Validated += (s, e) => Properties.Items.AddTyped(Combo.Text);
        }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMRUEdit();
        protected override Control CreateEditor() => new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
        public new RepositoryItemMRUEdit Properties => (RepositoryItemMRUEdit)properties;
        protected override bool OwnButton(EditorButton button) => button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown;
    }

    public class DateEdit : ButtonEdit
    {
        DateTimePicker Picker => (DateTimePicker)Editor;

        public DateEdit()
        {
            Picker.ShowCheckBox = true;
            Picker.Checked = false;
            Picker.ValueChanged += (s, e) => { if (!syncing) OnEditValueChanged(); };
            Properties.DisplayFormat.Changed += ApplyFormat;
            ApplyFormat();
        }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemDateEdit();
        protected override Control CreateEditor() => new DateTimePicker();
        protected override bool TextIsValue => false;
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)properties;
        /// <summary>
        /// Every entry of Properties.Buttons is left out in this stub, custom buttons included;
        /// DevExpress shows extra buttons beside the drop-down arrow.
        /// </summary>
        protected override bool OwnButton(EditorButton button) => true;

        void ApplyFormat()
        {
            var f = Properties.DisplayFormat.FormatString;
            // A one-letter standard format such as "D" or "g" falls back to the short date pattern
            // in this stub, whereas DevExpress formats the date with it.
            if (string.IsNullOrEmpty(f) || f.Length == 1) { Picker.Format = DateTimePickerFormat.Short; return; }
            Picker.Format = DateTimePickerFormat.Custom;
            Picker.CustomFormat = f;
        }

        protected override object GetEditValue() => Picker.Checked ? (object)Picker.Value : null;

        protected override void SetEditValue(object value)
        {
            syncing = true;
            try
            {
                if (value is DateTime d && d != DateTime.MinValue) { Picker.Value = d; Picker.Checked = true; }
                else Picker.Checked = false;
            }
            finally { syncing = false; }
        }

        /// <summary>The date, or DateTime.MinValue when the editor is empty.</summary>
        public DateTime DateTime
        {
            get => Picker.Checked ? Picker.Value : DateTime.MinValue;
            set => EditValue = value;
        }

        /// <summary>
        /// Assigned text is dropped in this stub, unlike DevExpress, where setting Text changes the
        /// editor's text.
        /// </summary>
        public override string Text { get => Picker.Checked ? Picker.Text : string.Empty; set { } }
    }

    public class CheckEdit : BaseEdit
    {
        public CheckEdit() { ((CheckBox)Editor).CheckedChanged += (s, e) => { if (!syncing) OnEditValueChanged(); }; }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItem();
        protected override Control CreateEditor() => new CheckBox();
        public RepositoryItem Properties => properties;
        protected override object GetEditValue() => ((CheckBox)Editor).Checked;
        protected override void SetEditValue(object value)
        {
            syncing = true;
            try { ((CheckBox)Editor).Checked = value is bool b && b; } finally { syncing = false; }
        }
    }

    public class CheckedComboBoxEdit : TextEdit
    {
        /// <summary>
        /// The check-list drop-down is missing in this stub: the editor is a plain text box and
        /// Properties is the base RepositoryItem, without the Items that DevExpress offers.
        /// </summary>
        public new RepositoryItem Properties => properties;
    }

    public class RadioGroup : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItem();
        /// <summary>
        /// No radio buttons are shown in this stub: the editor is an empty Panel, Properties has no
        /// Items, and an assigned EditValue is only stored.
        /// </summary>
        protected override Control CreateEditor() => new Panel();
        public RepositoryItem Properties => properties;
        protected override void SetEditValue(object value) => editValue = value;
    }
}
