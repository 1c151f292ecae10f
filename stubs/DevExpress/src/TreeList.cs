// Stand-in for DevExpress (DevExpress.XtraTreeList: TreeList, its columns, nodes and events),
// written from its callers in this repository: only the members they use. TreeList is a TreeView:
// each TreeListNode holds its column values (or its bound data record) and shows as a TreeNode
// whose text is the node's visible column values; check boxes follow OptionsView.ShowCheckBoxes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class CheckNodeEventArgs : NodeEventArgs
    {
        internal CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state) : base(node) { PrevState = prevState; State = state; }
        public CheckState PrevState { get; }
        public CheckState State { get; set; }
    }
    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        internal FocusedNodeChangedEventArgs(TreeListNode node) : base(node) { }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class BeforeFocusNodeEventArgs : NodeEventArgs
    {
        internal BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; }
        public bool CanFocus { get; set; } = true;
    }
    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);

    public class BeforeExpandEventArgs : NodeEventArgs
    {
        internal BeforeExpandEventArgs(TreeListNode node) : base(node) { }
        public bool CanExpand { get; set; } = true;
    }
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    public class CustomDrawNodeImagesEventArgs : NodeEventArgs
    {
        internal CustomDrawNodeImagesEventArgs(TreeListNode node, int selectImageIndex) : base(node)
        { SelectImageIndex = selectImageIndex; }
        public int SelectImageIndex { get; set; }
    }
    public delegate void CustomDrawNodeImagesEventHandler(object sender, CustomDrawNodeImagesEventArgs e);

    public class TreeListOptionsBehavior
    {
        public bool AllowRecursiveNodeChecking { get; set; }
        /// <summary>
        /// AllowIndeterminateCheckState is only stored here: a click proposes only Checked or
        /// Unchecked, and Indeterminate comes only from recursive checking; in DevExpress this
        /// option also lets a click cycle through the indeterminate state.
        /// </summary>
        public bool AllowIndeterminateCheckState { get; set; }
        public bool AutoFocusNewNode { get; set; }
        /// <summary>
        /// Editable is only stored here, and cells are never edited in place; in DevExpress, when
        /// it is true, clicking a cell opens the column's editor.
        /// </summary>
        public bool Editable { get; set; } = true;
    }

    public class TreeListOptionsView
    {
        internal Action Changed;
        private bool _checkBoxes;
        public bool ShowCheckBoxes { get { return _checkBoxes; } set { _checkBoxes = value; Changed?.Invoke(); } }
        /// <summary>
        /// ShowColumns and the other view options below are only stored in this stub and change
        /// nothing on screen; in DevExpress they show or hide the column header panel, the focus
        /// frame, the horizontal and vertical grid lines and the row indicator.
        /// </summary>
        public bool ShowColumns { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }

    /// <summary>The tree: a TreeView of TreeListNodes, filled by AppendNode or from DataSource.</summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        private object _dataSource;
        private object _selectImageList, _stateImageList;
        private int _nextId;
        private int _initCount;
        private CheckState? _pendingState;
        private TreeListNode _lastFocused;
        private bool _quiet;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            OptionsView.Changed = () => base.CheckBoxes = OptionsView.ShowCheckBoxes;
            Appearance.Row.Changed += (s, e) => { if (Appearance.Row.Font != null) Font = Appearance.Row.Font; };
            HideSelection = false;
        }

        public TreeListColumnCollection Columns { get; }
        public new TreeListNodes Nodes { get; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// This hides TreeView.BorderStyle and only stores the value, so the drawn border never
        /// changes; in DevExpress the chosen style changes the control's border.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
        private string _keyField = "ID", _parentField = "ParentID";
        private bool _autoColumns;
        /// <summary>Set after DataSource, the key and parent fields rebuild the tree (and the columns made from the source).</summary>
        public string KeyFieldName { get { return _keyField; } set { _keyField = value; Rebind(); } }
        public string ParentFieldName { get { return _parentField; } set { _parentField = value; Rebind(); } }
        private void Rebind() { if (_dataSource == null || _initCount > 0) return; if (_autoColumns) Columns.Clear(); LoadFromSource(); }
        public string PreviewFieldName { get; set; }

        internal TreeNodeCollection ViewNodes { get { return base.Nodes; } }

        public event NodeEventHandler AfterCheckNode;
        public event CheckNodeEventHandler BeforeCheckNode;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event NodeEventHandler AfterFocusNode;
        public event BeforeExpandEventHandler BeforeExpand;
        public event CustomDrawNodeImagesEventHandler CustomDrawNodeImages;

        /// <summary>Images for nodes (an ImageList or ImageCollection).</summary>
        public object SelectImageList
        {
            get { return _selectImageList; }
            set { _selectImageList = value; ImageList = AsImageList(value); }
        }

        public new object StateImageList
        {
            get { return _stateImageList; }
            set { _stateImageList = value; base.StateImageList = AsImageList(value); }
        }

        private static ImageList AsImageList(object o)
        {
            if (o is ImageList) return (ImageList)o;
            if (o is ImageCollection) return ((ImageCollection)o).List;
            return null;
        }

        /// <summary>Rows of the source become nodes, linked by KeyFieldName and ParentFieldName.</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; if (_initCount == 0) LoadFromSource(); }
        }

        public void RefreshDataSource() { LoadFromSource(); }

        private void LoadFromSource()
        {
            ClearNodes();
            if (_dataSource == null) return;
            IList list = DevExpress.Data.SourceHelper.GetList(_dataSource, null);
            if (list == null) return;
            PropertyDescriptorCollection props = DevExpress.Data.SourceHelper.GetItemProperties(_dataSource, null);
            _autoColumns |= Columns.Count == 0;
            if (Columns.Count == 0)
                foreach (PropertyDescriptor p in props)
                    if (p.Name != KeyFieldName && p.Name != ParentFieldName)
                        Columns.Add(new TreeListColumn { FieldName = p.Name, Caption = p.DisplayName, VisibleIndex = Columns.Count });
            PropertyDescriptor key = props.Find(KeyFieldName ?? "", true);
            PropertyDescriptor parent = props.Find(ParentFieldName ?? "", true);
            Dictionary<string, TreeListNode> byKey = new Dictionary<string, TreeListNode>();
            List<KeyValuePair<TreeListNode, object>> pending = new List<KeyValuePair<TreeListNode, object>>();
            BeginUpdate();
            try
            {
                foreach (object rec in list)
                {
                    TreeListNode n = new TreeListNode(this, NextId(), rec, null);
                    object k = key?.GetValue(rec);
                    if (k != null && k != DBNull.Value && !byKey.ContainsKey(k.ToString())) byKey[k.ToString()] = n;
                    pending.Add(new KeyValuePair<TreeListNode, object>(n, parent?.GetValue(rec)));
                }
                // A row whose parent value matches no key is a root; parents are attached before their children.
                Dictionary<TreeListNode, List<TreeListNode>> children = new Dictionary<TreeListNode, List<TreeListNode>>();
                List<TreeListNode> roots = new List<TreeListNode>();
                foreach (KeyValuePair<TreeListNode, object> p in pending)
                {
                    TreeListNode owner = null;
                    if (key != null && p.Value != null && p.Value != DBNull.Value) byKey.TryGetValue(p.Value.ToString(), out owner);
                    if (owner == null || owner == p.Key) { roots.Add(p.Key); continue; }
                    if (!children.ContainsKey(owner)) children[owner] = new List<TreeListNode>();
                    children[owner].Add(p.Key);
                }
                HashSet<TreeListNode> attached = new HashSet<TreeListNode>();
                Action<TreeListNodes, TreeListNode> attach = null;
                attach = (into, n) =>
                {
                    if (!attached.Add(n)) return;
                    into.AddNode(n);
                    List<TreeListNode> kids;
                    if (children.TryGetValue(n, out kids)) foreach (TreeListNode k in kids) attach(n.Nodes, k);
                };
                foreach (TreeListNode r in roots) attach(Nodes, r);
                foreach (KeyValuePair<TreeListNode, object> p in pending) attach(Nodes, p.Key);
            }
            finally { EndUpdate(); }
        }

        internal int NextId() { return _nextId++; }

        /// <summary>The record a bound node came from (DataRowView or list object); null for appended nodes.</summary>
        public object GetDataRecordByNode(TreeListNode node) { return node?.Record; }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) { return AppendNode(nodeData, parentNode, -1, -1, -1, CheckState.Unchecked, null); }
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag) { return AppendNode(nodeData, parentNode, -1, -1, -1, CheckState.Unchecked, tag); }
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, CheckState checkState) { return AppendNode(nodeData, parentNode, -1, -1, -1, checkState, null); }
        public TreeListNode AppendNode(object nodeData, int parentNodeId) { return AppendNode(nodeData, FindNodeByID(parentNodeId)); }
        public TreeListNode AppendNode(object nodeData, int parentNodeId, object tag) { return AppendNode(nodeData, FindNodeByID(parentNodeId), tag); }
        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        { return AppendNode(nodeData, FindNodeByID(parentNodeId), imageIndex, selectImageIndex, stateImageIndex, CheckState.Unchecked, null); }
        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex, CheckState checkState)
        { return AppendNode(nodeData, FindNodeByID(parentNodeId), imageIndex, selectImageIndex, stateImageIndex, checkState, null); }
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, int imageIndex, int selectImageIndex, int stateImageIndex, CheckState checkState, object tag)
        {
            object[] values = nodeData as object[];
            if (values == null && nodeData is DataRow) values = ((DataRow)nodeData).ItemArray;
            if (values == null && nodeData != null) values = new[] { nodeData };
            TreeListNode n = new TreeListNode(this, NextId(), null, values ?? new object[0]);
            n.ImageIndex = imageIndex;
            n.SelectImageIndex = selectImageIndex;
            n.StateImageIndex = stateImageIndex;
            n.Tag = tag;
            n.SetState(checkState);
            (parentNode == null ? Nodes : parentNode.Nodes).AddNode(n);
            if (OptionsBehavior.AutoFocusNewNode) FocusedNode = n;
            return n;
        }

        internal TreeListNode FindNodeByID(int id)
        {
            if (id < 0) return null;
            return AllNodes().FirstOrDefault(n => n.Id == id);
        }

        internal IEnumerable<TreeListNode> AllNodes()
        {
            Stack<TreeListNode> stack = new Stack<TreeListNode>(Nodes.Reverse());
            while (stack.Count > 0)
            {
                TreeListNode n = stack.Pop();
                yield return n;
                foreach (TreeListNode c in n.Nodes.Reverse()) stack.Push(c);
            }
        }

        public void ClearNodes() { Nodes.Clear(); }

        public void CheckAll() { foreach (TreeListNode n in AllNodes().ToList()) n.SetState(CheckState.Checked); }
        public void UncheckAll() { foreach (TreeListNode n in AllNodes().ToList()) n.SetState(CheckState.Unchecked); }

        public TreeListColumn GetColumnByVisibleIndex(int visibleIndex) { return Columns.VisibleColumns.ElementAtOrDefault(visibleIndex); }

        public TreeListNode FocusedNode
        {
            get { return SelectedNode?.Tag as TreeListNode ?? _lastFocused; }
            set { if (value?.ViewNode != null && value.ViewNode.TreeView == this) SelectedNode = value.ViewNode; else { if (value == null) SelectedNode = null; SetFocus(value); } }
        }

        private void SetFocus(TreeListNode node)
        {
            TreeListNode old = _lastFocused;
            if (old == node) return;
            _lastFocused = node;
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(node));
            AfterFocusNode?.Invoke(this, new NodeEventArgs(node));
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            if (BeforeFocusNode == null) return;
            BeforeFocusNodeEventArgs be = new BeforeFocusNodeEventArgs(_lastFocused, e.Node?.Tag as TreeListNode);
            BeforeFocusNode(this, be);
            if (!be.CanFocus) e.Cancel = true;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            SetFocus(e.Node?.Tag as TreeListNode);
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            TreeListNode n = e.Node?.Tag as TreeListNode;
            if (n == null) return;
            BeforeExpandEventArgs be = new BeforeExpandEventArgs(n);
            BeforeExpand?.Invoke(this, be);
            if (!be.CanExpand) e.Cancel = true;
        }

        /// <summary>A click on a check box: BeforeCheckNode may change or refuse the new state.</summary>
        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            _pendingState = null;
            if (_quiet || e.Action == TreeViewAction.Unknown) return;
            TreeListNode n = e.Node?.Tag as TreeListNode;
            if (n == null) return;
            CheckState next = n.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            CheckNodeEventArgs ce = new CheckNodeEventArgs(n, n.CheckState, next);
            BeforeCheckNode?.Invoke(this, ce);
            _pendingState = ce.State;
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (_quiet || e.Action == TreeViewAction.Unknown) return;
            TreeListNode n = e.Node?.Tag as TreeListNode;
            if (n == null) return;
            CheckState state = _pendingState ?? (e.Node.Checked ? CheckState.Checked : CheckState.Unchecked);
            _pendingState = null;
            n.CheckState = state;
            AfterCheckNode?.Invoke(this, new NodeEventArgs(n));
        }

        internal void SetViewChecked(TreeNode tn, bool value)
        {
            if (tn == null || tn.Checked == value) return;
            bool q = _quiet;
            _quiet = true;
            try { tn.Checked = value; } finally { _quiet = q; }
        }

        /// <summary>
        /// This is raised only once, when a node's view is created, and never while painting; in
        /// DevExpress, CustomDrawNodeImages fires each time the node's images are drawn.
        /// </summary>
        internal void RaiseImages(TreeListNode n)
        {
            if (n.ViewNode == null) return;
            int sel = n.SelectImageIndex;
            if (CustomDrawNodeImages != null)
            {
                CustomDrawNodeImagesEventArgs e = new CustomDrawNodeImagesEventArgs(n, n.SelectImageIndex);
                CustomDrawNodeImages(this, e);
                sel = e.SelectImageIndex;
            }
            if (sel >= 0) { n.ViewNode.ImageIndex = sel; n.ViewNode.SelectedImageIndex = sel; }
            else if (n.ImageIndex >= 0) { n.ViewNode.ImageIndex = n.ImageIndex; n.ViewNode.SelectedImageIndex = n.ImageIndex; }
        }

        internal void RefreshTexts() { foreach (TreeListNode n in AllNodes()) n.UpdateView(); }

        public void BeginInit() { _initCount++; }
        public void EndInit()
        {
            if (--_initCount > 0) return;
            _initCount = 0;
            if (_dataSource != null) LoadFromSource();
            else RefreshTexts();
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
    }

    /// <summary>A column of the tree: a field of the nodes, shown when VisibleIndex is 0 or more.</summary>
    public class TreeListColumn : Component
    {
        private int _visibleIndex = -1;
        internal TreeList Owner;

        public string Name { get; set; }
        public string FieldName { get; set; } = "";
        public string Caption { get; set; }
        /// <summary>
        /// Width and MinWidth are only stored here, because a node shows its values as one line of
        /// text and not as sized cells; in DevExpress they set the column's on-screen width and its
        /// smallest allowed width.
        /// </summary>
        public int Width { get; set; } = 50;
        public int MinWidth { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        internal int AbsoluteIndex { get { return Owner == null ? -1 : Owner.Columns.IndexOf(this); } }

        public bool Visible
        {
            get { return _visibleIndex >= 0; }
            set { if (value != Visible) { _visibleIndex = value ? (Owner == null ? 0 : Owner.Columns.VisibleColumns.Count) : -1; Owner?.RefreshTexts(); } }
        }
        public int VisibleIndex { get { return _visibleIndex; } set { _visibleIndex = value < 0 ? -1 : value; Owner?.RefreshTexts(); } }
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly TreeList _owner;
        private readonly List<TreeListColumn> _list = new List<TreeListColumn>();

        internal TreeListColumnCollection(TreeList owner) { _owner = owner; }

        public TreeListColumn this[int index] { get { return _list[index]; } }
        internal int Count { get { return _list.Count; } }

        internal TreeListColumn ColumnByFieldName(string fieldName)
        {
            return _list.FirstOrDefault(c => c.FieldName == fieldName) ?? _list.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
        }

        internal List<TreeListColumn> VisibleColumns
        {
            get { return _list.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(c => _list.IndexOf(c)).ToList(); }
        }

        public TreeListColumn Add() { TreeListColumn c = new TreeListColumn(); Add(c); return c; }
        internal void Add(TreeListColumn column) { column.Owner = _owner; _list.Add(column); _owner.RefreshTexts(); }
        public void AddRange(TreeListColumn[] columns) { foreach (TreeListColumn c in columns) { c.Owner = _owner; _list.Add(c); } _owner.RefreshTexts(); }
        public void Clear() { foreach (TreeListColumn c in _list) c.Owner = null; _list.Clear(); _owner.RefreshTexts(); }
        internal int IndexOf(TreeListColumn column) { return _list.IndexOf(column); }
        public IEnumerator<TreeListColumn> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>Child nodes of a node (or the root nodes of a tree).</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly TreeList _tree;
        private readonly List<TreeListNode> _list = new List<TreeListNode>();

        internal TreeListNodes(TreeList tree, TreeListNode owner) { _tree = tree; ParentNode = owner; }

        internal TreeListNode ParentNode { get; }
        public TreeListNode this[int index] { get { return _list[index]; } }
        public int Count { get { return _list.Count; } }

        internal TreeNodeCollection ViewCollection { get { return ParentNode == null ? _tree.ViewNodes : ParentNode.ViewNode?.Nodes; } }

        public TreeListNode Add(object[] nodeData) { return _tree.AppendNode(nodeData, ParentNode); }

        internal void AddNode(TreeListNode n)
        {
            n.ParentNode = ParentNode;
            _list.Add(n);
            n.CreateView(ViewCollection);
        }

        public void Clear()
        {
            foreach (TreeListNode n in _list) n.ViewNode?.Remove();
            _list.Clear();
            ViewCollection?.Clear();
        }

        internal int IndexOf(TreeListNode n) { return _list.IndexOf(n); }
        public IEnumerator<TreeListNode> GetEnumerator() { return _list.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A node: its values by column (or a bound record), check state, visibility and children.</summary>
    public class TreeListNode
    {
        private readonly object[] _values;
        private CheckState _state;
        private bool _visible = true;
        private bool _hasChildren;

        internal TreeListNode(TreeList tree, int id, object record, object[] values)
        {
            TreeList = tree;
            Id = id;
            Record = record;
            _values = values;
            Nodes = new TreeListNodes(tree, this);
        }

        internal object Record { get; }
        internal TreeNode ViewNode { get; private set; }

        internal TreeList TreeList { get; }
        public int Id { get; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes Nodes { get; }
        internal TreeListNodes ParentNodes { get { return ParentNode?.Nodes ?? TreeList.Nodes; } }
        public object Tag { get; set; }
        internal int ImageIndex { get; set; } = -1;
        internal int SelectImageIndex { get; set; } = -1;
        public int StateImageIndex { get; set; } = -1;
        public int Level { get { int l = 0; for (TreeListNode p = ParentNode; p != null; p = p.ParentNode) l++; return l; } }
        /// <summary>
        /// Setting HasChildren to true only changes what the getter reports, and the TreeView draws
        /// no expand button for a node that has no child nodes; in DevExpress it shows the expand
        /// button, so that children can be loaded when the node is expanded.
        /// </summary>
        public bool HasChildren { get { return _hasChildren || Nodes.Count > 0; } set { _hasChildren = value; } }

        public bool Selected
        {
            get { return TreeList.FocusedNode == this; }
            // Setting Selected to false does nothing in this stub; in DevExpress it removes the
            // node from the selection.
            set { if (value) TreeList.FocusedNode = this; }
        }

        public bool Checked
        {
            get { return _state == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        /// <summary>The check state; with recursive checking, children follow and parents show the mix.</summary>
        public CheckState CheckState
        {
            get { return _state; }
            set
            {
                SetState(value);
                if (TreeList.OptionsBehavior.AllowRecursiveNodeChecking)
                {
                    if (value != CheckState.Indeterminate) PropagateToChildren(value);
                    for (TreeListNode p = ParentNode; p != null; p = p.ParentNode) p.UpdateFromChildren();
                }
            }
        }

        internal void SetState(CheckState s)
        {
            _state = s;
            TreeList.SetViewChecked(ViewNode, s == CheckState.Checked);
        }

        internal void PropagateToChildren(CheckState s)
        {
            foreach (TreeListNode c in Nodes) { c.SetState(s); c.PropagateToChildren(s); }
        }

        private void UpdateFromChildren()
        {
            if (Nodes.Count == 0) return;
            bool all = Nodes.All(n => n.CheckState == CheckState.Checked);
            bool none = Nodes.All(n => n.CheckState == CheckState.Unchecked);
            SetState(all ? CheckState.Checked : none ? CheckState.Unchecked : CheckState.Indeterminate);
        }

        public void CheckAll() { CheckState = CheckState.Checked; PropagateToChildren(CheckState.Checked); }
        public void UncheckAll() { CheckState = CheckState.Unchecked; PropagateToChildren(CheckState.Unchecked); }

        /// <summary>Hidden nodes stay in Nodes but leave the view.</summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value) return;
                _visible = value;
                TreeNodeCollection coll = ParentNodes.ViewCollection;
                if (coll == null) return;
                if (!value) { ViewNode?.Remove(); return; }
                int pos = 0;
                foreach (TreeListNode sib in ParentNodes) { if (sib == this) break; if (sib._visible) pos++; }
                coll.Insert(Math.Min(pos, coll.Count), ViewNode);
            }
        }

        /// <summary>The value of a column, given as a TreeListColumn, a field name or a column index.</summary>
        public object GetValue(object column)
        {
            TreeListColumn c = ColumnOf(column);
            string field = c?.FieldName ?? column as string;
            if (Record != null && field != null)
            {
                DataRowView drv = Record as DataRowView;
                if (drv != null) return drv.Row.Table.Columns.Contains(field) ? drv.Row[field] : null;
                PropertyDescriptor p = TypeDescriptor.GetProperties(Record).Find(field, true);
                return p?.GetValue(Record);
            }
            int i = c == null ? (column is int ? (int)column : -1) : c.AbsoluteIndex;
            return _values != null && i >= 0 && i < _values.Length ? _values[i] : null;
        }

        public void SetValue(object column, object value)
        {
            TreeListColumn c = ColumnOf(column);
            string field = c?.FieldName ?? column as string;
            if (Record != null && field != null)
            {
                DataRowView drv = Record as DataRowView;
                if (drv != null) { if (drv.Row.Table.Columns.Contains(field)) drv.Row[field] = value ?? DBNull.Value; }
                else TypeDescriptor.GetProperties(Record).Find(field, true)?.SetValue(Record, value);
            }
            else
            {
                int i = c == null ? (column is int ? (int)column : -1) : c.AbsoluteIndex;
                if (_values != null && i >= 0 && i < _values.Length) _values[i] = value;
            }
            UpdateView();
        }

        public string GetDisplayText(object column)
        {
            object v = GetValue(column);
            TreeListColumn c = ColumnOf(column);
            if (c?.ColumnEdit != null) return c.ColumnEdit.GetDisplayText(v);
            return v == null || v == DBNull.Value ? "" : v.ToString();
        }

        private TreeListColumn ColumnOf(object column)
        {
            if (column is TreeListColumn) return (TreeListColumn)column;
            if (column is string) return TreeList.Columns.ColumnByFieldName((string)column);
            if (column is int) { int i = (int)column; return i >= 0 && i < TreeList.Columns.Count ? TreeList.Columns[i] : null; }
            return null;
        }

        internal void CreateView(TreeNodeCollection into)
        {
            ViewNode = new TreeNode { Tag = this };
            UpdateView();
            TreeList.SetViewChecked(ViewNode, _state == CheckState.Checked);
            if (_visible && into != null) into.Add(ViewNode);
            foreach (TreeListNode c in Nodes) if (c.ViewNode != null && c._visible && c.ViewNode.TreeView == null) ViewNode.Nodes.Add(c.ViewNode);
            TreeList.RaiseImages(this);
        }

        /// <summary>Shows the visible columns' texts, or the first value when no column is visible.</summary>
        internal void UpdateView()
        {
            if (ViewNode == null) return;
            List<TreeListColumn> cols = TreeList.Columns.VisibleColumns;
            string text = cols.Count > 0
                ? string.Join(" ", cols.Select(c => GetDisplayText(c)).Where(t => t.Length > 0))
                : (_values != null && _values.Length > 0 ? Convert.ToString(_values[0]) : "");
            if (ViewNode.Text != text) ViewNode.Text = text;
        }
    }
}
