// Stand-in for the DevExpress WinForms library (DevExpress.XtraTreeList): a tree with columns, shown by a TreeView
// (a node's text is its visible columns' values); nodes come from a virtual data source (IVirtualTreeListData) or a
// list with KeyFieldName/ParentFieldName.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Cell, Column, Button, StateImage, SelectImage, Empty, RowIndicator }

    public class VirtualTreeGetChildNodesInfo
    {
        public VirtualTreeGetChildNodesInfo(object node) { Node = node; }
        public object Node { get; }
        public IList Children { get; set; }
    }

    public class VirtualTreeGetCellValueInfo
    {
        public VirtualTreeGetCellValueInfo(object node, TreeListColumn column) { Node = node; Column = column; }
        public object Node { get; }
        public TreeListColumn Column { get; }
        public object CellData { get; set; }
    }

    public class VirtualTreeSetCellValueInfo
    {
        public VirtualTreeSetCellValueInfo(object node, TreeListColumn column, object newCellData) { Node = node; Column = column; NewCellData = newCellData; }
        public object Node { get; }
        public TreeListColumn Column { get; }
        public object NewCellData { get; }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node) : base(node) { }
        public bool CanExpand { get; set; } = true;
    }
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    public class CheckNodeEventArgs : NodeEventArgs
    {
        public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state) : base(node) { PrevState = prevState; State = state; }
        public CheckState PrevState { get; }
        public CheckState State { get; set; }
        public bool CanCheck { get; set; } = true;
    }
    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);

    public class CellEventArgs : NodeEventArgs
    {
        public CellEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node) { Column = column; Value = value; }
        public TreeListColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class CellValueChangedEventArgs : CellEventArgs { public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node, column, value) { } }

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        public AppearanceObject Appearance { get; internal set; }
        public string CellText { get; set; }
        public object CellValue { get; internal set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class GetCustomNodeCellEditEventArgs : CellEventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column, RepositoryItem item) : base(node, column, null) { RepositoryItem = item; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
    }

    public class TreeListOptionsBehavior
    {
        public bool AllowExpandOnDblClick { get; set; } = true;
        public bool Editable { get; set; } = true;
    }
    public class TreeListOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; }
    public class TreeListOptionsView { public bool ShowCheckBoxes { get; set; } }

    /// <summary>The tree: nodes from DataSource, each node's text made of its visible columns' values.</summary>
    public class TreeList : Control, ISupportInitialize
    {
        /// <summary>A node object of a virtual tree gives its children and cell values.</summary>
        public interface IVirtualTreeListData
        {
            void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);
            void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);
            void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
        }

        internal readonly TreeView View = new TreeView { Dock = DockStyle.Fill, HideSelection = false, FullRowSelect = true };
        object dataSource;
        int updates;
        bool filling;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            Controls.Add(View);
            View.AfterCheck += (s, e) =>
            {
                if (filling || e.Action == TreeViewAction.Unknown) return;
                var node = (TreeListNode)e.Node.Tag;
                var before = new CheckNodeEventArgs(node, e.Node.Checked ? CheckState.Unchecked : CheckState.Checked, e.Node.Checked ? CheckState.Checked : CheckState.Unchecked);
                // BeforeCheckNode is raised here only after the TreeView has already changed the
                // check, and a State set by a handler is ignored (only CanCheck false undoes the
                // change); in DevExpress it comes before the change and the handler's State is the
                // one applied.
                BeforeCheckNode?.Invoke(this, before);
                if (!before.CanCheck) { filling = true; e.Node.Checked = !e.Node.Checked; filling = false; return; }
                AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
            };
            View.BeforeExpand += (s, e) =>
            {
                var node = (TreeListNode)e.Node.Tag;
                var args = new BeforeExpandEventArgs(node);
                BeforeExpand?.Invoke(this, args);
                e.Cancel = !args.CanExpand;
                // A virtual node's children are read as it opens (its BeforeExpand handler may give them only then).
                if (e.Cancel || !(node.Record is IVirtualTreeListData data)) return;
                node.Nodes.ClearCore();
                AddVirtualChildren(data, node.Nodes, new HashSet<object>());
                e.Node.Nodes.Clear();
                foreach (var n in node.Nodes) e.Node.Nodes.Add(n.BuildViewNode());
            };
            View.AfterExpand += (s, e) => AfterExpand?.Invoke(this, new NodeEventArgs((TreeListNode)e.Node.Tag));
            View.AfterCollapse += (s, e) => AfterCollapse?.Invoke(this, new NodeEventArgs((TreeListNode)e.Node.Tag));
            // OldNode is always null in this stub; DevExpress passes the node that had focus
            // before.
            View.AfterSelect += (s, e) => FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(null, (TreeListNode)e.Node.Tag));
            View.MouseClick += (s, e) => OnMouseClick(e);
            View.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            View.MouseUp += (s, e) => OnMouseUp(e);
            View.Click += (s, e) => OnClick(e);
            View.DoubleClick += (s, e) => OnDoubleClick(e);
            View.KeyDown += (s, e) => OnKeyDown(e);
            Size = new Size(300, 200);
        }

        public TreeListColumnCollection Columns { get; }
        public TreeListNodes Nodes { get; }
        public Appearances Appearance { get; } = new Appearances();
        /// <summary>
        /// Editable and AllowExpandOnDblClick are only stored here and nothing reads them; the stub
        /// has no cell editing at all.
        /// </summary>
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";

        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        /// <summary>
        /// Never raised in this stub, which shows no cell editors; DevExpress raises it to pick the
        /// editor of a cell.
        /// </summary>
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event BeforeExpandEventHandler BeforeExpand;
        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;
        public event CheckNodeEventHandler BeforeCheckNode;
        public event NodeEventHandler AfterCheckNode;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event CellValueChangedEventHandler CellValueChanged;

        public object DataSource { get { return dataSource; } set { dataSource = value; RefreshDataSource(); } }
        public void BeginInit() { updates++; }
        public void EndInit() { if (--updates <= 0) { updates = 0; RefreshDataSource(); } }
        public void ExpandAll() { View.ExpandAll(); }
        /// <summary>Holds the tree's repaint until EndUpdate (many nodes changed at once).</summary>
        public void BeginUpdate() { View.BeginUpdate(); }
        public void EndUpdate() { View.EndUpdate(); }
        /// <summary>Height of the column header panel (the tree shows no header row; kept as set).</summary>
        public int ColumnPanelRowHeight { get; set; } = -1;

        /// <summary>The object that stands behind a node (the virtual node or the list row).</summary>
        public object GetDataRecordByNode(TreeListNode node) { return node?.Record; }

        /// <summary>Builds the nodes again from DataSource.</summary>
        public void RefreshDataSource()
        {
            if (updates > 0) return;
            Nodes.ClearCore();
            if (dataSource is IVirtualTreeListData root)
                AddVirtualChildren(root, Nodes, new HashSet<object>());
            else if (dataSource != null)
            {
                var rows = DataSourceHelper.GetList(dataSource).Cast<object>().ToList();
                var byKey = new Dictionary<object, TreeListNode>();
                bool hierarchical = rows.Count > 0 && DataSourceHelper.GetValue(rows[0], ParentFieldName) != null || rows.Any(r => TypeDescriptor.GetProperties(r).Find(ParentFieldName, true) != null);
                var pending = new List<object>(rows);
                if (hierarchical)
                {
                    var keys = new HashSet<object>(rows.Select(r => DataSourceHelper.GetValue(r, KeyFieldName)).Where(k => k != null));
                    int guard = 0;
                    while (pending.Count > 0 && guard++ < 1000)
                    {
                        foreach (var r in pending.ToList())
                        {
                            var parent = DataSourceHelper.GetValue(r, ParentFieldName);
                            TreeListNode parentNode = null;
                            if (parent != null && keys.Contains(parent) && !byKey.TryGetValue(parent, out parentNode)) continue;
                            var node = (parentNode?.Nodes ?? Nodes).AddCore(r);
                            var key = DataSourceHelper.GetValue(r, KeyFieldName);
                            if (key != null) byKey[key] = node;
                            pending.Remove(r);
                        }
                    }
                }
                foreach (var r in pending) Nodes.AddCore(r);
            }
            RefreshView();
        }

        void AddVirtualChildren(IVirtualTreeListData data, TreeListNodes into, HashSet<object> seen)
        {
            var info = new VirtualTreeGetChildNodesInfo(data);
            data.VirtualTreeGetChildNodes(info);
            if (info.Children == null) return;
            foreach (var child in info.Children)
            {
                if (child == null) continue;
                var node = into.AddCore(child);
                // Every child is shown (equal placeholders of several nodes too); only a node already open above is not read again.
                if (child is IVirtualTreeListData sub && seen.Add(sub)) { AddVirtualChildren(sub, node.Nodes, seen); seen.Remove(sub); }
            }
        }

        internal object GetValue(TreeListNode node, TreeListColumn column)
        {
            if (node.Values != null) return column.AbsoluteIndex < node.Values.Length ? node.Values[column.AbsoluteIndex] : null;
            if (node.Record is IVirtualTreeListData v)
            {
                var info = new VirtualTreeGetCellValueInfo(node.Record, column);
                v.VirtualTreeGetCellValue(info);
                return info.CellData;
            }
            return DataSourceHelper.GetValue(node.Record, column.FieldName);
        }

        internal void SetValue(TreeListNode node, TreeListColumn column, object value)
        {
            if (node.Values != null) { if (column.AbsoluteIndex < node.Values.Length) node.Values[column.AbsoluteIndex] = value; }
            else if (node.Record is IVirtualTreeListData v) v.VirtualTreeSetCellValue(new VirtualTreeSetCellValueInfo(node.Record, column, value));
            else DataSourceHelper.SetValue(node.Record, column.FieldName, value);
            node.UpdateText();
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
        }

        internal string NodeText(TreeListNode node)
        {
            var parts = new List<string>();
            foreach (var col in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                var value = GetValue(node, col);
                var text = col.ColumnEdit != null ? col.ColumnEdit.GetDisplayText(value) : value is bool b ? (b ? "☑" : "☐") : col.Format.Format(value);
                if (CustomDrawNodeCell != null)
                {
                    var e = new CustomDrawNodeCellEventArgs { Node = node, Column = col, CellValue = value, CellText = text, Appearance = new AppearanceObject() };
                    // Handled is not read: the cell still ends up as part of the node's label, and
                    // only CellText and the appearance's fore and back colors carry over, whereas
                    // in DevExpress Handled set to true stops the default painting of the cell.
                    CustomDrawNodeCell(this, e);
                    text = e.CellText;
                    if (!e.Appearance.ForeColor.IsEmpty && node.ViewNode != null) node.ViewNode.ForeColor = e.Appearance.ForeColor;
                    if (!e.Appearance.BackColor.IsEmpty && node.ViewNode != null) node.ViewNode.BackColor = Color.FromArgb(255, e.Appearance.BackColor);
                }
                parts.Add(text);
            }
            return string.Join("  |  ", parts);
        }

        void RefreshView()
        {
            if (updates > 0) return;
            filling = true;
            View.BeginUpdate();
            try
            {
                View.CheckBoxes = OptionsView.ShowCheckBoxes;
                View.Nodes.Clear();
                foreach (var n in Nodes) View.Nodes.Add(n.BuildViewNode());
            }
            finally { View.EndUpdate(); filling = false; }
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var p = View.PointToClient(PointToScreen(point));
            var hit = View.HitTest(p);
            var info = new TreeListHitInfo { Node = hit.Node?.Tag as TreeListNode };
            info.HitInfoType = hit.Location == TreeViewHitTestLocations.StateImage ? HitInfoType.StateImage : hit.Node != null ? HitInfoType.Cell : HitInfoType.Empty;
            // Column is always the first visible column here, not the one under the point as in
            // DevExpress, and a point on a node's expand button is reported as Cell rather than
            // Button.
            if (info.Node != null) info.Column = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).FirstOrDefault();
            return info;
        }

        internal bool Filling { get { return filling; } set { filling = value; } }
    }
}

