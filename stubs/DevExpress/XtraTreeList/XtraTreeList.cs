// Stand-in for DevExpress.XtraTreeList and .Columns, .Nodes, .Nodes.Operations (DevExpress WinForms, not served): plain types holding what the project reads back.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList {
    public class TreeList : EditorContainer {
        TreeListNodes nodes;
        int nextNodeId;

        public TreeListNodes Nodes => nodes ??= CreateNodes();
        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public TreeListNode FocusedNode { get; set; }
        public TreeListColumn FocusedColumn { get; set; }
        public List<TreeListNode> Selection { get; } = new List<TreeListNode>();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new TreeListOptionsDragAndDrop();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListViewStyle ViewStyle { get; set; }
        public TreeListNodesIterator NodesIterator => new TreeListNodesIterator(this);
        public object ColumnsImageList { get; set; }
        public object StateImageList { get; set; }
        public string ImageIndexFieldName { get; set; } = string.Empty;
        public int TreeLevelWidth { get; set; } = 18;
        public int ClientWidth => ClientSize.Width;
        public BaseEdit ActiveEditor { get; protected set; }
        public int AllNodesCount => NodesIterator.All().Count();
        /// <summary>
        /// This counts a node when it has no parent or its own parent is expanded, so a node under
        /// a collapsed grandparent and a node with Visible false still count. DevExpress counts
        /// only the nodes actually shown.
        /// </summary>
        public int VisibleNodesCount => NodesIterator.All().Count(n => n.ParentNode == null || n.ParentNode.Expanded);

        public event BeforeExpandEventHandler BeforeExpand;
        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;
        public event NodeChangedEventHandler NodeChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler HiddenEditor;

        protected virtual TreeListNodes CreateNodes() => new TreeListNodes(this);
        protected virtual TreeListNode CreateNode(int nodeID, TreeListNodes owner, object tag) => new TreeListNode(nodeID, owner);

        public TreeListNode AppendNode(object nodeData, int parentNodeId) {
            var parent = parentNodeId < 0 ? null : NodesIterator.All().FirstOrDefault(n => n.Id == parentNodeId);
            var owner = parent == null ? Nodes : parent.Nodes;
            var node = CreateNode(nextNodeId++, owner, null);
            node.Data = nodeData as object[] ?? new[] { nodeData };
            owner.Add(node);
            return node;
        }
        public int GetNodeIndex(TreeListNode node) => node.Owner.IndexOf(node);
        public void SetNodeIndex(TreeListNode node, int index) {
            var owner = node.Owner;
            owner.Remove(node);
            owner.Insert(Math.Min(Math.Max(index, 0), owner.Count), node);
        }
        public void MoveNode(TreeListNode sourceNode, TreeListNode destinationNode) {
            sourceNode.Owner.Remove(sourceNode);
            var owner = destinationNode == null ? Nodes : destinationNode.Nodes;
            owner.Add(sourceNode);
        }
        public void DeleteNode(TreeListNode node) => node.Owner.Remove(node);
        /// <summary>
        /// This gives the node's place in the whole depth-first order, collapsed branches included,
        /// so a node hidden under a collapsed parent still gets an index. DevExpress returns -1 for
        /// a node that is not shown.
        /// </summary>
        public int GetVisibleIndexByNode(TreeListNode node) => NodesIterator.All().ToList().IndexOf(node);
        /// <summary>
        /// The point is ignored and the result has HitInfoType None with no node or column, so
        /// InRowCell is always false in this stub. DevExpress works out what lies under the point.
        /// </summary>
        public TreeListHitInfo CalcHitInfo(Point pt) => new TreeListHitInfo();
        public void SelectNode(TreeListNode node) { if (!Selection.Contains(node)) Selection.Add(node); }
        public void UnselectNode(TreeListNode node) => Selection.Remove(node);
        /// <summary>
        /// MakeNodeVisible does nothing in this stub, unlike DevExpress, which expands the node's
        /// parents and scrolls it into view. The load, sort and best-fit calls below have empty
        /// bodies as well.
        /// </summary>
        public void MakeNodeVisible(TreeListNode node) { }
        public void BeginUnboundLoad() { }
        public void EndUnboundLoad() { }
        public void BeginSort() { }
        public void EndSort() { }
        public void BestFitColumns() { }
        /// <summary>
        /// ShowEditor opens no editor here, so ActiveEditor stays null and ShowingEditor is not
        /// raised. DevExpress opens the in-place editor for the focused cell.
        /// </summary>
        public void ShowEditor() { }
    }

    public class TreeListColumnCollection : List<TreeListColumn> { }

    public class TreeListAppearanceCollection {
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    public class TreeListOptionsBehavior {
        public DefaultBoolean AllowExpandAnimation { get; set; }
        public bool AllowExpandOnDblClick { get; set; } = true;
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool Editable { get; set; } = true;
    }

    public class TreeListOptionsCustomization {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class TreeListOptionsDragAndDrop {
        public bool AcceptOuterNodes { get; set; }
        public DragNodesMode DragNodesMode { get; set; }
    }

    public class TreeListOptionsMenu {
        public bool ShowExpandCollapseItems { get; set; } = true;
    }

    public class TreeListOptionsSelection {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public DefaultBoolean EnableAppearanceHotTrackedRow { get; set; }
        public bool MultiSelect { get; set; }
        public TreeListMultiSelectMode MultiSelectMode { get; set; }
    }

    public class TreeListOptionsView {
        public bool AutoWidth { get; set; } = true;
        public DefaultNodeCheckBoxStyle CheckBoxStyle { get; set; }
        public bool ShowButtons { get; set; } = true;
        public DefaultBoolean ShowTreeLines { get; set; }
        public LineStyle TreeLineStyle { get; set; }
    }

    public class TreeListHitInfo {
        public HitInfoType HitInfoType { get; set; }
        public TreeListNode Node { get; set; }
        public TreeListColumn Column { get; set; }
        public bool InRowCell => HitInfoType == HitInfoType.Cell;
    }

    public enum DefaultNodeCheckBoxStyle { Default, Check, Radio }
    public enum DragNodesMode { None, Single, Multiple }
    public enum HitInfoType { None, Empty, Button, Cell, Row, RowIndicator, Column, StateImage, SelectImage }
    public enum LineStyle { None, Percent50, Solid, Dark, Light, Wide, Large, DashDot }
    public enum NodeChangeTypeEnum { Add, Remove, Expanded, CheckedState, StateImageIndex, ImageIndex, SelectImageIndex, Tag, User1, User2, User3 }
    public enum TreeListMultiSelectMode { RowSelect, CellSelect }
    public enum TreeListViewStyle { Default, TreeList, TreeView }

    public class NodeEventArgs : EventArgs {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    public class BeforeExpandEventArgs : NodeEventArgs {
        public BeforeExpandEventArgs(TreeListNode node) : base(node) { }
        public bool CanExpand { get; set; } = true;
    }

    public class NodeChangedEventArgs : NodeEventArgs {
        public NodeChangedEventArgs(TreeListNode node, NodeChangeTypeEnum changeType) : base(node) { ChangeType = changeType; }
        public NodeChangeTypeEnum ChangeType { get; }
    }

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs {
        public GetCustomNodeCellStyleEventArgs(TreeListColumn column, TreeListNode node, AppearanceObject appearance) : base(node) { Column = column; Appearance = appearance; }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public class CellValueChangedEventArgs : NodeEventArgs {
        public CellValueChangedEventArgs(TreeListColumn column, TreeListNode node, object value) : base(node) { Column = column; Value = value; }
        public TreeListColumn Column { get; }
        public object Value { get; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
    public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);
}

namespace DevExpress.XtraTreeList.Columns {
    public class TreeListColumn {
        public string Name { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
        public string FieldName { get; set; } = string.Empty;
        public string ToolTip { get; set; } = string.Empty;
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 50;
        public SortOrder SortOrder { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Nodes {
    public class TreeListNode {
        bool selected;
        TreeListNodes nodes;

        public TreeListNode(int id, TreeListNodes owner) { Id = id; Owner = owner; }

        internal object[] Data { get; set; } = new object[0];
        internal TreeListNodes Owner { get; set; }
        public int Id { get; }
        public TreeList TreeList => Owner?.TreeList;
        public TreeListNode ParentNode => Owner?.ParentNode;
        public TreeListNodes Nodes => nodes ??= new TreeListNodes(TreeList, this);
        public bool HasChildren => nodes != null && nodes.Count > 0;
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        public TreeListNode NextNode { get { var i = Owner.IndexOf(this); return i + 1 < Owner.Count ? Owner[i + 1] : null; } }
        public TreeListNode PrevNode { get { var i = Owner.IndexOf(this); return i > 0 ? Owner[i - 1] : null; } }
        public bool Expanded { get; set; }
        public bool IsSelected => TreeList != null && TreeList.Selection.Contains(this);
        public virtual bool Selected {
            get => selected;
            set { selected = value; if (TreeList == null) return; if (value) TreeList.SelectNode(this); else TreeList.UnselectNode(this); }
        }
        public CheckState CheckState { get; set; }
        public bool Checked { get; set; }
        public bool Visible { get; set; } = true;
        public int StateImageIndex { get; set; } = -1;
        public object Tag { get; set; }
        public object this[object columnId] { get { var i = ColumnIndex(columnId); return i >= 0 && i < Data.Length ? Data[i] : null; } }

        public void SetValue(object columnId, object value) {
            var i = ColumnIndex(columnId);
            if (i < 0) return;
            if (i >= Data.Length) { var data = Data; Array.Resize(ref data, i + 1); Data = data; }
            Data[i] = value;
        }
        public string GetDisplayText(object columnId) => Convert.ToString(this[columnId]);
        /// <summary>
        /// Expand and Collapse only set Expanded: the recursive argument is ignored and
        /// BeforeExpand, AfterExpand and AfterCollapse are not raised. DevExpress raises these
        /// events, and with recursive set to true it also expands or collapses the child nodes.
        /// </summary>
        public void Expand(bool recursive) => Expanded = true;
        public void Collapse(bool recursive) => Expanded = false;
        protected virtual void OnCheckedChanged(CheckState prevState, CheckState newState) { }

        int ColumnIndex(object columnId) => columnId switch {
            int index => index,
            TreeListColumn column => TreeList == null ? -1 : TreeList.Columns.IndexOf(column),
            string fieldName => TreeList == null ? -1 : TreeList.Columns.FindIndex(c => c.FieldName == fieldName),
            _ => -1
        };
    }

    public class TreeListNodes : List<TreeListNode> {
        public TreeListNodes(TreeList treeList) { TreeList = treeList; }
        public TreeListNodes(TreeList treeList, TreeListNode parentNode) { TreeList = treeList; ParentNode = parentNode; }
        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; }
        public TreeListNode FirstNode => Count > 0 ? this[0] : null;
        public new void Add(TreeListNode node) { node.Owner = this; base.Add(node); }
        public new void Insert(int index, TreeListNode node) { node.Owner = this; base.Insert(index, node); }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations {
    public class TreeListNodesIterator {
        readonly TreeList treeList;

        public TreeListNodesIterator(TreeList treeList) { this.treeList = treeList; }
        public void DoOperation(Action<TreeListNode> operation) { foreach (var node in All().ToList()) operation(node); }

        internal IEnumerable<TreeListNode> All() => Walk(treeList.Nodes);

        static IEnumerable<TreeListNode> Walk(TreeListNodes nodes) {
            foreach (var node in nodes) {
                yield return node;
                if (node.HasChildren) foreach (var child in Walk(node.Nodes)) yield return child;
            }
        }
    }
}

// Namespaces the project imports and takes nothing from.
namespace DevExpress.XtraTreeList.Data { internal static class NamespaceMarker { } }
namespace DevExpress.XtraTreeList.Events { internal static class NamespaceMarker { } }
