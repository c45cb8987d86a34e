/*
 * Represents one top-level group of the task panel: an accordion element that owns an item
 * collection and keeps a reference back to the panel it belongs to. Its tooltip is stored in the
 * panel's shared tooltip controller rather than in the element, and Special marks the group by
 * making its normal font bold. Remove detaches the group from the panel's top-level elements.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Navigation;

using DraviVex;

namespace RalvoVex
{
    public class CntTaskPanelGroup : AccordionControlElement, ICntTaskPanelGroup
    {
        /// <summary>
        /// Backing flag for Special; the font change happens only in the setter.
        /// </summary>
        private bool _special;
        internal CntTaskPanelItems _taskGroupItems;
        internal AccordionControlElement _element;
        private CntTaskPanel _controlPadre;
        private int _id;

        /// <summary>
        /// The item collection is created with both the panel and this group so that items added
        /// later can be attached under this group.
        /// </summary>
        public CntTaskPanelGroup(CntTaskPanel controlPadre)
        {
            this._taskGroupItems = new CntTaskPanelItems(controlPadre, this);
            this._controlPadre = controlPadre;
        }
        public ICntTaskPanelItems Items
        {
            get
            {
                return this._taskGroupItems;
            }
        }
        public bool Special
        {
            get
            {
                return this._special;
            }
            set
            {
                this._special = value;
                if (value)
                {
                    // Only the Normal appearance is changed, so hovered and pressed states keep
                    // their own font.
                    base.Appearance.Normal.Font = ExtensionFont.CambiaEstilo(base.Appearance.Normal.Font, FontStyle.Bold, true);
                }
                else
                {
                    base.Appearance.Normal.Font = ExtensionFont.CambiaEstilo(base.Appearance.Normal.Font, FontStyle.Bold, false);
                }
            }
        }

        /// <summary>
        /// Get and set go through the panel's controller, so the text is kept there, keyed by this
        /// group.
        /// </summary>
        public string Tooltip
        {
            get
            {
                return this._controlPadre.GetToolTipController().GetToolTip((Control)(this as IControl));
            }
            set
            {
                this._controlPadre.GetToolTipController().SetToolTip((Control)(this as IControl), value);
            }
        }

        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        /// <summary>
        /// Only removes the element from the panel's top-level elements; the entry in the panel's
        /// Groups collection stays.
        /// </summary>
        public void Remove()
        {
            this._controlPadre.Elements.Remove(this);
        }
        bool ICntTaskPanelGroup.Expanded
        {
            get
            {
                return base.Expanded;
            }
            set
            {
                base.Expanded = value;
            }
        }
    }
}
