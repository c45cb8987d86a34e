/*
 * Extends the DevExpress dock layout so a panel shows a caption only when the base layout wants
 * one and the owning DockPanelAhora has ShowCaption on, and it lets this assembly trigger a layout
 * refresh.
 */
using DevExpress.XtraBars.Docking.Helpers;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using System.Windows.Forms.VisualStyles;

namespace RalvoVex
{
    public class DockLayoutAhora : DockLayout
    {
        public DockLayoutAhora(DockingStyle dock, DockPanel panel) : base(dock, panel)
        {
        }

        public DockLayoutAhora(DockingStyle dock, Size size, DockPanel panel) : base(dock, size, panel)
        {

        }

        protected override bool HasCaption 
        {
            get { var res = base.HasCaption;
                var panel = Panel as DockPanelAhora;
                // Panels of any other type get no caption at all.
                if (panel == null) { return false; }
                return panel.ShowCaption & res;
            }
        }


        public new DockManagerAhora DockManager
        {   get { return base.DockManager as DockManagerAhora; }
        }

        internal new void LayoutChanged()
        {
            base.LayoutChanged();
        }

    }
}
