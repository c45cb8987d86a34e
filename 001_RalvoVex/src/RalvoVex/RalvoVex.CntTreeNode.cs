/*
 * Extends a DevExpress TreeList node with collection-style members: a string key, a Valor tag,
 * image names mapped to image-list indexes, a JalleTix font wrapper, colors, and parent and
 * sibling navigation. It relies on its TreeList being a CntTree. Text is stored in the tree's
 * MainColumn cell, and images come from the tree's ImageList. Selecting the node raises the tree's
 * node-click event, and check-state changes are reverted while the tree reports an internal
 * update. Its own Expanded flag is kept apart from the base node state and only drives Expand and
 * Collapse.
 */
using DraviVex;
using TorvoDex;
using DevExpress.Utils.Svg;
using DevExpress.XtraTreeList.Nodes;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RalvoVex
{
    public class CntTreeNode : TreeListNode, ICntTreeNode, IControlFont
    {
        /// <summary>
        /// Returned by Expanded and written only by its setter, so Expand or Collapse calls made by
        /// other means do not change it.
        /// </summary>
        private bool isExpanded;
        private JalleTix nodeFont;
        private Valor tag;
        private string text = string.Empty;
        /// <summary>
        /// Taken from the default look-and-feel skin once, when the node is created; ForeColor
        /// reads its fallback color from it.
        /// </summary>
        private readonly SvgPalette svgPalette = DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default).SvgPalettes[ResourceStrings.ET()];
        private Valor image;
        /// <summary>
        /// Re-entry guard for OnCheckedChanged, which runs again when it restores CheckState.
        /// </summary>
        private bool restoringCheckState;
        private Valor expandedImage;
        private string key;
        private Color backColor;
        /// <summary>
        /// Transparent means no color was set.
        /// </summary>
        private Color foreColor = Color.Transparent;

        public CntTreeNode(int id, TreeListNodes owner) : base(id, owner)
        {
            // Font settings start as a conversion of the tree's row appearance font. Setting Text
            // next writes the MainColumn cell, so the owning TreeList must already be a CntTree.
            nodeFont = TreeList.Appearance.Row.Font.ToJalleTix();
            Text = ResourceStrings.c();
        }

        protected override void OnCheckedChanged(CheckState prevState, CheckState newState)
        {
            if (restoringCheckState || TreeList == null)
            {
                return;
            }
            // While the tree reports an internal update, as during CntTreeNodeCollection.Remove,
            // the previous state is put back and the base handler is skipped.
            if ((TreeList as CntTree).GetInternalUpdate())
            {
                restoringCheckState = true;
                CheckState = prevState;
                restoringCheckState = false;
                return;
            }
            base.OnCheckedChanged(prevState, newState);
        }

        public override bool Selected
        {
            get
            {
                return base.Selected;
            }
            set
            {
                // The node-click event fires only on a change from unselected to selected; setting
                // true on an already selected node raises nothing.
                bool same = base.Selected;
                base.Selected = value;
                if (value && !same)
                {
                    CntTree tv = TreeList as CntTree;
                    if (tv != null)
                    {
                        tv.RaiseNodeClickOnSelected();
                    }
                }
            }
        }


        [DefaultValue(false), Category("Renravia"), Description("Determina si el nodo se expanderá")]
        public bool Expanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                isExpanded = value;
                // The flag is stored even on a childless node, but Expand or Collapse is called
                // only when children exist.
                if (HasChildren & value)
                {
                    Expand(false);
                }
                if (HasChildren & !value)
                {
                    Collapse(false);
                }
            }
        }
        /// <summary>
        /// Bold, FontBold and the other Font* properties all edit the same nodeFont object in
        /// place.
        /// </summary>
        [DefaultValue(false), Category("Renravia"), Description("Establece la fuente del nodo en negrita")]
        public bool Bold
        {
            get
            {
                return nodeFont.Bold;
            }
            set
            {
                nodeFont.Bold = value;
            }
        }
        [Browsable(false)]
        public ICntTreeNode Child
        {
            get
            {
                if (Children > 0)
                {
                    return (ICntTreeNode)Nodes.FirstNode;
                }
                else
                {
                    return null;
                }
            }
        }
        [Browsable(false)]
        public int Children
        {
            get
            {
                if (Nodes is null)
                {
                    return 0;
                }
                return Nodes.Count;
            }
        }
        [DefaultValue(null), Category("Renravia"), Description("Imagen asociada al nodo")]
        public Valor Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
                ApplyImageIndex(Expanded);
            }
        }
        /// <summary>
        /// Picture is another name for Image: both use the same field and reapply the image at
        /// once.
        /// </summary>
        [Browsable(false)]
        public Valor Picture
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
                ApplyImageIndex(Expanded);
            }
        }

        internal void ApplyImageIndex(bool expanded)
        {
            // Looks up the image key in the tree's ImageList and shows its index as the state
            // image, using ExpandedImage when expanded is true. A key missing from the list gives
            // -1, which clears the image, and with no ImageList nothing changes. The Valor is cast
            // to string, so it must hold a key name.
            CntTree tv = TreeList as CntTree;
            if (tv.ImageList is null)
            {
                return;
            }
            string imageKey = (string)(expanded ? ExpandedImage : Image);
            int imageIndex = -1;
            if (tv.ImageList.ListImages.ContainsKey(imageKey))
            {
                imageIndex = tv.ImageList.ListImages[imageKey].Index;
            }
            tv.UseImageList = true;
            StateImageIndex = imageIndex;
        }
        [DefaultValue(null), Category("Renravia"), Description("Imagen que se aplicará si el nodo está expandido")]
        public Valor ExpandedImage
        {
            get
            {
                return expandedImage;
            }
            set
            {
                // Only stored here; the displayed image changes at the next ApplyImageIndex call,
                // such as setting Image while Expanded is true.
                expandedImage = value;
            }
        }
        [Browsable(false)]
        public int Index
        {
            get
            {
                // 1-based view of the node Id: Id 0 gives Index 1. Numeric lookups in
                // CntTreeNodeCollection compare against this value.
                return base.Id + 1;
            }
        }
        [Browsable(false)]
        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }
        [Browsable(false)]
        public ICntTreeNode Next
        {
            get
            {
                return (ICntTreeNode)NextNode;
            }
        }
        [Browsable(false)]
        public ICntTreeNode Parent
        {
            get
            {
                return (ICntTreeNode)ParentNode;
            }
            set
            {
                // Moves this node under value; the collection's Add overloads pass null to reach
                // the root level.
                base.TreeList.MoveNode((TreeListNode)this, (TreeListNode)value);
            }
        }
        [Browsable(false)]
        public ICntTreeNode Previous
        {
            get
            {
                return (ICntTreeNode)PrevNode;
            }
        }
        [DefaultValue(null), Category("Renravia"), Description("Texto del nodo")]
        public string Text
        {
            get
            {
                // When the node is not in a tree, the last assigned text is returned. Once
                // attached, the display text of the MainColumn cell is read, so edits made in the
                // cell show here.
                if (TreeList is null)
                {
                    return text;
                }
                return GetDisplayText((TreeList as CntTree).MainColumn);
            }
            set
            {
                // Cached for the detached case before the cell value is written.
                text = value;
                SetValue((TreeList as CntTree).MainColumn, value);
            }
        }
        [Browsable(false)]
        public ICntTreeNode LastSibling
        {
            get
            {
                // Reads siblings through Parent, so it applies to nodes that have a parent node.
                return (ICntTreeNode)(Parent as TreeListNode).Nodes.Last();
            }
        }
        [Browsable(false)]
        public ICntTreeNode FirstSibling
        {
            get
            {
                return (ICntTreeNode)(Parent as TreeListNode).Nodes.First();
            }
        }
        [DefaultValue(""), Category("Renravia"), Description("Información adicional del control")]
        public Valor Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        [Category("Renravia"), Description("Color del texto")]
        public Color ForeColor
        {
            get
            {
                // With no color set, a color from the skin palette is used, or black when there is
                // no palette; assigning Transparent returns to this default.
                if (foreColor == Color.Transparent)
                {
                    if (svgPalette != null)
                    {
                        return svgPalette.GetSvgColor(ResourceStrings.CQ(), ResourceStrings.c()).Value;
                    }
                    else
                    {
                        return Color.Black;
                    }
                }
                else
                {
                    return foreColor;
                }
            }
            set
            {
                foreColor = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                backColor = value;
            }
        }

        /// <summary>
        /// Separate from Tag: this uses the base node's object Tag, while Tag keeps its own Valor.
        /// </summary>
        public object TagObject
        {
            get
            {
                return base.Tag;
            }
            set
            {
                base.Tag = value;
            }
        }

        public Font Font
        {
            get
            {
                return nodeFont.FuenteEnFont;
            }
            set
            {
                // Replaces the whole font wrapper, so earlier Bold or FontSize changes give way to
                // the new font's settings.
                nodeFont = value.ToJalleTix();
            }
        }
        [DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool FontBold
        {
            get
            {
                // Forwards to Bold, so both names change the same nodeFont flag.
                return Bold;
            }
            set
            {
                Bold = value;
            }
        }

        [DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool FontItalic
        {
            get
            {
                return nodeFont.Italic;
            }
            set
            {
                nodeFont.Italic = value;
            }
        }

        [DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool FontUnderline
        {
            get
            {
                return nodeFont.Underline;
            }
            set
            {
                nodeFont.Underline = value;
            }
        }

        [DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool FontStrikethru
        {
            get
            {
                return nodeFont.Strikethrough;
            }
            set
            {
                nodeFont.Strikethrough = value;
            }
        }

        [DefaultValue("Tahoma"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string FontName
        {
            get
            {
                return nodeFont.Name;
            }
            set
            {
                nodeFont.Name = value;
            }
        }

        [DefaultValue(8.25), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public decimal FontSize
        {
            get
            {
                return nodeFont.Size;
            }
            set
            {
                nodeFont.Size = value;
            }
        }

        public void EnsureVisible()
        {
            // Does nothing for a node outside a tree; otherwise it asks the tree to bring this
            // node into view.
            if (TreeList is not null)
            {
                TreeList.MakeNodeVisible(this);
            }
        }
        int ICntTreeNode.Level => Level;
    }
}
