// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Base: BaseView and ColumnView with their
// options and events; column filters; format conditions; export to .xlsx), written from its callers
// in this repository: only the members they use. A row handle is the index of a row of the
// GridControl (a DataGridView).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    /// <summary>Colours a cell or row whose value meets the condition (Equal, NotEqual, Less, Greater, Expression with Like or =).</summary>
    public class StyleFormatCondition
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatConditionEnum Condition { get; set; }
        public GridColumn Column { get; set; }
        public object Value1 { get; set; }
        public string Expression { get; set; }
        public bool ApplyToRow { get; set; }

        internal bool Matches(ColumnView view, int rowHandle)
        {
            // Only a single "[Field] Like '...'" or "[Field] = '...'" clause is understood here,
            // and any other expression matches no row, whereas DevExpress evaluates its whole
            // criteria language, with and/or, functions and other operators.
            if (Condition == FormatConditionEnum.Expression)
            {
                // "[Field] Like '%word%'" and "[Field] = 'x'" forms
                Match m = Regex.Match(Expression ?? "", @"^\s*\[(?<f>[^\]]+)\]\s*(?<op>Like|=)\s*'(?<v>(?:[^']|'')*)'\s*$", RegexOptions.IgnoreCase);
                if (!m.Success) return false;
                string text = Convert.ToString(view.GetRowCellValue(rowHandle, m.Groups["f"].Value)) ?? "";
                string v = m.Groups["v"].Value.Replace("''", "'");
                if (m.Groups["op"].Value == "=") return text == v;
                string pattern = "^" + Regex.Escape(v).Replace("%", ".*").Replace("_", ".") + "$";
                return Regex.IsMatch(text, pattern, RegexOptions.Singleline);
            }
            if (Column == null) return false;
            object val = view.GetRowCellValue(rowHandle, Column);
            int cmp = Compare(val, Value1);
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return cmp == 0;
                case FormatConditionEnum.NotEqual: return cmp != 0;
                case FormatConditionEnum.Less: return cmp < 0;
                case FormatConditionEnum.Greater: return cmp > 0;
                case FormatConditionEnum.LessOrEqual: return cmp <= 0;
                case FormatConditionEnum.GreaterOrEqual: return cmp >= 0;
            }
            // Between and NotBetween fall through to false in this stub; DevExpress tests them
            // against a second value as well, which this class does not hold.
            return false;
        }

        private static int Compare(object a, object b)
        {
            if (a == DBNull.Value) a = null;
            if (a == null || b == null) return a == b ? 0 : (a == null ? -1 : 1);
            try
            {
                if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
                    return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            }
            catch (Exception) { }
            return string.Compare(a.ToString(), b.ToString(), StringComparison.Ordinal);
        }
    }

    public class StyleFormatConditionCollection : Collection<StyleFormatCondition>
    {
        internal Action Changed;
        protected override void InsertItem(int index, StyleFormatCondition item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum ColumnFilterType { None, Value, Custom, AutoFilter }

    /// <summary>A column filter; FilterString is a DataView row-filter expression.</summary>
    public class ColumnFilterInfo
    {
        internal static readonly ColumnFilterInfo Empty = new ColumnFilterInfo();

        private ColumnFilterInfo() { FilterString = ""; }
        /// <summary>
        /// The type and value arguments are ignored here, so only FilterString survives. In
        /// DevExpress these are kept on the filter, and the filter string uses its criteria syntax
        /// rather than a DataView row-filter expression.
        /// </summary>
        public ColumnFilterInfo(ColumnFilterType type, object value, string filterString) { FilterString = filterString ?? ""; }

        public string FilterString { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        internal FocusedRowChangedEventArgs() { }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        /// <summary>
        /// Only the column and the formatted text are carried. DevExpress arguments also give the
        /// cell's Value and list-source row index, which handlers cannot read from this stub.
        /// </summary>
        internal CustomColumnDisplayTextEventArgs(GridColumn column, string displayText)
        { Column = column; DisplayText = displayText; }
        public GridColumn Column { get; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    /// <summary>
    /// Of these flags only Editable and ReadOnly are read, in SyncColumns and ToggleCheck; the add,
    /// delete, fixed-group, clipboard and keep-focus settings are only stored, while in DevExpress
    /// they change the view's behaviour.
    /// </summary>
    public class OptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowFixedGroups { get; set; } = DefaultBoolean.Default;
        public bool CopyToClipboardWithColumnHeaders { get; set; } = true;
        public bool KeepFocusedRowOnUpdate { get; set; } = true;
    }

    public class OptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; } = true;
    }

    /// <summary>
    /// Only ShowColumnHeaders, ShowIndicator and ColumnAutoWidth reach the DataGridView. The group
    /// panel, grid lines, bands, new item row and filter panel settings are stored but never
    /// applied, unlike DevExpress.
    /// </summary>
    public class OptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public DefaultBoolean ShowHorizontalLines { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean ShowVerticalLines { get; set; } = DefaultBoolean.Default;
        public bool ShowBands { get; set; } = true;
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class OptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowRowSizing { get; set; }
        public bool AllowSort { get; set; } = true;
    }

    /// <summary>
    /// These option classes only hold values and nothing here reads them, whereas in DevExpress
    /// they govern layout restore, column menus, navigation, printing, detail views and the filter
    /// editor.
    /// </summary>
    public class OptionsLayoutColumns { public bool AddNewColumns { get; set; } = true; public bool RemoveOldColumns { get; set; } = true; }
    public class OptionsLayout { public OptionsLayoutColumns Columns { get; } = new OptionsLayoutColumns(); }
    public class OptionsMenu { public bool EnableColumnMenu { get; set; } = true; }
    public class OptionsNavigation { public bool EnterMoveNextColumn { get; set; } }
    public class OptionsPrint { public bool PrintHorzLines { get; set; } = true; public bool PrintVertLines { get; set; } = true; public bool ShowPrintExportProgress { get; set; } = true; }
    public class OptionsDetail { public bool EnableMasterViewMode { get; set; } = true; }
    public class OptionsFilter { public bool AllowFilterEditor { get; set; } = true; public bool FilterEditorUseMenuForOperandsAndOperators { get; set; } = true; }

    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        internal Action Changed;
        public void ClearAndAddRange(GridColumnSortInfo[] sortInfos)
        {
            Items.Clear();
            foreach (GridColumnSortInfo s in sortInfos) Items.Add(s);
            Changed?.Invoke();
        }
    }

    /// <summary>
    /// Only Row, HeaderPanel, EvenRow and SelectedRow are copied to the DataGridView in
    /// SyncColumns; FocusedCell, FocusedRow and HideSelectionRow have no effect in this stub.
    /// </summary>
    public class GridViewAppearances
    {
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }

    /// <summary>A view of a GridControl.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl
        {
            get { return _grid; }
            set { _grid = value; if (value != null && value.MainView == this) AttachTo(value); }
        }
        private GridControl _grid;
        private GridControl _hooked;
        public BorderStyles BorderStyle { get; set; }

        /// <summary>Makes the view the one that lays out and reads the grid (once per grid).</summary>
        internal void AttachTo(GridControl grid)
        {
            _grid = grid;
            if (_hooked == grid) return;
            _hooked = grid;
            Hook(grid);
        }

        internal virtual void Hook(GridControl grid) { }
        internal virtual void BeforeDataSource(object ds) { }
        internal virtual void AfterDataSource() { }
        internal virtual void SyncColumns() { }
        internal virtual void Export(string path, XlsxExportOptions options) { }

        public virtual object GetRow(int rowHandle) { return null; }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    /// <summary>A view of columns: rows are the GridControl's rows, cells read through the column's field.</summary>
    public class ColumnView : BaseView
    {
        private int _updating;
        private int _focused = GridControl.InvalidRowHandle;
        private bool _syncing;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            FormatConditions.Changed = () => GridControl?.Invalidate();
            SortInfo.Changed = ApplySort;
        }

        public GridColumnCollection Columns { get; }
        public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
        public OptionsBehavior OptionsBehavior { get; } = new OptionsBehavior();
        public OptionsSelection OptionsSelection { get; } = new OptionsSelection();
        public OptionsView OptionsView { get; } = new OptionsView();
        public OptionsCustomization OptionsCustomization { get; } = new OptionsCustomization();
        public OptionsLayout OptionsLayout { get; } = new OptionsLayout();
        public OptionsMenu OptionsMenu { get; } = new OptionsMenu();
        public OptionsNavigation OptionsNavigation { get; } = new OptionsNavigation();
        public OptionsPrint OptionsPrint { get; } = new OptionsPrint();
        public OptionsDetail OptionsDetail { get; } = new OptionsDetail();
        public OptionsFilter OptionsFilter { get; } = new OptionsFilter();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public bool ActiveFilterEnabled { get; set; } = true;
        /// <summary>
        /// The find text is stored but never applied to the rows; in DevExpress it filters the view
        /// as the find panel does.
        /// </summary>
        public string FindFilterText { get; set; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        /// <summary>Visible columns, by VisibleIndex.</summary>
        public List<GridColumn> VisibleColumns
        {
            get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(c => Columns.IndexOf(c)).ToList(); }
        }

        internal virtual GridColumn CreateColumn() { return new GridColumn(); }

        internal void BeginUpdate() { _updating++; }
        internal void EndUpdate() { if (--_updating <= 0) { _updating = 0; SyncColumns(); } }
        /// <summary>
        /// BeginSelection and EndSelection do nothing here, while DevExpress suspends
        /// selection-change notifications between the two calls.
        /// </summary>
        public void BeginSelection() { }
        public void EndSelection() { }
        public override void BeginInit() { BeginUpdate(); }
        public override void EndInit() { EndUpdate(); }

        internal void ColumnChanged() { if (_updating == 0) SyncColumns(); }

        internal override void Hook(GridControl grid)
        {
            grid.CurrentCellChanged += (s, e) => { if (grid.MainView == this && !_syncing && grid.CurrentCell != null) SetFocused(grid.CurrentCell.RowIndex); };
            grid.CellFormatting += (s, e) => { if (grid.MainView == this) OnCellFormatting(s, e); };
            grid.CellMouseClick += (s, e) => { if (grid.MainView == this && e.RowIndex >= 0) OnRowMouseClick(e); };
            grid.DataError += (s, e) => { e.ThrowException = false; };
            grid.CellContentClick += (s, e) => { if (grid.MainView == this && e.RowIndex >= 0 && e.ColumnIndex >= 0) OnCellContentClick(e.RowIndex, grid.Columns[e.ColumnIndex].Tag as GridColumn); };
            SyncColumns();
        }

        internal virtual void OnRowMouseClick(DataGridViewCellMouseEventArgs e) { }

        internal override void BeforeDataSource(object ds)
        {
            if (Columns.Count == 0 && ds != null)
            {
                BeginUpdate();
                foreach (PropertyDescriptor p in SourceHelper.GetItemProperties(ds, GridControl?.DataMember) ?? new PropertyDescriptorCollection(null))
                {
                    GridColumn c = Columns.AddField(p.Name);
                    c.Caption = p.DisplayName;
                    c.Visible = true;
                }
                _updating--;
            }
            _syncing = true;
        }

        internal override void AfterDataSource()
        {
            _syncing = false;
            SyncColumns();
            ApplySort();
            ApplyFilter();
            int prev = _focused;
            _focused = RowCount > 0 ? 0 : GridControl.InvalidRowHandle;
            if (GridControl != null && GridControl.Rows.Count > 0) foreach (DataGridViewRow r in GridControl.SelectedRows) r.Selected = false;
            if (_focused >= 0) GridControl.Rows[0].Selected = true;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs());
        }

        /// <summary>Lays out the DataGridView's columns from the visible columns.</summary>
        internal override void SyncColumns()
        {
            GridControl g = GridControl;
            if (g == null || g.MainView != this || _updating > 0) return;
            _syncing = true;
            try
            {
                g.MultiSelect = OptionsSelection.MultiSelect;
                g.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
                g.RowHeadersVisible = OptionsView.ShowIndicator;
                g.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
                // Adding rows in the grid is always turned off, so OptionsView.NewItemRowPosition
                // and OptionsBehavior.AllowAddRows have no effect, unlike DevExpress, which shows
                // a new item row when asked.
                g.AllowUserToAddRows = false;
                g.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                if (Appearance.Row.Font != null) g.DefaultCellStyle.Font = Appearance.Row.Font;
                if (Appearance.HeaderPanel.Font != null) g.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font;
                if (Appearance.EvenRow.Options.UseBackColor) g.AlternatingRowsDefaultCellStyle.BackColor = Appearance.EvenRow.BackColor;
                if (Appearance.SelectedRow.Options.UseBackColor) g.DefaultCellStyle.SelectionBackColor = Appearance.SelectedRow.BackColor;
                if (Appearance.SelectedRow.Options.UseForeColor) g.DefaultCellStyle.SelectionForeColor = Appearance.SelectedRow.ForeColor;
                g.Columns.Clear();
                foreach (GridColumn c in VisibleColumns)
                {
                    DataGridViewColumn dc;
                    if (c.ColumnEdit is RepositoryItemCheckEdit) dc = new DataGridViewCheckBoxColumn();
                    else if (c.ColumnEdit is RepositoryItemHyperLinkEdit) dc = new DataGridViewLinkColumn();
                    else dc = new DataGridViewTextBoxColumn();
                    dc.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
                    dc.HeaderText = c.Caption;
                    if (HasField(c.FieldName)) dc.DataPropertyName = c.FieldName;
                    dc.Width = Math.Max(5, c.Width);
                    dc.MinimumWidth = Math.Max(2, c.MinWidth);
                    // a check column is toggled by ToggleCheck, which writes the repository item's values
                    dc.ReadOnly = !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || c.ColumnEdit is RepositoryItemCheckEdit;
                    dc.SortMode = c.OptionsColumn.AllowSort != DefaultBoolean.False && OptionsCustomization.AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                    dc.Tag = c;
                    g.Columns.Add(dc);
                }
            }
            finally { _syncing = false; }
        }

        private IList SourceList()
        {
            object ds = GridControl == null ? null : ((DataGridView)GridControl).DataSource;
            return SourceHelper.GetList(ds, GridControl.DataMember);
        }

        private PropertyDescriptorCollection SourceProperties()
        {
            object ds = GridControl == null ? null : ((DataGridView)GridControl).DataSource;
            return SourceHelper.GetItemProperties(ds, GridControl.DataMember);
        }

        internal bool HasField(string field) { return !string.IsNullOrEmpty(field) && SourceProperties()?.Find(field, true) != null; }

        internal Type FieldType(string field)
        {
            PropertyDescriptor p = SourceProperties()?.Find(field, true);
            return p == null ? null : (Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
        }

        public int RowCount { get { return GridControl == null ? 0 : GridControl.Rows.Count; } }
        internal bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount; }

        public int FocusedRowHandle
        {
            get { return IsValidRowHandle(_focused) ? _focused : (RowCount > 0 && _focused >= 0 ? RowCount - 1 : GridControl.InvalidRowHandle); }
            set
            {
                SetFocused(value);
                if (IsValidRowHandle(value) && GridControl.Columns.Count > 0)
                {
                    _syncing = true;
                    try
                    {
                        int col = GridControl.CurrentCell?.ColumnIndex ?? 0;
                        foreach (DataGridViewColumn c in GridControl.Columns) if (c.Visible) { if (col < 0) col = c.Index; break; }
                        if (GridControl.Columns[col].Visible) GridControl.CurrentCell = GridControl.Rows[value].Cells[col];
                    }
                    catch (InvalidOperationException) { }
                    finally { _syncing = false; }
                    if (!OptionsSelection.MultiSelect) { GridControl.ClearSelection(); GridControl.Rows[value].Selected = true; }
                }
            }
        }

        private void SetFocused(int rowHandle)
        {
            if (rowHandle == _focused) return;
            int prev = _focused;
            _focused = rowHandle;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs());
        }

        public int TopRowIndex
        {
            get { return GridControl == null ? 0 : Math.Max(0, GridControl.FirstDisplayedScrollingRowIndex); }
            set { if (IsValidRowHandle(value)) try { GridControl.FirstDisplayedScrollingRowIndex = value; } catch (InvalidOperationException) { } }
        }

        /// <summary>The row object: a DataRowView for tables, the list item otherwise.</summary>
        public override object GetRow(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? GridControl.Rows[rowHandle].DataBoundItem : null;
        }

        internal DataRow GetDataRow(int rowHandle) { return (GetRow(rowHandle) as DataRowView)?.Row; }
        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }
        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }

        /// <summary>Index of the focused row in the data source.</summary>
        public int GetFocusedDataSourceRowIndex() { return GetDataSourceRowIndex(FocusedRowHandle); }

        internal int GetDataSourceRowIndex(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null) return -1;
            IList list = SourceList();
            DataRowView drv = row as DataRowView;
            if (drv != null) return drv.Row.Table.Rows.IndexOf(drv.Row);
            return list == null ? rowHandle : list.IndexOf(row);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            GridColumn c = Columns.ColumnByFieldName(fieldName);
            return c != null ? GetRowCellValue(rowHandle, c) : ReadField(GetRow(rowHandle), fieldName, rowHandle, null);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column == null) return null;
            return ReadField(GetRow(rowHandle), column.FieldName, rowHandle, column);
        }

        private object ReadField(object row, string field, int rowHandle, GridColumn column)
        {
            if (row == null) return null;
            DataRowView drv = row as DataRowView;
            if (drv != null && drv.Row.Table.Columns.Contains(field)) return drv.Row[field];
            PropertyDescriptor p = TypeDescriptor.GetProperties(row).Find(field, true);
            if (p != null) return p.GetValue(row);
            DataGridViewColumn dc = GridColumnOf(column);
            return dc == null ? null : GridControl.Rows[rowHandle].Cells[dc.Index].Value;
        }

        private DataGridViewColumn GridColumnOf(GridColumn column)
        {
            if (column == null || GridControl == null) return null;
            foreach (DataGridViewColumn dc in GridControl.Columns) if (dc.Tag == column) return dc;
            return null;
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            GridColumn c = Columns.ColumnByFieldName(fieldName);
            if (c != null) SetRowCellValue(rowHandle, c, value);
            else WriteField(rowHandle, fieldName, null, value);
        }

        internal void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column == null) return;
            WriteField(rowHandle, column.FieldName, column, value);
        }

        private void WriteField(int rowHandle, string field, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null) return;
            DataRowView drv = row as DataRowView;
            if (drv != null && drv.Row.Table.Columns.Contains(field))
            {
                drv.Row[field] = value ?? DBNull.Value;
            }
            else
            {
                PropertyDescriptor p = TypeDescriptor.GetProperties(row).Find(field, true);
                if (p != null)
                {
                    Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    p.SetValue(row, value == null || value == DBNull.Value || t.IsInstanceOfType(value) ? (value == DBNull.Value ? null : value) : Convert.ChangeType(value, t));
                }
                else
                {
                    DataGridViewColumn dc = GridColumnOf(column);
                    if (dc != null) GridControl.Rows[rowHandle].Cells[dc.Index].Value = value;
                }
            }
            GridControl.InvalidateRow(rowHandle);
        }

        /// <summary>Handles of the selected rows in row order; the focused row when nothing is selected.</summary>
        public int[] GetSelectedRows()
        {
            if (GridControl == null) return new int[0];
            List<int> rows = new List<int>();
            foreach (DataGridViewRow r in GridControl.Rows) if (r.Selected) rows.Add(r.Index);
            if (rows.Count == 0)
                foreach (DataGridViewCell c in GridControl.SelectedCells) if (!rows.Contains(c.RowIndex)) rows.Add(c.RowIndex);
            if (rows.Count == 0 && IsValidRowHandle(FocusedRowHandle)) rows.Add(FocusedRowHandle);
            rows.Sort();
            return rows.ToArray();
        }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        public void SelectRow(int rowHandle) { if (IsValidRowHandle(rowHandle)) GridControl.Rows[rowHandle].Selected = true; }
        public void ClearSelection() { GridControl?.ClearSelection(); }

        /// <summary>Removes the selected rows from the data source.</summary>
        public void DeleteSelectedRows()
        {
            int[] rows = GetSelectedRows();
            for (int i = rows.Length - 1; i >= 0; i--) DeleteRow(rows[i]);
        }

        private void DeleteRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null) return;
            DataRowView drv = row as DataRowView;
            if (drv != null) { drv.Delete(); return; }
            IList list = SourceList();
            if (list != null && !list.IsReadOnly && !list.IsFixedSize) list.Remove(row);
            GridControl.RefreshDataSource();
        }

        public void MoveFirst() { if (RowCount > 0) FocusedRowHandle = 0; }
        public void MoveLast() { if (RowCount > 0) FocusedRowHandle = RowCount - 1; }
        public void MoveNext() { if (FocusedRowHandle + 1 < RowCount) FocusedRowHandle = FocusedRowHandle + 1; }

        public void RefreshData()
        {
            if (GridControl == null) return;
            GridControl.RefreshDataSource();
            GridControl.Refresh();
        }

        public void BestFitColumns() { GridControl?.AutoResizeColumns(); }

        /// <summary>Sorts a bound DataView by SortInfo.</summary>
        private void ApplySort()
        {
            DataView dv = BoundView();
            // Sorting only reaches a DataTable or DataView source; for any other list the SortInfo
            // is kept but the rows stay in list order, whereas DevExpress sorts any data source.
            if (dv == null) return;
            dv.Sort = string.Join(", ", SortInfo.Where(s => s.Column != null && s.SortOrder != ColumnSortOrder.None)
                .Select(s => "[" + s.Column.FieldName + "]" + (s.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC")));
        }

        /// <summary>Filters a bound DataView by the columns' filters, joined with "and".</summary>
        internal void ApplyFilter()
        {
            DataView dv = BoundView();
            // As with sorting, filters only apply to a DataTable or DataView source; rows from
            // other lists are never filtered here.
            if (dv == null) return;
            string f = ActiveFilterEnabled
                ? string.Join(" and ", Columns.Where(c => !string.IsNullOrEmpty(c.FilterInfo.FilterString)).Select(c => "(" + c.FilterInfo.FilterString + ")")
                    .Concat(string.IsNullOrEmpty(_activeFilter) ? new string[0] : new[] { "(" + _activeFilter + ")" }))
                : "";
            dv.RowFilter = f;
        }

        private string _activeFilter = "";

        /// <summary>A filter over all rows (DataView row-filter syntax), joined with the column filters.</summary>
        public string ActiveFilterString
        {
            get { return _activeFilter; }
            set { _activeFilter = value ?? ""; ApplyFilter(); }
        }

        private DataView BoundView()
        {
            object ds = GridControl == null ? null : ((DataGridView)GridControl).DataSource;
            if (ds is DataTable && string.IsNullOrEmpty(GridControl.DataMember)) return ((DataTable)ds).DefaultView;
            return ds as DataView;
        }

        internal string DisplayText(GridColumn column, object value, int rowHandle)
        {
            string text = column?.ColumnEdit != null && !(column.ColumnEdit is RepositoryItemCheckEdit) ? column.ColumnEdit.GetDisplayText(value)
                : column != null ? column.DisplayFormat.GetDisplayText(value) : Convert.ToString(value);
            if (CustomColumnDisplayText != null && column != null)
            {
                CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(column, text);
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        /// <summary>A click on a link cell focuses its row and raises the link item's Click.</summary>
        private void OnCellContentClick(int rowHandle, GridColumn c)
        {
            RepositoryItemHyperLinkEdit link = c?.ColumnEdit as RepositoryItemHyperLinkEdit;
            if (link == null) { ToggleCheck(rowHandle, c); return; }
            if (FocusedRowHandle != rowHandle) FocusedRowHandle = rowHandle;
            link.RaiseClick(GridControl);
        }

        /// <summary>A click on a check cell: the opposite state's value (asked of the repository item) is written to the row.</summary>
        private void ToggleCheck(int rowHandle, GridColumn c)
        {
            RepositoryItemCheckEdit check = c?.ColumnEdit as RepositoryItemCheckEdit;
            if (check == null || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || !OptionsBehavior.Editable || OptionsBehavior.ReadOnly || check.ReadOnly) return;
            CheckState next = check.CheckStateOf(GetRowCellValue(rowHandle, c)) == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            SetRowCellValue(rowHandle, c, check.ValueOf(next));
            check.RaiseCheckedChanged(GridControl);
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn c = GridControl.Columns[e.ColumnIndex].Tag as GridColumn;
            if (c == null) return;
            RepositoryItemCheckEdit check = c.ColumnEdit as RepositoryItemCheckEdit;
            if (check != null)
            {
                e.Value = check.CheckStateOf(GetRowCellValue(e.RowIndex, c)) == CheckState.Checked;
                e.FormattingApplied = true;
            }
            else
            {
                object value = GetRowCellValue(e.RowIndex, c);
                e.Value = DisplayText(c, value, e.RowIndex);
                e.FormattingApplied = true;
            }
            foreach (StyleFormatCondition f in FormatConditions)
            {
                if ((f.ApplyToRow || f.Column == null || f.Column == c || f.Condition == FormatConditionEnum.Expression) && f.Matches(this, e.RowIndex))
                {
                    if (f.Appearance.Options.UseBackColor) e.CellStyle.BackColor = f.Appearance.BackColor;
                    if (f.Appearance.Options.UseForeColor) e.CellStyle.ForeColor = f.Appearance.ForeColor;
                }
            }
        }

        /// <summary>Writes the visible columns and rows to an .xlsx workbook: numbers as numbers, unless
        /// the options ask for the displayed text of every cell.</summary>
        public void ExportToXlsx(string path, XlsxExportOptions options) { Export(path, options); }

        internal override void Export(string path, XlsxExportOptions options)
        {
            bool asText = options != null && options.TextExportMode == TextExportMode.Text;
            List<GridColumn> cols = VisibleColumns;
            List<object[]> rows = new List<object[]>();
            rows.Add(cols.Select(c => (object)c.Caption).ToArray());
            for (int r = 0; r < RowCount; r++)
            {
                int row = r;
                rows.Add(cols.Select(c =>
                {
                    object v = GetRowCellValue(row, c);
                    bool number = v is int || v is long || v is short || v is decimal || v is double || v is float;
                    return !asText && number && c.ColumnEdit == null ? v : DisplayText(c, v, row);
                }).ToArray());
            }
            XlsxWriter.Write(path, string.IsNullOrEmpty(options?.SheetName) ? "Sheet" : options.SheetName, rows);
        }

    }

    /// <summary>Writes a one-sheet .xlsx of text cells.</summary>
    internal static class XlsxWriter
    {
        /// <summary>
        /// The workbook holds one sheet of plain values with no styles, column widths or number
        /// formats, so none of the grid's appearance is exported, unlike DevExpress export.
        /// </summary>
        public static void Write(string path, string sheetName, List<object[]> rows)
        {
            if (File.Exists(path)) File.Delete(path);
            using (FileStream fs = File.Create(path))
            using (ZipArchive zip = new ZipArchive(fs, ZipArchiveMode.Create))
            {
                Entry(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                Entry(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Entry(zip, "xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"" + SecurityElement.Escape(sheetName) + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                Entry(zip, "xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
                for (int r = 0; r < rows.Count; r++)
                {
                    sb.Append("<row r=\"").Append(r + 1).Append("\">");
                    foreach (object v in rows[r])
                    {
                        if (v is string || v == null) sb.Append("<c t=\"inlineStr\"><is><t>").Append(SecurityElement.Escape((string)v ?? "")).Append("</t></is></c>");
                        else sb.Append("<c><v>").Append(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)).Append("</v></c>");
                    }
                    sb.Append("</row>");
                }
                sb.Append("</sheetData></worksheet>");
                Entry(zip, "xl/worksheets/sheet1.xml", sb.ToString());
            }
        }

        private static void Entry(ZipArchive zip, string name, string text)
        {
            using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false))) w.Write(text);
        }
    }
}
