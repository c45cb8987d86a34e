/*
 * Declares a tree control contract. Nodes are reached through Nodes, selection through
 * SelectedItem and SelectedNodes, and points through HitTest, which returns a node for x and y.
 * Images come from an image list, an image collection and an icon collection. Drag and drop is set
 * through OLEDragMode, OLEDropMode and Drag, and user actions come back through the events at the
 * end.
 */
using DraviVex;

using System;
using System.Windows.Forms;

namespace RalvoVex;

public interface ICntTree : IControl, IControlFont
{
  /// <summary>
  /// SelectedItem is a single node, while SelectedNodes is a collection of them.
  /// </summary>
  ICntTreeNode SelectedItem { get; set; }

  ICntTreeNodeCollection Nodes { get; }

  IVB6Collection<ICntTreeNode> SelectedNodes { get; }

  int TreeLevelWidth { get; set; }

  ESortedTree Sorted { get; set; }

  bool UseImageList { get; set; }

  string ToolTipText { get; set; }

  /// <summary>
  /// ImageList, Images and Icons are three separate sources, and UseImageList is a flag of its own.
  /// </summary>
  ICntImageList ImageList { get; set; }

  ICntTreeNode HitTest(int x, int y);

  ICntTreeNode DropHighlight { get; set; }

  ICntImageListImageCollection Images { get; }

  ICntTreeIconCollection Icons { get; }

  bool Checkboxes { get; set; }

  int IconSize { get; set; }

  void StartLabelEdit();

  TreeStyleConstants Style { get; set; }

  /// <summary>
  /// Each delegate here pairs with the event of matching name below. The new modifier hides any
  /// same-named member inherited from IControl or IControlFont.
  /// </summary>
  new delegate void BeforeLabelEditEventHandler(object sender, BeforeLabelEditEventArgs args);

  new delegate void AfterLabelEditEventHandler(object sender, AfterLabelEditEventArgs args);

  /// <summary>
  /// Collapse, Expanding, Expand and NodeCheck share NodeEventArgs but keep separate delegate
  /// types.
  /// </summary>
  new delegate void CollapseEventHandler(object sender, NodeEventArgs args);

  new delegate void ExpandingEventHandler(object sender, NodeEventArgs args);

  new delegate void ExpandEventHandler(object sender, NodeEventArgs args);

  new delegate void NodeCheckEventHandler(object sender, NodeEventArgs args);

  new delegate void CntTreeOLEStartDragEventHandler(object sender, OLEStartDragEventArgs args);

  new delegate void CntTreeOLEDragOverEventHandler(object sender, OLEDragOverEventArgs args);

  new delegate void CntTreeOLEDragDropEventHandler(object sender, OLEDragDropEventArgs args);

  new delegate void NodeClickEventHandler(object sender, CntTreeNodeClickEventArgs args);

  new delegate void CntTreeOLECompleteDragEventHandler(object sender, OLECompleteDragEventArgs args);

  new delegate void CntTreeDragDropEventHandler(object sender, DragDropEventArgs args);

  new event BeforeLabelEditEventHandler BeforeLabelEdit;

  new event AfterLabelEditEventHandler AfterLabelEdit;

  new event CollapseEventHandler Collapse;

  new event ExpandingEventHandler Expanding;

  new event ExpandEventHandler Expand;

  new event NodeCheckEventHandler NodeCheck;

  new event NodeClickEventHandler NodeClick;

  /// <summary>
  /// The OLE drag events and DragDrop each have their own argument type.
  /// </summary>
  new event CntTreeOLECompleteDragEventHandler OLECompleteDrag;

  new event CntTreeOLEStartDragEventHandler OLEStartDrag;

  new event CntTreeOLEDragOverEventHandler OLEDragOver;

  new event CntTreeOLEDragDropEventHandler OLEDragDrop;
  new event CntTreeDragDropEventHandler DragDrop;

  /// <summary>
  /// Drag takes a DragConstants action and is separate from the OLEDragMode and OLEDropMode
  /// settings.
  /// </summary>
  void Drag(DragConstants Action);

  ENodeSelectionStyle NodeSelectionStyle { get; set; }

  EOLEDragMode OLEDragMode { get; set; }

  EOLEDropMode OLEDropMode { get; set; }
}
