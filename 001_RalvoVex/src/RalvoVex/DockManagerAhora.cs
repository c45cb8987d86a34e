/*
 * Makes the dock manager create DockPanelAhora panels through CreateDockPanel, so the panels it
 * builds carry the caption switch and its custom layout.
 */
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.Helpers;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalvoVex 
{
    public class DockManagerAhora : DockManager
    {
        public DockManagerAhora()
        {
        }

        public DockManagerAhora(ContainerControl form) : base(form)
        {
        }

        public DockManagerAhora(IContainer container) : base(container)
        {
        }

        /// <summary>
        /// Hands itself to the new panel as its manager.
        /// </summary>
        protected override DockPanel CreateDockPanel(DockingStyle dock, bool createControlContainer)
        {
            return new DockPanelAhora(createControlContainer, dock, this);
        }
    }
}
