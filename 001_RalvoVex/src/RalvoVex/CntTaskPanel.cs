/*
 * Builds a task panel on the accordion control whose top-level elements are groups and whose
 * clicks on item elements are raised as an ItemClick event. The constructor sets up the tooltip
 * controller and the groups collection, turns on minimize mode, hides the scroll bar and hooks the
 * accordion's element click. HandleElementClick filters those clicks down to task items and
 * forwards them to ItemClick subscribers. Groups share the panel's tooltip controller through
 * GetToolTipController, and SetImageList supplies the images the accordion draws for its elements.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Navigation;

namespace RalvoVex
{
    [Designer(typeof(A.ParentDesigner))]
    public partial class CntTaskPanel : AccordionControl, ICntTaskPanel
    {
        /// <summary>
        /// Set only by SetImageList; ImageList returns null until that has been called.
        /// </summary>
        private CntImageList _imageList;
        private CntTaskPanelGroups _groups;

        private ICntTaskPanel.ItemTaskClickEventHandler _itemClick;

        /// <summary>
        /// Owns the tooltip controller, so disposing it in Dispose also disposes the tooltips.
        /// </summary>
        private IContainer components;
        private DevExpress.Utils.ToolTipController toolTipController1;

        public CntTaskPanel()
        {
            // InitializeComponent must run first so ToolTipController is set before any group can
            // ask for it.
            this.InitializeComponent();
            this._groups = new CntTaskPanelGroups(this);

            this.OptionsMinimizing.AllowMinimizeMode = DevExpress.Utils.DefaultBoolean.True;
            this.ScrollBarMode = ScrollBarMode.Hidden;

            // The only path by which clicks reach ItemClick subscribers.
            this.ElementClick += new ElementClickEventHandler(this.HandleElementClick);
        }

        public ICntImageList ImageList
        {
            get
            {
                return this._imageList;
            }
        }

        public event ICntTaskPanel.ItemTaskClickEventHandler ItemClick
        {
            // Lock-free subscription: if another thread changes _itemClick between the read and
            // the swap, CompareExchange returns the newer delegate, the comparison fails and the
            // combine is retried against it.
            add
            {
                ICntTaskPanel.ItemTaskClickEventHandler itemTaskClickEventHandler = this._itemClick;
                ICntTaskPanel.ItemTaskClickEventHandler itemTaskClickEventHandler1;
                do
                {
                    itemTaskClickEventHandler1 = itemTaskClickEventHandler;
                    ICntTaskPanel.ItemTaskClickEventHandler itemTaskClickEventHandler2 = (ICntTaskPanel.ItemTaskClickEventHandler)Delegate.Combine(itemTaskClickEventHandler1, value);
                    itemTaskClickEventHandler = Interlocked.CompareExchange<ICntTaskPanel.ItemTaskClickEventHandler>(ref this._itemClick, itemTaskClickEventHandler2, itemTaskClickEventHandler1);
                }
                while (itemTaskClickEventHandler != itemTaskClickEventHandler1);
            }
            // Same retry loop as add; removing a delegate that was never added leaves the list
            // unchanged.
            remove
            {
                ICntTaskPanel.ItemTaskClickEventHandler itemTaskClickEventHandler = this._itemClick;
                ICntTaskPanel.ItemTaskClickEventHandler itemTaskClickEventHandler1;
                do
                {
                    itemTaskClickEventHandler1 = itemTaskClickEventHandler;
                    ICntTaskPanel.ItemTaskClickEventHandler itemTaskClickEventHandler2 = (ICntTaskPanel.ItemTaskClickEventHandler)Delegate.Remove(itemTaskClickEventHandler1, value);
                    itemTaskClickEventHandler = Interlocked.CompareExchange<ICntTaskPanel.ItemTaskClickEventHandler>(ref this._itemClick, itemTaskClickEventHandler2, itemTaskClickEventHandler1);
                }
                while (itemTaskClickEventHandler != itemTaskClickEventHandler1);
            }
        }

        /// <summary>
        /// Clicks on elements that are not ICntTaskPanelItem are ignored and raise nothing.
        /// </summary>
        private void HandleElementClick(object obj, ElementClickEventArgs e)
        {
            if (!(e.Element is ICntTaskPanelItem))
            {
                return;
            }
            ItemTaskClickEventArgs itemTaskClickEventArg = new ItemTaskClickEventArgs((ICntTaskPanelItem)e.Element);
            if (this._itemClick != null)
            {
                this._itemClick(this, itemTaskClickEventArg);
            }
        }

        [Category("Renravia")]
        [Description("Grupos del control")]
        public ICntTaskPanelGroups Groups
        {
            get
            {
                return this._groups;
            }
        }

        /// <summary>
        /// Hides the base Tag with a string-typed one; the getter casts the stored object, so only
        /// strings should be stored through base.Tag.
        /// </summary>
        [Category("Renravia")]
        [Description("Información adicional del control")]
        [DefaultValue("")]
        public string Tag
        {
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
        /// The argument is cast to the concrete CntImageList, so other ICntImageList
        /// implementations are not accepted here.
        /// </summary>
        public void SetImageList(ICntImageList imageList)
        {
            this._imageList = (CntImageList)imageList;
            object obj = (imageList as CntImageList).HasSvgImages() ? this._imageList.GetImageCollection() : this._imageList.GetImageCollection();
            // The accordion takes its element images from whatever object GetImageCollection() returns.
            base.Images = obj;
        }

        /// <summary>
        /// Lets groups set their tooltips through the panel's own controller.
        /// </summary>
        internal DevExpress.Utils.ToolTipController GetToolTipController()
        {
            return base.ToolTipController;
        }

        /// <summary>
        /// Disposes the components container, and with it the tooltip controller, before the base
        /// control is torn down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.ToolTipController = this.toolTipController1;
        }
    }
}
