// Stand-in for DevExpress (DevExpress.XtraGrid.Views.Grid, .Grid.ViewInfo, .BandedGrid and
// DevExpress.XtraPrinting export options), written from its callers in this repository: only the
// members they use.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum NewItemRowPosition { None, Top, Bottom }

    public class RowCellClickEventArgs : MouseEventArgs
    {
        internal RowCellClickEventArgs(MouseButtons button, int clicks, int x, int y, int rowHandle, GridColumn column)
            : base(button, clicks, x, y, 0)
        { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class RowClickEventArgs : MouseEventArgs
    {
        internal RowClickEventArgs(MouseButtons button, int clicks, int x, int y)
            : base(button, clicks, x, y, 0) { }
    }
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class CustomFilterDialogEventArgs : EventArgs
    {
        internal CustomFilterDialogEventArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; }
        public ColumnFilterInfo FilterInfo { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomFilterDialogEventHandler(object sender, CustomFilterDialogEventArgs e);

    /// <summary>The grid view: rows of the GridControl, with click events and hit testing.</summary>
    public class GridView : ColumnView
    {

        /// <summary>
        /// In this stub these four settings are only stored and nothing in this file reads them,
        /// while DevExpress draws the grid with them.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int ColumnPanelRowHeight { get; set; } = -1;
        public int FixedLineWidth { get; set; } = 2;
        public DevExpress.XtraTab.TabHeaderLocation DetailTabHeaderLocation { get; set; }

        public event RowCellClickEventHandler RowCellClick;
        public event RowClickEventHandler RowClick;
        public event MouseEventHandler MouseUp;
        public event EventHandler TopRowChanged;
        public event CustomFilterDialogEventHandler CustomFilterDialog;

        internal override void Hook(GridControl grid)
        {
            base.Hook(grid);
            grid.MouseUp += (s, e) => { if (grid.MainView == this) MouseUp?.Invoke(this, e); };
            grid.Scroll += (s, e) => { if (grid.MainView == this && e.ScrollOrientation == ScrollOrientation.VerticalScroll) TopRowChanged?.Invoke(this, EventArgs.Empty); };
            grid.ColumnHeaderMouseClick += (s, e) =>
            {
                // DevExpress raises CustomFilterDialog when its custom filter dialog is about to
                // open from a column's filter menu; this stub raises it on a right click on a
                // column header, and only when a handler is attached.
                if (grid.MainView != this || e.Button != MouseButtons.Right || CustomFilterDialog == null || e.ColumnIndex < 0) return;
                ShowCustomFilterDialog(grid.Columns[e.ColumnIndex].Tag as GridColumn);
            };
        }

        // Asks the CustomFilterDialog handlers for a column's filter (a right click on its header) and applies it.
        private void ShowCustomFilterDialog(GridColumn column)
        {
            if (column == null) return;
            CustomFilterDialogEventArgs e = new CustomFilterDialogEventArgs(column);
            CustomFilterDialog?.Invoke(this, e);
            // Handled is never read and this stub opens no dialog at all; in DevExpress the
            // standard filter dialog is shown unless a handler sets Handled.
            if (e.FilterInfo != null) column.FilterInfo = e.FilterInfo;
        }

        internal override void OnRowMouseClick(DataGridViewCellMouseEventArgs e)
        {
            GridColumn c = e.ColumnIndex >= 0 ? GridControl.Columns[e.ColumnIndex].Tag as GridColumn : null;
            Point p = GridControl.PointToClient(Control.MousePosition);
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(e.Button, e.Clicks, p.X, p.Y, e.RowIndex, c));
            RowClick?.Invoke(this, new RowClickEventArgs(e.Button, e.Clicks, p.X, p.Y));
        }

        /// <summary>What lies at a point of the grid: row and column.</summary>
        public GridHitInfo CalcHitInfo(int x, int y)
        {
            Point pt = new Point(x, y);
            if (GridControl == null) return new GridHitInfo(GridControl.InvalidRowHandle, null, false);
            DataGridView.HitTestInfo h = GridControl.HitTest(pt.X, pt.Y);
            GridColumn c = h.ColumnIndex >= 0 ? GridControl.Columns[h.ColumnIndex].Tag as GridColumn : null;
            return new GridHitInfo(h.RowIndex >= 0 ? h.RowIndex : GridControl.InvalidRowHandle, c, h.Type == DataGridViewHitTestType.Cell);
        }

        public void Focus() { GridControl?.Focus(); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// DevExpress's GridHitTest tells many more places, such as column headers and row indicators;
    /// this stub tells only these three.
    /// </summary>
    public enum GridHitTest { None, RowCell, Row }

    public class GridHitInfo
    {
        internal GridHitInfo(int rowHandle, GridColumn column, bool inRowCell) { RowHandle = rowHandle; Column = column; InRowCell = inRowCell; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public bool InRowCell { get; }
        public GridHitTest HitTest { get { return InRowCell ? GridHitTest.RowCell : RowHandle >= 0 ? GridHitTest.Row : GridHitTest.None; } }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class OptionsBand
    {
        public bool AllowMove { get; set; } = true;
    }

    public class BandedGridColumn : GridColumn
    {
        internal GridBand OwnerBand { get; set; }
    }

    public class BandedGridColumnCollection : Collection<BandedGridColumn>
    {
        private readonly GridBand _band;
        internal BandedGridColumnCollection(GridBand band) { _band = band; }
        protected override void InsertItem(int index, BandedGridColumn item) { base.InsertItem(index, item); item.OwnerBand = _band; _band.View?.ColumnChangedOf(); }
        protected override void RemoveItem(int index) { this[index].OwnerBand = null; base.RemoveItem(index); _band.View?.ColumnChangedOf(); }
        protected override void ClearItems() { foreach (BandedGridColumn c in this) c.OwnerBand = null; base.ClearItems(); _band.View?.ColumnChangedOf(); }
    }

    /// <summary>A header over columns; hiding it hides its columns.</summary>
    public class GridBand : Component
    {
        private bool _visible = true;
        internal BandedGridView View;

        public GridBand() { Columns = new BandedGridColumnCollection(this); }

        public string Name { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 75;
        public bool Visible { get { return _visible; } set { _visible = value; View?.ColumnChangedOf(); } }
        public BandedGridColumnCollection Columns { get; }
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsBand OptionsBand { get; } = new OptionsBand();

    }

    public class GridBandCollection : Collection<GridBand>
    {
        private readonly BandedGridView _view;
        internal GridBandCollection(BandedGridView view) { _view = view; }

        public GridBand this[string name] { get { return this.FirstOrDefault(b => b.Name == name); } }

        public GridBand Add() { GridBand b = new GridBand(); Add(b); return b; }
        public void AddRange(GridBand[] bands) { foreach (GridBand b in bands) Add(b); }

        protected override void InsertItem(int index, GridBand item) { base.InsertItem(index, item); item.View = _view; _view.ColumnChangedOf(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _view.ColumnChangedOf(); }
        protected override void ClearItems() { base.ClearItems(); _view.ColumnChangedOf(); }
    }

    /// <summary>A grid view whose columns sit under bands; a column of a hidden band is not shown.</summary>
    public class BandedGridView : GridView
    {
        public BandedGridView() { Bands = new GridBandCollection(this); }

        public GridBandCollection Bands { get; }
        public new BandedGridColumnCollectionView Columns { get { return new BandedGridColumnCollectionView(base.Columns); } }

        internal override GridColumn CreateColumn() { return new BandedGridColumn(); }
        internal void ColumnChangedOf() { ColumnChanged(); }

        internal override void SyncColumns()
        {
            base.SyncColumns();
            if (GridControl == null) return;
            foreach (DataGridViewColumn dc in GridControl.Columns)
            {
                BandedGridColumn c = dc.Tag as BandedGridColumn;
                GridBand b = c?.OwnerBand;
                if (b != null && !b.Visible) dc.Visible = false;
            }
        }
    }

    /// <summary>The columns of a banded view, typed as banded columns.</summary>
    public class BandedGridColumnCollectionView : IEnumerable<BandedGridColumn>
    {
        private readonly GridColumnCollection _cols;
        internal BandedGridColumnCollectionView(GridColumnCollection cols) { _cols = cols; }
        public BandedGridColumn this[string fieldName] { get { return _cols[fieldName] as BandedGridColumn; } }
        public BandedGridColumn ColumnByFieldName(string fieldName) { return _cols.ColumnByFieldName(fieldName) as BandedGridColumn; }
        public BandedGridColumn Add() { return (BandedGridColumn)_cols.Add(); }
        public void AddRange(GridColumn[] cs) { _cols.AddRange(cs); }
        public void Clear() { _cols.Clear(); }
        public IEnumerator<BandedGridColumn> GetEnumerator() { return _cols.OfType<BandedGridColumn>().GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraPrinting
{
    public enum TextExportMode { Value, Text }

    public class XlsxExportOptions
    {
        public XlsxExportOptions() { }
        public XlsxExportOptions(TextExportMode mode) { TextExportMode = mode; }
        /// <summary>
        /// TextExportMode is internal here but public in DevExpress, and nothing in this file reads
        /// it.
        /// </summary>
        internal TextExportMode TextExportMode { get; set; }
        public string SheetName { get; set; }
    }
}
