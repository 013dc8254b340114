// Stand-in for DevExpress WinForms (DevExpress.XtraGrid): a grid view shown through a DataGridView.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
    }

    /// <summary>Hosts the main view's rows in a DataGridView; in-cell repository editors raise their events.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        internal const int InvalidRowHandle = int.MinValue, NewItemRowHandle = int.MinValue + 1;
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AutoGenerateColumns = false,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false,
            RowHeadersVisible = false,
            MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            BackgroundColor = SystemColors.Window,
        };
        readonly Label newItemRow = new Label { Dock = DockStyle.Top, Height = 22, Visible = false, BorderStyle = BorderStyle.FixedSingle, TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand, ForeColor = SystemColors.GrayText };
        // Grid column -> (view column, whether it is the trailing button of a text-and-button cell).
        readonly Dictionary<DataGridViewColumn, (GridColumn column, bool button)> map = new Dictionary<DataGridViewColumn, (GridColumn, bool)>();
        readonly Dictionary<RepositoryItem, BaseEdit> inplace = new Dictionary<RepositoryItem, BaseEdit>();
        object dataSource;
        GridView view;
        bool built;
        internal bool NewItemFocused;
        internal int FocusedHandle = InvalidRowHandle;

        public GridControl()
        {
            Size = new Size(400, 200);
            Controls.Add(Grid);
            Controls.Add(newItemRow);
            newItemRow.Click += (s, e) => { NewItemFocused = true; SetFocused(NewItemRowHandle); };
            Grid.DataError += (s, e) => e.ThrowException = false;
            Grid.CurrentCellChanged += (s, e) => { if (!NewItemFocused && Grid.CurrentCell != null) SetFocused(Grid.CurrentCell.RowIndex); };
            Grid.CellClick += (s, e) =>
            {
                if (e.RowIndex < 0 || !(Column(e.ColumnIndex) is var c) || c.column == null) return;
                NewItemFocused = false;
                if (c.column.ColumnEdit is RepositoryItemButtonEdit be && !(be is RepositoryItemLookUpEdit)
                    && (c.button || be.TextEditStyle != TextEditStyles.Standard))
                    be.RaiseButtonClick(Inplace(be, e.RowIndex, e.ColumnIndex), new ButtonPressedEventArgs(be.Buttons.Count > 0 ? be.Buttons[0] : new EditorButton()));
            };
            Grid.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                var c = Column(e.ColumnIndex);
                if (c.column?.ColumnEdit is RepositoryItemButtonEdit be && !c.button)
                    be.RaiseDoubleClick(Inplace(be, e.RowIndex, e.ColumnIndex), EventArgs.Empty);
                OnDoubleClick(EventArgs.Empty);
            };
            Grid.KeyDown += (s, e) =>
            {
                var cell = Grid.CurrentCell;
                if (cell != null && Column(cell.ColumnIndex).column?.ColumnEdit is RepositoryItemButtonEdit be)
                    be.RaiseKeyDown(Inplace(be, cell.RowIndex, cell.ColumnIndex), e);
            };
            Grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (Grid.IsCurrentCellDirty && Grid.CurrentCell is DataGridViewComboBoxCell)
                    Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            Grid.CellValueChanged += (s, e) =>
            {
                if (e.RowIndex < 0 || !(Column(e.ColumnIndex).column?.ColumnEdit is RepositoryItemLookUpEdit lu)) return;
                // Mono's combo cell may commit the display text: turn it back into the value.
                var cell = Grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (cell.Value != null && lu.IndexOfValue(cell.Value) < 0)
                {
                    var row = lu.GetRows().FirstOrDefault(r => lu.DisplayOf(r) == cell.Value.ToString());
                    if (row != null) { cell.Value = lu.ValueOf(row); return; }
                }
                lu.RaiseEditValueChanged(Inplace(lu, e.RowIndex, e.ColumnIndex), EventArgs.Empty);
            };
            Grid.CellFormatting += (s, e) =>
            {
                if (e.RowIndex >= 0 && Column(e.ColumnIndex).column?.ColumnEdit is RepositoryItemLookUpEdit lookUp)
                {
                    // The cell shows the display text of its value (NullText when empty).
                    e.Value = e.Value == null || e.Value == DBNull.Value ? lookUp.NullText : lookUp.DisplayOfValue(e.Value);
                    e.FormattingApplied = true;
                }
                if (e.RowIndex < 0 || view == null || !view.HasRowStyle) return;
                var args = new RowStyleEventArgs(e.RowIndex);
                view.RaiseRowStyle(args);
                var look = args.Appearance;
                if (look.Options.UseFont && look.Font != null) e.CellStyle.Font = look.Font;
                if (look.Options.UseForeColor) e.CellStyle.ForeColor = look.ForeColor;
            };
        }

        public object DataSource
        {
            get => dataSource;
            set
            {
                if (dataSource is BindingSource old) old.DataSourceChanged -= Rebind;
                dataSource = value;
                // Mono's DataGridView resolves its columns' bindings once: bind anew when the BindingSource gets another list.
                if (value is BindingSource bs) bs.DataSourceChanged += Rebind;
                if (built) Grid.DataSource = value;
            }
        }

        void Rebind(object sender, EventArgs e)
        {
            if (!built) return;
            Grid.DataSource = null;
            Grid.DataSource = dataSource;
        }
        public BaseView MainView
        {
            get => view;
            set { view = value as GridView; if (view != null) view.GridControl = this; }
        }
        public object MenuManager { get; set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        public void BeginInit() { }
        public void EndInit() => Build();

        (GridColumn column, bool button) Column(int index) =>
            index >= 0 && index < Grid.Columns.Count && map.TryGetValue(Grid.Columns[index], out var c) ? c : default;

        internal void SetFocused(int handle)
        {
            if (handle == FocusedHandle) return;
            int previous = FocusedHandle;
            FocusedHandle = handle;
            view?.RaiseFocusedRowChanged(new FocusedRowChangedEventArgs(previous, handle));
        }

        internal void FocusRow(int handle)
        {
            if (handle == NewItemRowHandle) { NewItemFocused = true; SetFocused(handle); return; }
            NewItemFocused = false;
            if (handle >= 0 && handle < Grid.Rows.Count)
            {
                var cell = Grid.Rows[handle].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (cell != null) Grid.CurrentCell = cell;
            }
            SetFocused(Grid.CurrentCell?.RowIndex ?? InvalidRowHandle);
        }

        /// <summary>The in-place editor passed as sender of a repository item's events, holding the cell's value.</summary>
        BaseEdit Inplace(RepositoryItem item, int row, int column)
        {
            if (!inplace.TryGetValue(item, out var edit))
                inplace[item] = edit = item is RepositoryItemLookUpEdit ? new LookUpEdit() : (BaseEdit)new ButtonEdit();
            if (edit is LookUpEdit lookUp && item is RepositoryItemLookUpEdit lu)
            {
                lookUp.Properties.DisplayMember = lu.DisplayMember;
                lookUp.Properties.ValueMember = lu.ValueMember;
                lookUp.Properties.DataSource = lu.DataSource;
            }
            var value = Grid.Rows[row].Cells[column].Value;
            edit.EditValue = value == DBNull.Value ? null : value;
            return edit;
        }

        /// <summary>(Re)creates the grid columns from the view's visible columns.</summary>
        internal void Rebuild() { if (built) Build(); }

        internal void Build()
        {
            if (view == null) return;
            built = true;
            newItemRow.Text = view.NewItemRowText;
            newItemRow.Visible = view.OptionsView.NewItemRowPosition == NewItemRowPosition.Top;
            Grid.Columns.Clear();
            map.Clear();
            foreach (var col in view.Columns.Where(c => c.Visible && c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex))
            {
                DataGridViewColumn dc;
                var repo = col.ColumnEdit;
                if (repo is RepositoryItemLookUpEdit lu)
                {
                    var cc = new DataGridViewComboBoxColumn { DisplayMember = "Display", ValueMember = "Value", DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton, FlatStyle = FlatStyle.Flat };
                    cc.DataSource = LookupEntries(lu);
                    lu.Changed += () => cc.DataSource = LookupEntries(lu);
                    dc = cc;
                }
                else if (repo is RepositoryItemButtonEdit be && be.TextEditStyle != TextEditStyles.Standard)
                    dc = new DataGridViewButtonColumn { Text = be.Buttons.Count > 0 ? be.Buttons[0].Glyph : "…", UseColumnTextForButtonValue = true };
                else dc = new DataGridViewTextBoxColumn();
                dc.Name = col.Name;
                dc.DataPropertyName = col.FieldName ?? string.Empty;
                dc.HeaderText = col.Caption ?? col.FieldName;
                dc.ReadOnly = col.OptionsColumn.ReadOnly || !col.OptionsColumn.AllowEdit || !view.OptionsBehavior.Editable;
                dc.SortMode = DataGridViewColumnSortMode.NotSortable;
                dc.DefaultCellStyle.Format = col.DisplayFormat.FormatString;
                dc.DefaultCellStyle.Alignment = Align(col.AppearanceCell);
                dc.HeaderCell.Style.Alignment = Align(col.AppearanceHeader);
                SizeColumn(dc, col.Width, col.MinWidth, col.MaxWidth);
                Grid.Columns.Add(dc);
                map[dc] = (col, false);
                if (repo is RepositoryItemButtonEdit te && !(te is RepositoryItemLookUpEdit) && te.TextEditStyle == TextEditStyles.Standard && te.Buttons.Count > 0)
                {
                    var bc = new DataGridViewButtonColumn { Text = te.Buttons[0].Glyph, UseColumnTextForButtonValue = true, HeaderText = "", SortMode = DataGridViewColumnSortMode.NotSortable };
                    SizeColumn(bc, 28, 28, 28);
                    Grid.Columns.Add(bc);
                    map[bc] = (col, true);
                }
            }
            if (Grid.DataSource != dataSource) Grid.DataSource = dataSource;
        }

        static void SizeColumn(DataGridViewColumn dc, int width, int min, int max)
        {
            dc.MinimumWidth = Math.Max(2, min);
            if (max > 0 && max == min) { dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None; dc.Width = max; }
            else dc.FillWeight = width > 0 ? width : 100;
        }

        static DataGridViewContentAlignment Align(AppearanceObject look)
        {
            if (!look.Options.UseTextOptions) return DataGridViewContentAlignment.NotSet;
            switch (look.TextOptions.HAlignment)
            {
                case HorzAlignment.Center: return DataGridViewContentAlignment.MiddleCenter;
                case HorzAlignment.Far: return DataGridViewContentAlignment.MiddleRight;
                default: return DataGridViewContentAlignment.MiddleLeft;
            }
        }

        class LookupEntry
        {
            public object Value { get; set; }
            public string Display { get; set; }
        }

        static List<LookupEntry> LookupEntries(RepositoryItemLookUpEdit lu) =>
            lu.GetRows().Select(r => new LookupEntry { Value = lu.ValueOf(r), Display = lu.DisplayOf(r) }).ToList();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool TabStop { get; set; } = true;
    }

    public class GridColumn : Component
    {
        string fieldName, caption;
        bool visible;
        int visibleIndex = -1;
        internal GridView Owner;

        void Changed() => Owner?.ColumnChanged();

        public string Name { get; set; }
        public string FieldName { get => fieldName; set { fieldName = value; Changed(); } }
        public string Caption { get => caption; set { caption = value; Changed(); } }
        public bool Visible { get => visible; set { visible = value; if (!value) visibleIndex = -1; Changed(); } }
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value; visible = value >= 0; Changed(); } }
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public ColumnView View => Owner;
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        internal GridView Owner;
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
        protected override void InsertItem(int index, GridColumn item) { item.Owner = Owner; base.InsertItem(index, item); Owner?.ColumnChanged(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public DefaultBoolean AllowDeleteRows { get; set; }
    }

    public class ColumnView : BaseView
    {
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum NewItemRowPosition { None, Top, Bottom }

    public class GridOptionsView
    {
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
    }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class GridView : ColumnView
    {
        GridControl grid;

        public GridView() { Columns = new GridColumnCollection { Owner = this }; }

        public GridColumnCollection Columns { get; }
        public GridControl GridControl { get => grid; set { grid = value; if (grid != null && grid.MainView != this) grid.MainView = this; } }
        public string NewItemRowText { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event RowStyleEventHandler RowStyle;

        /// <summary>Index of the focused data row, the new-item row's handle, or an invalid handle.</summary>
        public int FocusedRowHandle
        {
            get => grid == null ? GridControl.InvalidRowHandle : grid.NewItemFocused ? GridControl.NewItemRowHandle : grid.Grid.CurrentCell?.RowIndex ?? GridControl.InvalidRowHandle;
            set => grid?.FocusRow(value);
        }

        public bool IsNewItemRow(int rowHandle) => rowHandle == GridControl.NewItemRowHandle;

        /// <summary>The row's value of the column's field (hidden columns too), or null.</summary>
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (grid == null || rowHandle < 0 || rowHandle >= grid.Grid.Rows.Count || column?.FieldName == null) return null;
            var row = grid.Grid.Rows[rowHandle].DataBoundItem;
            return row == null ? null : TypeDescriptor.GetProperties(row).Find(column.FieldName, true)?.GetValue(row);
        }

        internal bool HasRowStyle => RowStyle != null;
        internal void RaiseRowStyle(RowStyleEventArgs e) => RowStyle?.Invoke(this, e);
        internal void RaiseFocusedRowChanged(FocusedRowChangedEventArgs e) => FocusedRowChanged?.Invoke(this, e);
        internal void ColumnChanged() => grid?.Rebuild();
    }
}
