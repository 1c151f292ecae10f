// Stand-in for DevExpress (DevExpress.XtraGrid: GridControl, its views and columns), written from
// its callers in this repository: only the members they use. GridControl is a DataGridView; its
// MainView (a GridView) lays out the DataGridView's columns from its own Columns and reads and
// writes row values through the bound rows (DataRowView or list objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    public class NavigatorButton { public bool Visible { get; set; } = true; }

    public class NavigatorButtons
    {
        public NavigatorButton First { get; } = new NavigatorButton();
        public NavigatorButton PrevPage { get; } = new NavigatorButton();
        public NavigatorButton Prev { get; } = new NavigatorButton();
        public NavigatorButton Next { get; } = new NavigatorButton();
        public NavigatorButton NextPage { get; } = new NavigatorButton();
        public NavigatorButton Last { get; } = new NavigatorButton();
        public NavigatorButton Append { get; } = new NavigatorButton();
        public NavigatorButton Remove { get; } = new NavigatorButton();
        public NavigatorButton Edit { get; } = new NavigatorButton();
        public NavigatorButton EndEdit { get; } = new NavigatorButton();
        public NavigatorButton CancelEdit { get; } = new NavigatorButton();
    }

    public class ControlNavigator
    {
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        public string TextStringFormat { get; set; }
        public Padding Margin { get; set; }
    }

    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { foreach (GridLevelNode n in nodes) Add(n); }
    }

    public class GridLevelNode
    {
        public string RelationName { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) Add(v); }
    }

    /// <summary>The grid: a DataGridView whose MainView decides columns and reads rows.</summary>
    public class GridControl : DataGridView
    {
        private BaseView _mainView;
        private ToolTipController _toolTip;

        internal const int InvalidRowHandle = int.MinValue;

        /// <summary>
        /// Here the grid is a DataGridView, unlike DevExpress, whose GridControl is not, so these
        /// settings hold rows to single full-row selection with no row headers and no adding or
        /// deleting of rows through the grid itself.
        /// </summary>
        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            BackgroundColor = SystemColors.Window;
        }

        public BaseView MainView
        {
            get { return _mainView; }
            set { _mainView = value; if (value != null) { value.AttachTo(this); value.SyncColumns(); } }
        }
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public bool UseEmbeddedNavigator { get; set; }
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();

        public ToolTipController ToolTipController
        {
            get { return _toolTip; }
            set { _toolTip = value; }
        }

        public new object DataSource
        {
            get { return base.DataSource is UiThreadSource ? _source : base.DataSource; }
            set
            {
                // DevExpress takes a data source from another thread too; a DataGridView is bound on its own.
                if (InvokeRequired && IsHandleCreated && !IsDisposed) { Invoke((MethodInvoker)(() => DataSource = value)); return; }
                if (BindingContext == null) BindingContext = new BindingContext();
                MainView?.BeforeDataSource(value);
                _source = value;
                base.DataSource = value is IBindingList && !(value is DataView) && DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection
                    ? new UiThreadSource(value, this) : value;
                MainView?.AfterDataSource();
            }
        }

        private object _source;

        /// <summary>
        /// With DisableThreadingProblemsDetection DevExpress lets a bound list change on another thread;
        /// a DataGridView does not, so such a list's changes reach the grid on its own thread.
        /// </summary>
        private sealed class UiThreadSource : BindingSource
        {
            private readonly Control _owner;
            public UiThreadSource(object list, Control owner) : base(list, null) { _owner = owner; }
            protected override void OnListChanged(ListChangedEventArgs e)
            {
                if (_owner == null || !_owner.InvokeRequired) { base.OnListChanged(e); return; }
                if (_owner.IsHandleCreated && !_owner.IsDisposed)
                    _owner.BeginInvoke((MethodInvoker)(() => base.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1))));
            }
        }

        /// <summary>Reloads rows from the data source (lists do not tell when they change).</summary>
        public void RefreshDataSource()
        {
            object ds = base.DataSource;
            CurrencyManager cm = ds == null || BindingContext == null ? null : BindingContext[ds, DataMember] as CurrencyManager;
            cm?.Refresh();
            MainView?.AfterDataSource();
        }

        public void ExportToXlsx(string path, XlsxExportOptions options) { MainView?.Export(path, options); }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            _toolTip?.ShowFor(this, e.Location);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum ColumnFilterMode { Value, DisplayText }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool AllowMove { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public DefaultBoolean FilterBySortField { get; set; } = DefaultBoolean.Default;
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        internal GridColumn Column { get; }
        internal ColumnSortOrder SortOrder { get; }
    }

    /// <summary>A column of a view: a field of the rows, shown when VisibleIndex is 0 or more.</summary>
    public class GridColumn : Component
    {
        private string _fieldName = "", _caption;
        private int _visibleIndex = -1, _width = 75;
        private RepositoryItem _edit;
        private ColumnFilterInfo _filter = ColumnFilterInfo.Empty;
        internal ColumnView View;

        public string Name { get; set; }
        public string FieldName { get { return _fieldName; } set { _fieldName = value ?? ""; Changed(); } }
        public string Caption { get { return _caption ?? _fieldName; } set { _caption = value; Changed(); } }
        public int Width { get { return _width; } set { _width = value; Changed(); } }
        public int MinWidth { get; set; }
        public RepositoryItem ColumnEdit { get { return _edit; } set { _edit = value; Changed(); } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo GroupFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public UnboundColumnType UnboundType { get; set; }
        public StringAlignment ImageAlignment { get; set; }
        public ColumnFilterMode FilterMode { get; set; }

        /// <summary>The type of the column's field in the bound rows (object when unknown).</summary>
        public Type ColumnType { get { return View?.FieldType(_fieldName) ?? typeof(object); } }

        public bool Visible
        {
            get { return _visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                _visibleIndex = value ? (View == null ? 0 : View.Columns.Count(c => c.Visible)) : -1;
                Changed();
            }
        }

        public int VisibleIndex { get { return _visibleIndex; } set { _visibleIndex = value < 0 ? -1 : value; Changed(); } }

        /// <summary>The column's filter; setting it filters the view's rows.</summary>
        public ColumnFilterInfo FilterInfo
        {
            get { return _filter; }
            set { _filter = value ?? ColumnFilterInfo.Empty; View?.ApplyFilter(); }
        }

        private void Changed() { View?.ColumnChanged(); }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView _view;

        internal GridColumnCollection(ColumnView view) { _view = view; }

        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        internal GridColumn ColumnByFieldName(string fieldName)
        {
            return this.FirstOrDefault(c => c.FieldName == fieldName)
                ?? this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Add() and AddField below are internal in this stub, whereas DevExpress exposes
        /// Columns.Add() and Columns.AddField(fieldName) publicly, so code outside this assembly
        /// can only add columns through Add(column) or AddRange.
        /// </summary>
        internal GridColumn Add()
        {
            GridColumn c = _view.CreateColumn();
            Add(c);
            return c;
        }

        internal GridColumn AddField(string fieldName)
        {
            GridColumn c = _view.CreateColumn();
            c.FieldName = fieldName;
            Add(c);
            return c;
        }
        public void AddRange(GridColumn[] columns)
        {
            _view.BeginUpdate();
            foreach (GridColumn c in columns) Add(c);
            _view.EndUpdate();
        }

        protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, item); item.View = _view; _view.ColumnChanged(); }
        protected override void RemoveItem(int index) { this[index].View = null; base.RemoveItem(index); _view.ColumnChanged(); }
        protected override void ClearItems() { foreach (GridColumn c in this) c.View = null; base.ClearItems(); _view.ColumnChanged(); }
    }
}
