/*
 * Wraps a DevExpress TreeList as a single-column tree control with its own node types, selection,
 * image, label-edit and drag-and-drop API. The constructor builds the only column, sets view
 * options, and subscribes private handlers to base events; those handlers re-raise them as this
 * control's own events (Expand, Collapse, NodeCheck, NodeClick, label edit and the OLE drag
 * events). CreateNode and CreateNodes make every node a CntTreeNode, so the handlers can cast
 * TreeList nodes to ICntTreeNode. Some private fields carry state between handlers:
 * StartLabelEdit, OnTreeShowingEditor and OnTreeHiddenEditor share the saved colours and the
 * pre-edit text. OnTreeDragEnter sets oleDragEntered for OnTreeDragDrop, and OnTreeMouseMove
 * stores the hit info that StartNodeDrag reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DraviVex;
using TorvoDex;

using DevExpress.Skins;

using DevExpress.Utils;
using DevExpress.Utils.Svg;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;


namespace RalvoVex
{
	[Designer(typeof(Annotations.DCntTree))]
	public class CntTree : TreeList, ICntTree, IControl, IControlFont
	{
		/// <summary>
		/// Connection, Tracer and pObj are filled in the constructor from GalmeTix.Current's
		/// services and stay null when there is no current instance.
		/// </summary>
		protected IConexion Connection;

		protected ITracer Tracer;

		protected IObjetos pObj;

		/// <summary>
		/// Backing value of Checkboxes; it is stored even in design mode, where the view option is
		/// not changed.
		/// </summary>
		protected bool pCheckBoxes = false;
		
		/// <summary>
		/// Read and written only through the two internal accessors below; nothing else in this
		/// class consults it.
		/// </summary>
		private bool internalUpdate;

		/// <summary>
		/// Colección de nodos seleccionados
		/// </summary>
		private readonly IVB6Collection<ICntTreeNode> selectedNodes = new VB6Collection<ICntTreeNode>();

		/// <summary>
		/// Columna principal del árbol
		/// </summary>
		private readonly TreeListColumn mainColumn;

		/// <summary>
		/// Control de Ayuda
		/// </summary>
		private readonly ToolTipController toolTipController;

		/// <summary>
		/// Estilo de árbol
		/// </summary>
		private TreeStyleConstants treeStyle;

		/// <summary>
		/// Lista de imágenes interna
		/// </summary>
		internal CntImageList imageList;

		/// <summary>
		/// Lista de iconos del árbol
		/// </summary>
		internal CntTreeIconCollection iconCollection;

		/// <summary>
		/// Determina si se usa la lista de imágenes para las imágenes del árbol
		/// </summary>
		private bool useImageList = true;

		/// <summary>
		/// Guarda el color de fondo
		/// </summary>
		private Color savedBackColor;

		/// <summary>
		/// Guarda el color frontal
		/// </summary>
		private Color savedForeColor;

		/// <summary>
		/// Texto previo a la edición del nodo
		/// </summary>
		private string textBeforeEdit;

		/// <summary>
		/// Indica que ha entrado una operación de arrastre en el control
		/// </summary>
		private bool oleDragEntered;

		/// <summary>
		/// Guarda las coordenadas del inicio del drag
		/// </summary>
		private TreeListHitInfo dragHitInfo;

		/// <summary>
		/// Guarda la paleta de los estilos
		/// </summary>
		private readonly SvgPalette svgPalette = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default).SvgPalettes[ResourceStrings.ET()];

		/// <summary>
		/// Colección de iconos de árbol
		/// </summary>
		private readonly ICntTreeIconCollection icons;

		/// <summary>
		/// Modo en el que se debe iniciar una operación Drag
		/// </summary>
		private EOLEDragMode oleDragMode;

		internal bool GetInternalUpdate()
		{
			return internalUpdate;
		}

		internal void SetInternalUpdate(bool value)
		{
			internalUpdate = value;
		}

		/// <summary>
		/// Setup order matters: the column must exist before the properties that use it (Sorted,
		/// ToolTipText), and the icon collection is created before Style. Style's picture branch
		/// makes the internal image list.
		/// </summary>
		public CntTree()
		{
			GalmeTix current = GalmeTix.Current;
			if (current != null)
			{
				Connection = current.GetService<IConexion>();
				Tracer = current.GetService<ITracer>();
				pObj = current.GetService<IObjetos>();
			}
			base.Name = ResourceStrings.aBC();
			TreeLevelWidth = 12;
			base.OptionsSelection.MultiSelectMode = TreeListMultiSelectMode.RowSelect;
			// The single column holding node text; label editing, sorting, tooltips and column
			// sizing all go through it.
			mainColumn = new TreeListColumn();
			((System.ComponentModel.ISupportInitialize)this).BeginInit();
			base.Columns.AddRange(new TreeListColumn[1] { mainColumn });
			((System.ComponentModel.ISupportInitialize)this).EndInit();
			base.OptionsSelection.EnableAppearanceFocusedCell = false;
			base.OptionsSelection.EnableAppearanceFocusedRow = true;
			base.OptionsSelection.EnableAppearanceHotTrackedRow = DefaultBoolean.True;
			base.OptionsBehavior.Editable = false;
			base.OptionsBehavior.AllowExpandOnDblClick = true;
			base.OptionsBehavior.AllowExpandAnimation = DefaultBoolean.True;
			// Caption, field name and name share one resource string; GetDisplayText and SetValue
			// in the label-edit handlers address node text through this column.
			mainColumn.Caption = ResourceStrings.aBc();
			mainColumn.FieldName = ResourceStrings.aBc();
			mainColumn.Name = ResourceStrings.aBc();
			mainColumn.Visible = true;
			mainColumn.VisibleIndex = 0;
			// Starts at the control width; OnTreeSizeChanged and the expand and collapse handlers
			// later widen it to ClientWidth when it falls short.
			mainColumn.Width = base.Width;
			ViewStyle = TreeListViewStyle.TreeList;
			// Single selection maps to OptionsSelection.MultiSelect = false in the
			// NodeSelectionStyle setter.
			NodeSelectionStyle = ENodeSelectionStyle.ssatNodeSelectSingle;
			Sorted = ESortedTree.ssatSortNone;
			// The controller asks OnToolTipGetActiveObjectInfo for its content, which always
			// returns ToolTipText for the whole control.
			toolTipController = new ToolTipController();
			toolTipController.GetActiveObjectInfo += OnToolTipGetActiveObjectInfo;
			base.ToolTipController = toolTipController;
			// Outside design mode this resets CheckBoxStyle to Default.
			Checkboxes = false;
			base.OptionsBehavior.AllowRecursiveNodeChecking = false;
			base.OptionsView.TreeLineStyle = LineStyle.DashDot;
			base.OptionsView.AutoWidth = false;
			base.ImageIndexFieldName = ResourceStrings.aBD();
			base.OptionsMenu.ShowExpandCollapseItems = false;
			// Each subscription below routes a TreeList event into a handler that raises this
			// control's matching event.
			base.NodeCellStyle += OnTreeNodeCellStyle;
			base.ShowingEditor += OnTreeShowingEditor;
			base.HiddenEditor += OnTreeHiddenEditor;
			base.MouseClick += OnTreeMouseClick;
			base.BeforeExpand += OnTreeBeforeExpand;
			base.AfterExpand += OnTreeAfterExpand;
			base.AfterCollapse += OnTreeAfterCollapse;
			base.NodeChanged += OnTreeNodeChanged;
			base.SizeChanged += OnTreeSizeChanged;
			iconCollection = new CntTreeIconCollection(this);
			icons = iconCollection;
			// Trace: tvwPlusPictureText sets UseImageList = true. Its setter reads ImageList,
			// whose getter creates a CntImageList and assigns it through the ImageList setter,
			// binding its images as ColumnsImageList and StateImageList.
			Style = TreeStyleConstants.tvwPlusPictureText;
			// This is the colour StartLabelEdit saves and OnTreeHiddenEditor restores after
			// editing.
			base.Appearance.FocusedRow.BackColor = Color.LightBlue;
			// Built-in node dragging is off; drags start through StartNodeDrag, which calls
			// DoDragDrop itself.
			base.OptionsDragAndDrop.DragNodesMode = DragNodesMode.None;
			base.OptionsDragAndDrop.AcceptOuterNodes = true;
			// In manual mode OnTreeMouseMove never starts a drag, so only Drag(vbBeginDrag) does.
			OLEDragMode = EOLEDragMode.OLEDragManual;
			// OLEDropNone sets AllowDrop to false through the OLEDropMode setter.
			OLEDropMode = EOLEDropMode.OLEDropNone;
			base.DragOver += OnTreeDragOver;
			base.DragEnter += OnTreeDragEnter;
			base.DragDrop += OnTreeDragDrop;
			base.MouseMove += OnTreeMouseMove;
		}

		/// <summary>
		/// Tab moves focus out of the tree only at the edge: forward when the focused column is the
		/// last visible one and the focused node is the last visible node, backward at the first of
		/// each. Example: with 3 visible nodes and one column, Tab on node index 2 calls
		/// SelectNextControl. On index 1 it goes to TreeList.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Masking with Keys.KeyCode strips the modifiers, so Shift+Tab also counts as Tab and
			// isShift picks the direction.
			bool isTab = (keyData & Keys.KeyCode) == Keys.Tab;
			bool isShift = (keyData & Keys.Shift) == Keys.Shift;
			if (isTab)
			{
				// While a label editor is open, Tab belongs to the editor and TreeList.
				if (base.ActiveEditor != null)
				{
					return base.ProcessDialogKey(keyData);
				}
				bool forward = !isShift;
				if (base.Columns != null && base.Columns.Count > 0)
				{
					// Ordering by VisibleIndex makes list positions follow on-screen column order.
					List<TreeListColumn> list = base.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
					if (list.Count > 1 && base.FocusedColumn != null)
					{
						// If the focused column is not in the visible list, FindIndex returns -1.
						// That matches neither end, so TreeList keeps the key.
						int columnIndex = list.FindIndex(IsFocusedColumn);
						if (!(forward ? columnIndex == list.Count - 1 : columnIndex == 0))
						{
							return base.ProcessDialogKey(keyData);
						}
					}
				}
				// With no focused node or no visible nodes the node check is skipped and focus
				// leaves the tree.
				if (base.FocusedNode != null && base.VisibleNodesCount > 0)
				{
					int visibleIndexByNode = base.GetVisibleIndexByNode(base.FocusedNode);
					if (!(forward ? visibleIndexByNode == base.VisibleNodesCount - 1 : visibleIndexByNode == 0))
					{
						return base.ProcessDialogKey(keyData);
					}
				}
				System.Windows.Forms.Form form = base.FindForm();
				if (form != null)
				{
					// Moves to the next or previous tab-stop control, searching nested containers
					// and wrapping around; returning true marks the key handled.
					form.SelectNextControl(this, forward, true, true, true);
					return true;
				}
			}
			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// Redimensiona las columnas en caso de ser necesario
		/// </summary>
		/// <param name="sender">El control que lanza el evento</param>
		/// <param name="e">Los argumentos del evento</param>
		private void OnTreeSizeChanged(object sender, EventArgs e)
		{
			// BestFitColumns can shrink the column below the visible area; it is then stretched to
			// ClientWidth. Example: ClientWidth 300 and a best fit of 180 give 300; a best fit of
			// 420 stays 420 and scrolls, since AutoWidth is off.
			base.BestFitColumns();
			if (mainColumn.Width < base.ClientWidth)
			{
				mainColumn.Width = base.ClientWidth;
			}
		}

		private void OnTreeNodeChanged(object sender, NodeChangedEventArgs e)
		{
			// Only checked-state changes raise NodeCheck; other change types are ignored.
			if (e.ChangeType == NodeChangeTypeEnum.CheckedState)
			{
				NodeEventArgs nodeEventArgs = new NodeEventArgs((ICntTreeNode)(object)e.Node);
				NodeCheck?.Invoke(this, nodeEventArgs);
			}
		}

		private void OnTreeMouseMove(object sender, MouseEventArgs e)
		{
			// Hit info is refreshed on every move, even in manual mode, so a later
			// Drag(vbBeginDrag) drags the node last under the mouse.
			dragHitInfo = ((TreeList)this).CalcHitInfo(e.Location);
			if (OLEDragMode == EOLEDragMode.OLEDragManual)
			{
				return;
			}
			// In automatic mode a move with the left button held over a node cell starts the drag.
			if (e.Button == MouseButtons.Left && dragHitInfo.HitInfoType == HitInfoType.Cell)
			{
				StartNodeDrag();
			}
		}

		public event ICntTree.CntTreeDragDropEventHandler DragDrop;

		private void OnTreeDragOver(object sender, DragEventArgs e)
		{
			// Every drag-over allows scroll, copy and move, whatever effect OnTreeDragEnter chose.
			e.Effect = DragDropEffects.Scroll | DragDropEffects.Copy | DragDropEffects.Move;
			// The cursor is converted to client coordinates. When drops are allowed, focus follows
			// it across row cells, and DropHighlight reports that focused node.
			TreeListHitInfo treeListHitInfo = base.CalcHitInfo(new Point(this.PointToClient(System.Windows.Forms.Cursor.Position).X, this.PointToClient(System.Windows.Forms.Cursor.Position).Y));
			if (treeListHitInfo.InRowCell && this.AllowDrop)
			{
				base.FocusedNode = treeListHitInfo.Node;
			}
		}

		/// <summary>
		/// Determina el ancho de la indentación entre nodos
		/// </summary>
		[Category("Ahora")]
		[DefaultValue(12)]
		[Description("Determina el ancho de la indentación entre nodos")]
		public int TreeLevelWidth
		{
			// Passes straight through to TreeList's own TreeLevelWidth; this declaration adds the
			// designer attributes.
			get
			{
				return base.TreeLevelWidth;
			}
			set
			{
				base.TreeLevelWidth = value;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
		}

		/// <summary>
		/// After TreeList handles the press, a press of any button on a node passes that node to
		/// SelectNode; a press on empty space leaves the selection unchanged.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			TreeListHitInfo treeListHitInfo = base.CalcHitInfo(e.Location);
			if (treeListHitInfo != null)
			{
				if (treeListHitInfo.Node != null)
				{
					base.SelectNode(treeListHitInfo.Node);
				}
			}
		}

		public event ICntTree.BeforeLabelEditEventHandler BeforeLabelEdit;

		/// <summary>
		/// BeforeLabelEdit starts with Cancel false; a subscriber that sets Cancel stops the editor
		/// from opening. Otherwise the current text is kept so OnTreeHiddenEditor can put it back.
		/// </summary>
		private void OnTreeShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			BeforeLabelEditEventArgs beforeLabelEditEventArgs = new BeforeLabelEditEventArgs(false);
			BeforeLabelEdit?.Invoke(this, beforeLabelEditEventArgs);
			e.Cancel = beforeLabelEditEventArgs.Cancel;
			if (!e.Cancel)
			{
				textBeforeEdit = base.FocusedNode.GetDisplayText(mainColumn);
			}
		}

		public event ICntTree.AfterLabelEditEventHandler AfterLabelEdit;

		/// <summary>
		/// Undoes StartLabelEdit before raising AfterLabelEdit, since only StartLabelEdit sets
		/// Editable true. If a subscriber cancels, the node gets its old text back: "Old" edited to
		/// "New" then cancelled shows "Old".
		/// </summary>
		private void OnTreeHiddenEditor(object sender, EventArgs e)
		{
			base.OptionsBehavior.Editable = false;
			base.Appearance.FocusedRow.BackColor = savedBackColor;
			base.Appearance.FocusedRow.ForeColor = savedForeColor;
			AfterLabelEditEventArgs afterLabelEditEventArgs = new AfterLabelEditEventArgs(false, base.FocusedNode.GetDisplayText(mainColumn));
			AfterLabelEdit?.Invoke(this, afterLabelEditEventArgs);
			if (afterLabelEditEventArgs.Cancel)
			{
				base.FocusedNode.SetValue(mainColumn, textBeforeEdit);
			}
		}

		public event ICntTree.ExpandEventHandler Expand;

		/// <summary>
		/// Nodes with an ExpandedImage switch to it. The column is refitted as in
		/// OnTreeSizeChanged, then Expand is raised.
		/// </summary>
		private void OnTreeAfterExpand(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
		{
			ICntTreeNode cntTreeNode = (ICntTreeNode)(object)e.Node;
			if (cntTreeNode.ExpandedImage is not null)
			{
				(cntTreeNode as CntTreeNode).ApplyImageIndex(true);
			}
			base.BestFitColumns();
			if (mainColumn.Width < base.ClientWidth)
			{
				mainColumn.Width = base.ClientWidth;
			}
			NodeEventArgs nodeEventArgs = new NodeEventArgs((ICntTreeNode)(object)e.Node);
			Expand?.Invoke(this, nodeEventArgs);
		}

		public event ICntTree.ExpandingEventHandler Expanding;

		/// <summary>
		/// Expanding is raised only for nodes that can expand; its arguments are not read back, so
		/// subscribers cannot stop the expansion.
		/// </summary>
		private void OnTreeBeforeExpand(object sender, BeforeExpandEventArgs e)
		{
			if (!e.CanExpand)
			{
				return;
			}
			NodeEventArgs nodeEventArgs = new NodeEventArgs((ICntTreeNode)(object)e.Node);
			Expanding?.Invoke(this, nodeEventArgs);
		}

		public event ICntTree.CollapseEventHandler Collapse;

		/// <summary>
		/// Mirrors OnTreeAfterExpand, passing false so a node with an ExpandedImage returns to its
		/// normal image before Collapse is raised.
		/// </summary>
		private void OnTreeAfterCollapse(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
		{
			ICntTreeNode cntTreeNode = (ICntTreeNode)(object)e.Node;
			if (cntTreeNode.ExpandedImage is not null)
			{
				(cntTreeNode as CntTreeNode).ApplyImageIndex(false);
			}
			base.BestFitColumns();
			if (mainColumn.Width < base.ClientWidth)
			{
				mainColumn.Width = base.ClientWidth;
			}
			NodeEventArgs nodeEventArgs = new NodeEventArgs((ICntTreeNode)(object)e.Node);
			Collapse?.Invoke(this, nodeEventArgs);
		}

		public event ICntTree.NodeCheckEventHandler NodeCheck;

		public event ICntTree.NodeClickEventHandler NodeClick;

		public event ICntTree.CntTreeOLEStartDragEventHandler OLEStartDrag;

		public event ICntTree.CntTreeOLEDragOverEventHandler OLEDragOver;

		public event ICntTree.CntTreeOLEDragDropEventHandler OLEDragDrop;

		public event ICntTree.CntTreeOLECompleteDragEventHandler OLECompleteDrag;

		/// <summary>
		/// A left click on a node cell selects the node and raises NodeClick with the button. A
		/// right click does the same only when the tree sits directly inside a TreeObjetos, and
		/// clicks outside a cell raise nothing.
		/// </summary>
		private void OnTreeMouseClick(object sender, MouseEventArgs e)
		{
			TreeListHitInfo treeListHitInfo = (sender as TreeList).CalcHitInfo(e.Location);
			bool flag = false;
			if ((sender as CntTree).Parent is TreeObjetos)
			{
				flag = true;
			}
			if (e.Button == MouseButtons.Left || (e.Button == MouseButtons.Right & flag))
			{
				if (treeListHitInfo.HitInfoType == HitInfoType.Cell)
				{
					treeListHitInfo.Node.Selected = true;
					CntTreeNodeClickEventArgs cntTreeNodeClickEventArgs = new CntTreeNodeClickEventArgs((ICntTreeNode)(object)treeListHitInfo.Node);
					cntTreeNodeClickEventArgs.Button = e.Button;
					NodeClick?.Invoke(this, cntTreeNodeClickEventArgs);
				}
			}
		}

		/// <summary>
		/// Raises NodeClick as a left click for SelectedItem, which is null when nothing is
		/// selected.
		/// </summary>
		internal void RaiseNodeClickOnSelected()
		{
			CntTreeNodeClickEventArgs cntTreeNodeClickEventArgs = new CntTreeNodeClickEventArgs(SelectedItem);
			cntTreeNodeClickEventArgs.Button = MouseButtons.Left;
			NodeClick?.Invoke(this, cntTreeNodeClickEventArgs);
		}

		/// <summary>
		/// Runs for each cell drawn, so colours and font set on a CntTreeNode override the row
		/// appearance for that node only.
		/// </summary>
		private void OnTreeNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
		{
			ICntTreeNode cntTreeNode = (ICntTreeNode)(object)e.Node;
			e.Appearance.ForeColor = cntTreeNode.ForeColor;
			e.Appearance.BackColor = cntTreeNode.BackColor;
			e.Appearance.Font = cntTreeNode.Font;
		}

		/// <summary>
		/// The tooltip is the same for every point of the control; ToolTipText stores it on the
		/// main column.
		/// </summary>
		private void OnToolTipGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			if (e.SelectedControl == this)
			{
				ToolTipControlInfo toolTipControlInfo = new ToolTipControlInfo();
				toolTipControlInfo.Text = ToolTipText;
				toolTipControlInfo.Object = this;
				e.Info = toolTipControlInfo;
			}
		}

		/// <summary>
		/// Wraps the incoming data in a DataDragDrop adapter, converts the proposed effect to an
		/// OLE constant, and raises OLEDragOver with the cursor in client coordinates and the
		/// button reported as Left. The effect the subscriber leaves is mapped back to WinForms.
		/// </summary>
		private void OnTreeDragEnter(object sender, DragEventArgs e)
		{
			Transferencia.DataDragDrop adapter = new Transferencia.DataDragDrop(e.Data, this, null, true);
			OLEDropEffectConstants oLEDropEffectConstants = adapter.ToOLEDropEffect(e.Effect);
			int key = (int)System.Windows.Forms.Control.ModifierKeys;
			MouseButtons button = MouseButtons.Left;
			int state = 2;
			Point point = this.PointToClient(System.Windows.Forms.Cursor.Position);
			int x = point.X;
			point = this.PointToClient(System.Windows.Forms.Cursor.Position);
			int y = point.Y;
			OLEDragOverEventArgs oLEDragOverEventArgs = new OLEDragOverEventArgs(adapter, ref oLEDropEffectConstants, key, button, (decimal)x, (decimal)y, state);
			OLEDragOver?.Invoke(sender, oLEDragOverEventArgs);
			// Only scroll, copy and move map to an effect; any other value becomes None.
			switch (oLEDragOverEventArgs.Effect)
			{
			case OLEDropEffectConstants.vbDropEffectScroll:
				e.Effect = DragDropEffects.Scroll;
				break;
			case OLEDropEffectConstants.vbDropEffectNone:
				e.Effect = DragDropEffects.None;
				break;
			case OLEDropEffectConstants.vbDropEffectCopy:
				e.Effect = DragDropEffects.Copy;
				break;
			case OLEDropEffectConstants.vbDropEffectMove:
				e.Effect = DragDropEffects.Move;
				break;
			default:
				e.Effect = DragDropEffects.None;
				break;
			}
			// Marks that this drag passed through DragEnter so OnTreeDragDrop will raise
			// OLEDragDrop.
			oleDragEntered = true;
		}

		/// <summary>
		/// Has two paths. When the form's focusRestoreControl is this tree and DragDrop has
		/// subscribers, DragDrop is raised with the tree as source and nothing else happens.
		/// Otherwise OLEDragDrop is raised only for drags that went through OnTreeDragEnter, and
		/// the flag is cleared.
		/// </summary>
		private void OnTreeDragDrop(object sender, DragEventArgs e)
		{
			Control focusRestoreControl = (FindForm() as Form)?.focusRestoreControl;
			int x = this.PointToClient(System.Windows.Forms.Cursor.Position).X;
			int y = this.PointToClient(System.Windows.Forms.Cursor.Position).Y;
			// StartNodeDrag stores this tree as focusRestoreControl, so this path covers a drag
			// that started on this same tree.
			if (DragDrop != null && focusRestoreControl != null && focusRestoreControl == sender as Control)
			{
				DragDropEventArgs dragDropEventArgs = new DragDropEventArgs((IControl)(object)focusRestoreControl, (decimal)x, (decimal)y);
				DragDrop?.Invoke(sender, dragDropEventArgs);
				return;
			}
			if (!oleDragEntered)
			{
				return;
			}
			Transferencia.DataDragDrop adapter = new Transferencia.DataDragDrop(e.Data, this, null, true);
			OLEDropEffectConstants oLEDropEffectConstants = adapter.ToOLEDropEffect(e.Effect);
			int key = (int)System.Windows.Forms.Control.ModifierKeys;
			MouseButtons button = MouseButtons.Left;
			OLEDragDropEventArgs oLEDragDropEventArgs = new OLEDragDropEventArgs(adapter, oLEDropEffectConstants, button, key, (decimal)x, (decimal)y);
			OLEDragDrop?.Invoke(sender, oLEDragDropEventArgs);
			oleDragEntered = false;
		}

		/// <summary>
		/// Columna del árbol
		/// </summary>
		[Browsable(false)]
		internal TreeListColumn MainColumn
		{
			get
			{
				return mainColumn;
			}
		}

		/// <summary>
		/// The root collection is a CntTreeNodeCollection, which is what the Nodes property casts
		/// base.Nodes to.
		/// </summary>
		protected override TreeListNodes CreateNodes()
		{
			return new CntTreeNodeCollection(this);
		}

		/// <summary>
		/// Every node is a CntTreeNode and the tag is not used; this is what makes the ICntTreeNode
		/// casts in the event handlers valid.
		/// </summary>
		protected override TreeListNode CreateNode(int nodeID, TreeListNodes owner, object tag)
		{
			return new CntTreeNode(nodeID, owner);
		}

		/// <summary>
		/// Fuente del elemento
		/// </summary>
		public override Font Font
		{
			// The control font is the row appearance font, so FontName, FontSize and the style
			// flags all read and replace this one font.
			get
			{
				return base.Appearance.Row.Font;
			}
			set
			{
				base.Appearance.Row.Font = value;
			}
		}

		/// <summary>
		/// Determina si el texto se muestra en negrita
		/// </summary>
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool FontBold
		{
			get
			{
				return base.Appearance.Row.Font.Bold;
			}
			// Each style setter builds a replacement font from the current Font with
			// ExtensionFont.CambiaEstilo and assigns it to the row appearance.
			set
			{
				base.Appearance.Row.Font = ExtensionFont.CambiaEstilo(this.Font, FontStyle.Bold, value);
			}
		}

		/// <summary>
		/// Determina si el texto se muestra en cursiva
		/// </summary>
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool FontItalic
		{
			get
			{
				return base.Appearance.Row.Font.Italic;
			}
			set
			{
				base.Appearance.Row.Font = ExtensionFont.CambiaEstilo(this.Font, FontStyle.Italic, value);
			}
		}

		/// <summary>
		/// Determina si el texto se muestra subrayado
		/// </summary>
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool FontUnderline
		{
			get
			{
				return base.Appearance.Row.Font.Underline;
			}
			set
			{
				base.Appearance.Row.Font = ExtensionFont.CambiaEstilo(this.Font, FontStyle.Underline, value);
			}
		}

		/// <summary>
		/// Determina si el texto se muestra tachado
		/// </summary>
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool FontStrikethru
		{
			get
			{
				return base.Appearance.Row.Font.Strikeout;
			}
			set
			{
				base.Appearance.Row.Font = ExtensionFont.CambiaEstilo(this.Font, FontStyle.Strikeout, value);
			}
		}

		/// <summary>
		/// Nombre de la fuente
		/// </summary>
		[DefaultValue("Tahoma")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string FontName
		{
			get
			{
				return base.Appearance.Row.Font.Name;
			}
			// Only the name is passed to CambiaFuente, with 0f for the size; FontSize below does
			// the reverse, passing null for the name.
			set
			{
				base.Appearance.Row.Font = ExtensionFont.CambiaFuente(this.Font, value, 0f);
			}
		}

		/// <summary>
		/// Tamaño de la fuente
		/// </summary>
		[DefaultValue(8.25)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public decimal FontSize
		{
			get
			{
				return (decimal)this.Font.Size;
			}
			set
			{
				base.Appearance.Row.Font = ExtensionFont.CambiaFuente(this.Font, null, (float)value);
			}
		}

		/// <summary>
		/// Nodo seleccionado del árbol
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ICntTreeNode SelectedItem
		{
			// Rebuilds SelectedNodes and returns its first entry, or null when nothing is
			// selected. The setter moves the focused node rather than editing the selection.
			get
			{
				if (SelectedNodes.Count == 0)
				{
					return null;
				}
				return (CntTreeNode)(object)SelectedNodes.First();
			}
			set
			{
				base.FocusedNode = (TreeListNode)(object)value;
			}
		}

		/// <summary>
		/// Colección de nodos del árbol
		/// </summary>
		[Category("Ahora")]
		[Description("Colección de nodos del control")]
		public ICntTreeNodeCollection Nodes
		{
			// Valid because CreateNodes returns a CntTreeNodeCollection.
			get
			{
				return (CntTreeNodeCollection)(object)base.Nodes;
			}
		}

		/// <summary>
		/// Estilo de visualizacion del arbol
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TreeListViewStyle ViewStyle
		{
			get
			{
				return base.ViewStyle;
			}
			set
			{
				base.ViewStyle = value;
			}
		}

		/// <summary>
		/// Estilo de selección de los nodos
		/// </summary>
		[DefaultValue(ENodeSelectionStyle.ssatNodeSelectSingle)]
		[Category("Ahora")]
		[Description("Colección de nodos del control")]
		public ENodeSelectionStyle NodeSelectionStyle
		{
			// There is no stored field; the style is read from and written to
			// OptionsSelection.MultiSelect, and any value other than single selection turns
			// multi-select on.
			get
			{
				if (!base.OptionsSelection.MultiSelect)
				{
					return ENodeSelectionStyle.ssatNodeSelectSingle;
				}
				return ENodeSelectionStyle.ssatNodeSelectMulti;
			}
			set
			{
				if (value == ENodeSelectionStyle.ssatNodeSelectSingle)
				{
					base.OptionsSelection.MultiSelect = false;
					return;
				}
				base.OptionsSelection.MultiSelect = true;
			}
		}

		/// <summary>
		/// Colección de nodos seleccionados
		/// </summary>
		[Browsable(false)]
		public IVB6Collection<ICntTreeNode> SelectedNodes
		{
			// The same collection instance is cleared and refilled from base.Selection on every
			// read, so a reference kept from an earlier read changes contents on the next one.
			get
			{
				selectedNodes.Clear();
				foreach (TreeListNode node in base.Selection)
				{
					selectedNodes.Add((ICntTreeNode)(CntTreeNode)(object)node);
				}
				return selectedNodes;
			}
		}

		/// <summary>
		/// Determina si el arbol se ordena
		/// </summary>
		[DefaultValue(ESortedTree.ssatSortNone)]
		[Category("Ahora")]
		[Description("Orden del árbol")]
		public ESortedTree Sorted
		{
			// The enum value is cast straight to SortOrder, so ESortedTree's numeric values must
			// line up with SortOrder's.
			get
			{
				return (ESortedTree)mainColumn.SortOrder;
			}
			set
			{
				// BeginSort and EndSort bracket the change so the nodes are re-sorted once when
				// EndSort is called.
				BeginSort();
				mainColumn.SortOrder = (System.Windows.Forms.SortOrder)value;
				EndSort();
			}
		}

		/// <summary>
		/// Determina si el árbol utiliza un control de tipo ImageList subyacente
		/// </summary>
		[DefaultValue(true)]
		[Category("Ahora")]
		[Description("Determina si se usará un control e tipo ImageList para las imágenes del árbol")]
		public bool UseImageList
		{
			get
			{
				return useImageList;
			}
			// False detaches both image lists; true binds the current ImageList, preferring its
			// SVG collection when it holds SVG images. Reading ImageList creates an internal list
			// when none is assigned.
			set
			{
				useImageList = value;
				if (!value)
				{
					base.ColumnsImageList = null;
					base.StateImageList = null;
					return;
				}
				if ((object)ImageList != null)
				{
					CntImageList cntImageList = (CntImageList)(object)ImageList;
					object images;
					if (cntImageList.HasSvgImages())
					{
						images = cntImageList.GetSvgImageCollection();
					}
					else
					{
						images = cntImageList.GetImageCollection();
					}
					base.ColumnsImageList = images;
					base.StateImageList = images;
				}
			}
		}

		/// <summary>
		/// Lista de imágenes asociada al arbol
		/// </summary>
		[DefaultValue(null)]
		[Category("Ahora")]
		[Description("Control ImageList asignado")]
		public ICntImageList ImageList
		{
			// The getter creates a CntImageList on first use and assigns it through the setter so
			// its images get bound. The setter treats the value as a CntImageList and binds it
			// only while UseImageList is true.
			get
			{
				if (imageList == null)
				{
					imageList = new CntImageList();
					ImageList = imageList;
				}
				return imageList;
			}
			set
			{
				object obj;
				if ((value as CntImageList).HasSvgImages())
				{
					obj = (value as CntImageList).GetSvgImageCollection();
				}
				else
				{
					obj = (value as CntImageList).GetImageCollection();
				}
				if (UseImageList)
				{
					base.ColumnsImageList = obj;
					base.StateImageList = obj;
				}
				imageList = (CntImageList)(object)value;
			}
		}

		/// <summary>
		/// Texto mostrado al pasar por encima del árbol
		/// </summary>
		[DefaultValue("")]
		[Category("Ahora")]
		[Description("Texto de ayuda del control")]
		public string ToolTipText
		{
			get
			{
				// Kept on the main column's ToolTip; OnToolTipGetActiveObjectInfo shows it for the
				// whole control.
				return mainColumn.ToolTip;
			}
			set
			{
				mainColumn.ToolTip = value;
			}
		}

		/// <summary>
		/// Colección de imágenes del control ImageList asociado
		/// </summary>
		[Browsable(false)]
		public ICntImageListImageCollection Images
		{
			// Falls back to a new, empty collection, so callers never get null from this property.
			get
			{
				if ((object)ImageList != null)
				{
					return ImageList.ListImages;
				}
				return new CntImageListImageCollection();
			}
		}

		/// <summary>
		/// Colección de iconos del control CntTree
		/// </summary>
		[Browsable(false)]
		public ICntTreeIconCollection Icons
		{
			get
			{
				return icons;
			}
		}

		/// <summary>
		/// Mostrar o ocultar los checks de los nodos
		/// </summary>
		[DefaultValue(false)]
		[Category("Ahora")]
		[Description("Determina si se mostrarán checks en los nodos del árbol")]
		public bool Checkboxes
		{
			get
			{
				return pCheckBoxes;
			}
			// In design mode only the field changes; at run time Check style shows boxes and
			// Default style hides them.
			set
			{
				pCheckBoxes = value;
				if (base.DesignMode)
				{
					return;
				}
				if (value)
				{
					base.OptionsView.CheckBoxStyle = DefaultNodeCheckBoxStyle.Check;
					return;
				}
				base.OptionsView.CheckBoxStyle = DefaultNodeCheckBoxStyle.Default;
			}
		}

		/// <summary>
		/// Tamaño de los iconos
		/// </summary>
		[DefaultValue(16)]
		[Category("Ahora")]
		[Description("Determina el tamaño de los iconos")]
		public int IconSize
		{
			// The getter reports only the image height; the setter makes icons square, so IconSize
			// = 24 gives 24 by 24 images.
			get
			{
				if ((object)ImageList != null)
				{
					return ImageList.ImageHeight;
				}
				return 0;
			}
			set
			{
				if ((object)ImageList != null)
				{
					ImageList.ImageHeight = value;
					ImageList.ImageWidth = value;
				}
			}
		}

		/// <summary>
		/// Estilo del árbol
		/// </summary>
		[DefaultValue(TreeStyleConstants.tvwPlusPictureText)]
		[Category("Ahora")]
		[Description("Estilo del árbol")]
		public TreeStyleConstants Style
		{
			get
			{
				return treeStyle;
			}
			// Each style sets three things: picture styles set UseImageList true and text-only
			// styles false, line styles turn on tree lines, and Plus styles show expand buttons. A
			// value outside the eight cases is stored without changing the view.
			set
			{
				treeStyle = value;
				switch (value)
				{
				case TreeStyleConstants.tvwTreelinesText:
					UseImageList = false;
					base.OptionsView.ShowTreeLines = DefaultBoolean.True;
					base.OptionsView.ShowButtons = false;
					break;
				case TreeStyleConstants.tvwTextOnly:
					UseImageList = false;
					base.OptionsView.ShowTreeLines = DefaultBoolean.False;
					base.OptionsView.ShowButtons = false;
					break;
				case TreeStyleConstants.tvwPictureText:
					UseImageList = true;
					base.OptionsView.ShowTreeLines = DefaultBoolean.False;
					base.OptionsView.ShowButtons = false;
					break;
				case TreeStyleConstants.tvwPlusPictureText:
					UseImageList = true;
					base.OptionsView.ShowTreeLines = DefaultBoolean.False;
					base.OptionsView.ShowButtons = true;
					break;
				case TreeStyleConstants.tvwPlusMinusText:
					UseImageList = false;
					base.OptionsView.ShowTreeLines = DefaultBoolean.False;
					base.OptionsView.ShowButtons = true;
					break;
				case TreeStyleConstants.tvwTreelinesPlusMinusText:
					UseImageList = false;
					base.OptionsView.ShowTreeLines = DefaultBoolean.True;
					base.OptionsView.ShowButtons = true;
					break;
				case TreeStyleConstants.tvwTreelinesPlusMinusPictureText:
					UseImageList = true;
					base.OptionsView.ShowTreeLines = DefaultBoolean.True;
					base.OptionsView.ShowButtons = true;
					break;
				case TreeStyleConstants.tvwTreelinesPictureText:
					UseImageList = true;
					base.OptionsView.ShowTreeLines = DefaultBoolean.True;
					base.OptionsView.ShowButtons = false;
					break;
				}
			}
		}

		/// <summary>
		/// Información adicional del control
		/// </summary>
		[DefaultValue(null)]
		[Category("Ahora")]
		[Description("Información adicional del control")]
		public string Tag
		{
			// The getter casts base.Tag to string, so Tag must hold a string or null.
			get
			{
				return (string)base.Tag;
			}
			set
			{
				base.Tag = value;
			}
		}

		/// <summary>
		/// Inicio de la operación de Drag & Drop del nodo seleccionado
		/// </summary>
		private void StartNodeDrag()
		{
			// The node under the last mouse position is wrapped in a DataObject and OLEStartDrag
			// is raised. If the tree is not inside a Form, no drag follows. Otherwise the tree is
			// recorded as focusRestoreControl for OnTreeDragDrop, and a copy-only DoDragDrop runs.
			Transferencia.DataDragDrop adapter = new Transferencia.DataDragDrop(new System.Windows.Forms.DataObject(dragHitInfo.Node), this, null, true);
			OLEStartDragEventArgs oLEStartDragEventArgs = new OLEStartDragEventArgs(adapter, 1);
			OLEStartDrag?.Invoke(this, oLEStartDragEventArgs);
			if (!(FindForm() is Form))
			{
				return;
			}
			(FindForm() as Form).focusRestoreControl = this;
			// DoDragDrop returns when the drop ends; its result is converted back to an OLE
			// constant for OLECompleteDrag.
			DragDropEffects effects = DoDragDrop(dragHitInfo.Node, DragDropEffects.Copy);
			OLECompleteDragEventArgs oLECompleteDragEventArgs = new OLECompleteDragEventArgs(adapter.ToOLEDropEffect(effects));
			OLECompleteDrag?.Invoke(this, oLECompleteDragEventArgs);
		}

		/// <summary>
		/// Devuelve el nodo que se encuentra en esas coordenadas
		/// </summary>
		/// <param name="x">Coordenada X</param>
		/// <param name="y">Coordenada Y</param>
		/// <returns>Nodo en esas coordenadas del árbol</returns>
		public ICntTreeNode HitTest(int x, int y)
		{
			// x and y are client coordinates of the tree; the result is null unless the point
			// falls in a row cell.
			Point point = new Point(x, y);
			TreeListHitInfo treeListHitInfo = base.CalcHitInfo(point);
			if (treeListHitInfo.InRowCell)
			{
				return (ICntTreeNode)(object)treeListHitInfo.Node;
			}
			return null;
		}

		/// <summary>
		/// Muestra la casilla de texto para la edición del nodo
		/// </summary>
		public void StartLabelEdit()
		{
			// Enables editing, saves the focused-row colours that OnTreeHiddenEditor restores, and
			// clears the background. The text colour comes from the skin palette read once when
			// the control was built, or black without one. ShowEditor then goes through
			// OnTreeShowingEditor, where BeforeLabelEdit may cancel.
			base.OptionsBehavior.Editable = true;
			savedBackColor = base.Appearance.FocusedRow.BackColor;
			savedForeColor = base.Appearance.FocusedRow.ForeColor;
			base.Appearance.FocusedRow.BackColor = Color.Transparent;
			if (svgPalette != null)
			{
				base.Appearance.FocusedRow.ForeColor = svgPalette.GetSvgColor(ResourceStrings.CQ(), ResourceStrings.c()).Value;
			}
			else
			{
				base.Appearance.FocusedRow.ForeColor = Color.Black;
			}
			base.ShowEditor();
		}

		/// <summary>
		/// Inicia la operación Drag, delegado en el control
		/// </summary>
		/// <param name="Action"></param>
		public void Drag(DragConstants Action)
		{
			// Only vbBeginDrag starts a drag; any other constant is ignored.
			if (Action == DragConstants.vbBeginDrag)
			{
				StartNodeDrag();
			}
		}

		/// <summary>
		/// Nodo que se muestra resaltado en una operación de Drag & Drop
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ICntTreeNode DropHighlight
		{
			// The drop highlight is simply the focused node, which OnTreeDragOver moves under the
			// cursor.
			get
			{
				return (ICntTreeNode)(object)base.FocusedNode;
			}
			set
			{
				base.FocusedNode = (TreeListNode)(object)value;
			}
		}

		/// <summary>
		/// Determina el modo en el que se inicia una operación Drag & Drop
		/// </summary>
		[Category("Ahora")]
		[DefaultValue(EOLEDragMode.OLEDragManual)]
		[Description("Determina el modo en el que se inicia una operación de Drag & Drop")]
		public EOLEDragMode OLEDragMode
		{
			// Plain storage; OnTreeMouseMove reads it to decide whether a left-button move starts
			// a drag.
			get
			{
				return oleDragMode;
			}
			set
			{
				oleDragMode = value;
			}
		}

		/// <summary>
		/// Determina el modo en el que se finaliza una operación Drag & Drop
		/// </summary>
		[Category("Ahora")]
		[DefaultValue(EOLEDropMode.OLEDropNone)]
		[Description("Determina el modo en el que se finaliza una operación de Drag & Drop")]
		public EOLEDropMode OLEDropMode
		{
			// Derived from AllowDrop; setting any value other than OLEDropManual disables drops.
			get
			{
				if (!base.AllowDrop)
				{
					return EOLEDropMode.OLEDropNone;
				}
				return EOLEDropMode.OLEDropManual;
			}
			set
			{
				if (value == EOLEDropMode.OLEDropManual)
				{
					base.AllowDrop = true;
					return;
				}
				base.AllowDrop = false;
			}
		}

		/// <summary>
		/// The IControl members below forward one-to-one to the matching Control members and
		/// events.
		/// </summary>
		int IControl.Left
		{
			get
			{
				return this.Left;
			}
			set
			{
				this.Left = value;
			}
		}

		string IControl.Name
		{
			get
			{
				return base.Name;
			}
		}

		int IControl.Top
		{
			get
			{
				return this.Top;
			}
			set
			{
				this.Top = value;
			}
		}

		int IControl.Width
		{
			get
			{
				return this.Width;
			}
			set
			{
				this.Width = value;
			}
		}

		int IControl.Height
		{
			get
			{
				return this.Height;
			}
			set
			{
				this.Height = value;
			}
		}

		/// <summary>
		/// All four values are forwarded, so a call that omits width and height passes 0 for both.
		/// </summary>
		void IControl.SetBounds(int x, int y, int width = 0, int height = 0)
		{
			this.SetBounds(x, y, width, height);
		}

		bool IControl.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		bool IControl.Visible
		{
			get
			{
				return this.Visible;
			}
			set
			{
				this.Visible = value;
			}
		}

		int IControl.TabIndex
		{
			get
			{
				return this.TabIndex;
			}
			set
			{
				this.TabIndex = value;
			}
		}

		bool IControl.TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}

		Control IControl.Parent
		{
			get
			{
				return base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		System.Windows.Forms.Form IControl.FindForm()
		{
			return this.FindForm();
		}

		void IControl.BringToFront()
		{
			this.BringToFront();
		}

		void IControl.SendToBack()
		{
			this.SendToBack();
		}

		/// <summary>
		/// Subscribing through IControl attaches the handler to the control's own event, so removal
		/// must also go through either path to the same base event.
		/// </summary>
		event EventHandler IControl.Click
		{
			add
			{
				base.Click += value;
			}
			remove
			{
				base.Click -= value;
			}
		}

		event EventHandler IControl.DoubleClick
		{
			add
			{
				base.DoubleClick += value;
			}
			remove
			{
				base.DoubleClick -= value;
			}
		}

		event EventHandler IControl.Enter
		{
			add
			{
				base.Enter += value;
			}
			remove
			{
				base.Enter -= value;
			}
		}

		event EventHandler IControl.Leave
		{
			add
			{
				base.Leave += value;
			}
			remove
			{
				base.Leave -= value;
			}
		}

		event EventHandler IControl.LostFocus
		{
			add
			{
				base.LostFocus += value;
			}
			remove
			{
				base.LostFocus -= value;
			}
		}

		event KeyEventHandler IControl.KeyDown
		{
			add
			{
				base.KeyDown += value;
			}
			remove
			{
				base.KeyDown -= value;
			}
		}

		event KeyPressEventHandler IControl.KeyPress
		{
			add
			{
				base.KeyPress += value;
			}
			remove
			{
				base.KeyPress -= value;
			}
		}

		event KeyEventHandler IControl.KeyUp
		{
			add
			{
				base.KeyUp += value;
			}
			remove
			{
				base.KeyUp -= value;
			}
		}

		event MouseEventHandler IControl.MouseDown
		{
			add
			{
				base.MouseDown += value;
			}
			remove
			{
				base.MouseDown -= value;
			}
		}

		event MouseEventHandler IControl.MouseMove
		{
			add
			{
				base.MouseMove += value;
			}
			remove
			{
				base.MouseMove -= value;
			}
		}

		event MouseEventHandler IControl.MouseUp
		{
			add
			{
				base.MouseUp += value;
			}
			remove
			{
				base.MouseUp -= value;
			}
		}

		event EventHandler IControl.Resize
		{
			add
			{
				base.Resize += value;
			}
			remove
			{
				base.Resize -= value;
			}
		}

		void IControl.Select()
		{
			this.Select();
		}

		/// <summary>
		/// Predicate for FindIndex in ProcessDialogKey; it compares by reference with the focused
		/// column.
		/// </summary>
		private bool IsFocusedColumn(TreeListColumn column)
		{
			return column == base.FocusedColumn;
		}
	}
}
