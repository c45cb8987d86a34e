/*
 * Represents one clickable task inside a group: an accordion element carrying an id, a Valor tag
 * and an associated IControl. Bold restyles the item in every state, while Remove and Index both
 * work through the owning element's child list, so the item must be attached to a parent before
 * they are used.
 */
using System;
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
    public class CntTaskPanelItem : AccordionControlElement, ICntTaskPanelItem
    {
        /// <summary>
        /// Plain stored value; nothing here checks it for uniqueness.
        /// </summary>
        private int _id;
        private Valor _tag;
        private IControl _control;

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
        /// The getter reads only the Normal font, while the setter changes Normal, Hovered and
        /// Pressed together so the item stays bold or regular as the mouse moves over it.
        /// </summary>
        public bool Bold
        {
            get
            {
                return base.Appearance.Normal.Font.Bold;
            }
            set
            {
                base.Appearance.Normal.Font = ExtensionFont.CambiaEstilo(base.Appearance.Normal.Font, FontStyle.Bold, value);
                base.Appearance.Hovered.Font = ExtensionFont.CambiaEstilo(base.Appearance.Hovered.Font, FontStyle.Bold, value);
                base.Appearance.Pressed.Font = ExtensionFont.CambiaEstilo(base.Appearance.Pressed.Font, FontStyle.Bold, value);
            }
        }

        bool ICntTaskPanelItem.Enabled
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

        public Valor Tag
        {
            get
            {
                return this._tag;
            }
            set
            {
                this._tag = value;
            }
        }

        /// <summary>
        /// Only stored and returned; setting it does not place or show the control.
        /// </summary>
        public IControl Control
        {
            get
            {
                return this._control;
            }
            set
            {
                this._control = value;
            }
        }

        /// <summary>
        /// Requires an owner element; it removes the item from that owner's children.
        /// </summary>
        public void Remove()
        {
            this.OwnerElement.Elements.Remove(this);
        }

        public bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        /// <summary>
        /// One-based position among its siblings: the first child gives 1, and an item not found in
        /// the list gives 0, since IndexOf returns -1.
        /// </summary>
        public int Index
        {
            get
            {
                return this.OwnerElement.Elements.IndexOf(this) + 1;
            }
        }
    }
}