namespace DevExpress.XtraTreeList.Data
{
    /// <summary>The value type of a tree list column that is not bound to a data member.</summary>
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class TreeListColumn
    {
        bool visible; int visibleIndex = -1;
        internal TreeList Owner;
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int Width { get; set; } = 75;
        public bool Visible { get { return visible; } set { visible = value; if (!value) visibleIndex = -1; else if (visibleIndex < 0) visibleIndex = Owner?.Columns.Count(c => c.Visible && c != this) ?? 0; } }
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; visible = value >= 0; } }
        public int AbsoluteIndex { get { return Owner?.Columns.IndexOf(this) ?? -1; } }
        public RepositoryItem ColumnEdit { get; set; }
        public Data.UnboundColumnType UnboundType { get; set; }
        /// <summary>
        /// Only stored: nodes are not sorted by it in this stub, unlike DevExpress.
        /// </summary>
        public ColumnSortOrder SortOrder { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        readonly TreeList owner;
        internal TreeListColumnCollection(TreeList owner) { this.owner = owner; }
        public TreeListColumn this[string fieldName] { get { return Find(c => c.FieldName == fieldName) ?? ColumnByName(fieldName); } }
        public TreeListColumn ColumnByName(string name) { return Find(c => c.Name == name); }
        /// <summary>
        /// Only AddRange ties a column to this tree; a column added with the inherited List Add has
        /// no owner, so its AbsoluteIndex is -1 and setting Visible gives it VisibleIndex 0, while
        /// the DevExpress collection ties every added column to the tree.
        /// </summary>
        public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) { c.Owner = owner; Add(c); } }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        bool isChecked, expanded;
        internal TreeNode ViewNode;
        internal object[] Values;
        internal TreeListNode(TreeList tree, TreeListNode parent, object record)
        {
            TreeList = tree; ParentNode = parent; Record = record;
            Nodes = new TreeListNodes(tree, this);
        }
        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; }
        public TreeListNodes Nodes { get; }
        internal object Record { get; }
        public bool HasChildren { get { return Nodes.Count > 0; } }
        public int Id { get; internal set; }
        public bool Checked
        {
            get { return ViewNode?.Checked ?? isChecked; }
            set { isChecked = value; if (ViewNode != null && ViewNode.Checked != value) { TreeList.Filling = true; ViewNode.Checked = value; TreeList.Filling = false; } }
        }
        public bool Expanded
        {
            get { return ViewNode?.IsExpanded ?? expanded; }
            set { expanded = value; if (ViewNode != null) { if (value) ViewNode.Expand(); else ViewNode.Collapse(); } }
        }
        public object GetValue(TreeListColumn column) { return TreeList.GetValue(this, column); }
        public object GetValue(string fieldName) { var c = TreeList.Columns[fieldName]; return c == null ? DataSourceHelper.GetValue(Record, fieldName) : GetValue(c); }
        public object this[TreeListColumn column] { get { return GetValue(column); } set { SetValue(column, value); } }
        public void SetValue(TreeListColumn column, object value) { TreeList.SetValue(this, column, value); }
        /// <summary>
        /// Gives the raw value's ToString, without the ColumnEdit or Format that NodeText uses for
        /// the shown text; DevExpress returns the cell's display text.
        /// </summary>
        public string GetDisplayText(TreeListColumn column) { return GetValue(column)?.ToString() ?? ""; }
        public void ExpandAll() { Expanded = true; foreach (var n in Nodes) n.ExpandAll(); }

        internal TreeNode BuildViewNode()
        {
            ViewNode = new TreeNode(TreeList.NodeText(this)) { Tag = this, Checked = isChecked };
            foreach (var n in Nodes) ViewNode.Nodes.Add(n.BuildViewNode());
            if (expanded) ViewNode.Expand();
            return ViewNode;
        }
        internal void UpdateText() { if (ViewNode != null) ViewNode.Text = TreeList.NodeText(this); }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        readonly List<TreeListNode> list = new List<TreeListNode>();
        readonly TreeList tree;
        readonly TreeListNode owner;
        internal TreeListNodes(TreeList tree, TreeListNode owner) { this.tree = tree; this.owner = owner; }
        public int Count { get { return list.Count; } }
        public TreeListNode this[int index] { get { return list[index]; } }
        /// <summary>
        /// Id here is the node's position among its siblings, so nodes under different parents
        /// share Ids; in DevExpress a node's Id is unique across the whole tree.
        /// </summary>
        internal TreeListNode AddCore(object record) { var n = new TreeListNode(tree, owner, record) { Id = list.Count }; list.Add(n); return n; }
        internal void ClearCore() { list.Clear(); }
        public IEnumerator<TreeListNode> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}
