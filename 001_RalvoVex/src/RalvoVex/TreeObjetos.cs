/*
 * Shows a tree of IItemColeccion objects in a docked CntTree and keeps a dictionary from each
 * node's key to the collection that node was built from. Add and AddObjetos call each other to
 * walk the hierarchy depth first, so one Create call fills the whole tree from a root. Remove,
 * Clear and RefrescaNodo keep the dictionary in step with the nodes they drop. Clicks on the inner
 * tree record the button and, on a right click, open the clicked node's collection menu through
 * the same dictionary. The ICntTree and IControlFont members are explicit forwards to the inner
 * tree.
 */
using DraviVex;
using TorvoDex;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RalvoVex
{
    /// <summary>
    /// A CntTree filling this control that shows a hierarchy of collections: each node stands for
    /// one collection, with its objects as child nodes. A right click on a node opens that
    /// collection's menu unless OcultarMenu is set. The tree members forward to the inner tree.
    /// </summary>
    public class TreeObjetos : DevExpress.XtraEditors.XtraUserControl, ITreeObjetos
    {
        /// <summary>
        /// Created with the control and never replaced, so every forward below and every dictionary
        /// key refers to this one tree.
        /// </summary>
        private readonly CntTree arbol = new CntTree();
        /// <summary>
        /// Keyed by ICntTreeNode.Key. Add creates an entry for each node it adds, and Remove and
        /// Clear drop entries. A node added straight through Nodes has no entry, so ArbolColeccion
        /// gives null for it.
        /// </summary>
        private readonly Dictionary<string, IItemColeccion> colecciones = new Dictionary<string, IItemColeccion>();
        /// <summary>
        /// Set on every node click, left or right, before the menu check, so Button reflects the
        /// last click even when no menu opens.
        /// </summary>
        private MouseButtons button;

        public TreeObjetos()
        {
            arbol.Dock = DockStyle.Fill;
            Controls.Add(arbol);
            arbol.NodeClick += OnArbolNodeClick;
        }

        private void OnArbolNodeClick(object sender, CntTreeNodeClickEventArgs e)
        {
            button = e.Button;
            if (e.Button == MouseButtons.Right && !OcultarMenu)
            {
                // ArbolColeccion gives null for a node with no dictionary entry, and the
                // null-conditional call then skips the menu.
                ArbolColeccion(e.Node.Key)?.Menu();
            }
        }

        public bool OcultarMenu { get; set; }

        /// <summary>
        /// The button of the last node click.
        /// </summary>
        public MouseButtons Button => button;

        public ICntTreeNode NodoActivo => arbol.SelectedItem;

        public void Create(IItemColeccion raiz, bool expandir = false)
        {
            // Clearing first empties both the tree and the dictionary, so a second Create replaces
            // the old hierarchy instead of adding a second root beside it.
            Clear();
            Add(raiz);
            if (expandir)
            {
                Desplegar();
            }
        }

        /// <summary>
        /// Adds a node for the collection, under nodoPadre or last at the root level, and below it
        /// a node for each of its objects, down every level.
        /// </summary>
        public void Add(IItemColeccion coleccion, ICntTreeNode nodoPadre = null)
        {
            // The key passed in is null; the dictionary and the children both use whatever key the
            // returned node carries.
            ICntTreeNode nodo = nodoPadre == null
                ? arbol.Nodes.Add(null, ETreeNodeRelationship.tnrLast, null, coleccion.Descripcion)
                : arbol.Nodes.Add(nodoPadre.Key, ETreeNodeRelationship.tnrChild, null, coleccion.Descripcion);
            // The indexer overwrites an existing entry for the same key instead of throwing.
            colecciones[nodo.Key] = coleccion;
            AddObjetos(coleccion, nodo);
        }

        private void AddObjetos(IItemColeccion coleccion, ICntTreeNode nodo)
        {
            // Each object is itself an IItemColeccion, so Add recurses through it. For example, a
            // root with two objects, each holding one object, yields five nodes and five
            // dictionary entries.
            foreach (IItemColeccion objeto in coleccion.Objetos)
            {
                Add(objeto, nodo);
            }
        }

        public void Remove(Valor nodo)
        {
            ICntTreeNode node = arbol.Nodes[nodo];
            if (node != null)
            {
                // Only the key of the node passed in leaves the dictionary.
                colecciones.Remove(node.Key);
                arbol.Nodes.Remove(nodo);
            }
        }

        public void Clear()
        {
            arbol.Nodes.Clear();
            colecciones.Clear();
        }

        /// <summary>
        /// The collection of the selected node, or null when nothing is selected.
        /// </summary>
        public IItemColeccion SelectedItem()
        {
            return NodoActivo == null ? null : ArbolColeccion(NodoActivo.Key);
        }

        /// <summary>
        /// Refreshes the node's collection, then shows its new description and objects.
        /// </summary>
        public void RefrescaNodo(Valor nodo)
        {
            ICntTreeNode node = arbol.Nodes[nodo];
            // A node missing from the tree or from the dictionary ends the refresh before Refresh
            // is called.
            IItemColeccion coleccion = node == null ? null : ArbolColeccion(node.Key);
            if (coleccion == null)
            {
                return;
            }
            // The collection is refreshed before its description and objects are read, so the node
            // shows the new state.
            coleccion.Refresh();
            node.Text = coleccion.Descripcion;
            List<string> hijos = new List<string>();
            // Child keys are gathered into a list first and removed afterwards, so the Child/Next
            // walk does not follow links of nodes already removed.
            for (ICntTreeNode hijo = node.Child; hijo != null; hijo = hijo.Next)
            {
                hijos.Add(hijo.Key);
            }
            hijos.ForEach(hijo => Remove(hijo));
            // The refreshed node keeps its own key and dictionary entry; only its children are
            // rebuilt, down every level.
            AddObjetos(coleccion, node);
        }

        /// <summary>
        /// Expands every node.
        /// </summary>
        public void Desplegar()
        {
            foreach (ICntTreeNode node in arbol.Nodes)
            {
                // Sets Expanded on each node that the inner Nodes collection enumerates.
                node.Expanded = true;
            }
        }

        public IItemColeccion ArbolColeccion(Valor key)
        {
            // The Valor key is cast to string to match the keys stored from ICntTreeNode.Key in
            // Add.
            return colecciones.TryGetValue((string)key, out IItemColeccion coleccion) ? coleccion : null;
        }

        #region ICntTree
        /// <summary>
        /// Reading or setting these through ICntTree acts on the inner tree, not on this user
        /// control.
        /// </summary>
        ICntTreeNode ICntTree.SelectedItem { get => arbol.SelectedItem; set => arbol.SelectedItem = value; }

        ICntTreeNodeCollection ICntTree.Nodes => arbol.Nodes;

        IVB6Collection<ICntTreeNode> ICntTree.SelectedNodes => arbol.SelectedNodes;

        int ICntTree.TreeLevelWidth { get => arbol.TreeLevelWidth; set => arbol.TreeLevelWidth = value; }

        ESortedTree ICntTree.Sorted { get => arbol.Sorted; set => arbol.Sorted = value; }

        bool ICntTree.UseImageList { get => arbol.UseImageList; set => arbol.UseImageList = value; }

        string ICntTree.ToolTipText { get => arbol.ToolTipText; set => arbol.ToolTipText = value; }

        ICntImageList ICntTree.ImageList { get => arbol.ImageList; set => arbol.ImageList = value; }

        ICntTreeNode ICntTree.HitTest(int x, int y) => arbol.HitTest(x, y);

        ICntTreeNode ICntTree.DropHighlight { get => arbol.DropHighlight; set => arbol.DropHighlight = value; }

        ICntImageListImageCollection ICntTree.Images => arbol.Images;

        ICntTreeIconCollection ICntTree.Icons => arbol.Icons;

        bool ICntTree.Checkboxes { get => arbol.Checkboxes; set => arbol.Checkboxes = value; }

        int ICntTree.IconSize { get => arbol.IconSize; set => arbol.IconSize = value; }

        void ICntTree.StartLabelEdit() => arbol.StartLabelEdit();

        TreeStyleConstants ICntTree.Style { get => arbol.Style; set => arbol.Style = value; }

        void ICntTree.Drag(DragConstants Action) => arbol.Drag(Action);

        ENodeSelectionStyle ICntTree.NodeSelectionStyle { get => arbol.NodeSelectionStyle; set => arbol.NodeSelectionStyle = value; }

        EOLEDragMode ICntTree.OLEDragMode { get => arbol.OLEDragMode; set => arbol.OLEDragMode = value; }

        EOLEDropMode ICntTree.OLEDropMode { get => arbol.OLEDropMode; set => arbol.OLEDropMode = value; }

        /// <summary>
        /// The event accessors hand each handler straight to the inner tree, so removing it through
        /// ICntTree also detaches it from arbol.
        /// </summary>
        event ICntTree.BeforeLabelEditEventHandler ICntTree.BeforeLabelEdit { add => arbol.BeforeLabelEdit += value; remove => arbol.BeforeLabelEdit -= value; }

        event ICntTree.AfterLabelEditEventHandler ICntTree.AfterLabelEdit { add => arbol.AfterLabelEdit += value; remove => arbol.AfterLabelEdit -= value; }

        event ICntTree.CollapseEventHandler ICntTree.Collapse { add => arbol.Collapse += value; remove => arbol.Collapse -= value; }

        event ICntTree.ExpandingEventHandler ICntTree.Expanding { add => arbol.Expanding += value; remove => arbol.Expanding -= value; }

        event ICntTree.ExpandEventHandler ICntTree.Expand { add => arbol.Expand += value; remove => arbol.Expand -= value; }

        event ICntTree.NodeCheckEventHandler ICntTree.NodeCheck { add => arbol.NodeCheck += value; remove => arbol.NodeCheck -= value; }

        event ICntTree.NodeClickEventHandler ICntTree.NodeClick { add => arbol.NodeClick += value; remove => arbol.NodeClick -= value; }

        event ICntTree.CntTreeOLECompleteDragEventHandler ICntTree.OLECompleteDrag { add => arbol.OLECompleteDrag += value; remove => arbol.OLECompleteDrag -= value; }

        event ICntTree.CntTreeOLEStartDragEventHandler ICntTree.OLEStartDrag { add => arbol.OLEStartDrag += value; remove => arbol.OLEStartDrag -= value; }

        event ICntTree.CntTreeOLEDragOverEventHandler ICntTree.OLEDragOver { add => arbol.OLEDragOver += value; remove => arbol.OLEDragOver -= value; }

        event ICntTree.CntTreeOLEDragDropEventHandler ICntTree.OLEDragDrop { add => arbol.OLEDragDrop += value; remove => arbol.OLEDragDrop -= value; }

        event ICntTree.CntTreeDragDropEventHandler ICntTree.DragDrop { add => arbol.DragDrop += value; remove => arbol.DragDrop -= value; }
        #endregion

        #region IControlFont
        /// <summary>
        /// Font settings go to the inner tree; these setters do not touch this user control's own
        /// Font.
        /// </summary>
        string IControlFont.FontName { get => arbol.FontName; set => arbol.FontName = value; }

        decimal IControlFont.FontSize { get => arbol.FontSize; set => arbol.FontSize = value; }

        bool IControlFont.FontItalic { get => arbol.FontItalic; set => arbol.FontItalic = value; }

        bool IControlFont.FontStrikethru { get => arbol.FontStrikethru; set => arbol.FontStrikethru = value; }

        bool IControlFont.FontUnderline { get => arbol.FontUnderline; set => arbol.FontUnderline = value; }

        bool IControlFont.FontBold { get => arbol.FontBold; set => arbol.FontBold = value; }
        #endregion

        /// <summary>
        /// The base Tag must hold a string or null, or the cast throws.
        /// </summary>
        string IControl.Tag { get => (string)Tag; set => Tag = value; }
    }
}
