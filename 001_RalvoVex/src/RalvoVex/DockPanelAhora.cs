/*
 * Adds a ShowCaption switch to the DevExpress dock panel and swaps in a DockLayoutAhora that reads
 * it, refreshing the layout when the value changes.
 */
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.ButtonPanel;
using DevExpress.XtraBars.Docking.Helpers;

namespace RalvoVex
{
    public class DockPanelAhora : DockPanel
    {
        /// <summary>
        /// Builds a floating panel with no control container and no manager.
        /// </summary>
        public DockPanelAhora() : this(false, DockingStyle.Float, null)
        {
        }
        bool showCaption = true;

        public DockPanelAhora(bool createControlContainer, DockingStyle dock, DockManager dockManager) : base(createControlContainer, dock, dockManager)
        {
            DockLayoutAhora dockLayout;
            DockLayout = dockLayout = new DockLayoutAhora(dock, this);
            DockLayout = dockLayout;
        }

        public bool ShowCaption
        {
            get { return showCaption; }
            set
            {
                if (showCaption != value)
                {
                    showCaption = value;
                    DockLayout.LayoutChanged();
                }
            }
        }

        /// <summary>
        /// Typed view of the base layout, which reaches the layout's internal LayoutChanged; it
        /// yields null if the base layout holds another type.
        /// </summary>
        new DockLayoutAhora DockLayout
        {
            get { return base.DockLayout as DockLayoutAhora; }
            set { base.DockLayout = value;  }
        }

    }
}
