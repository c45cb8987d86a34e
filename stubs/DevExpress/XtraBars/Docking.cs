// Stand-in for DevExpress.XtraBars.Docking, .Docking.Helpers and .Docking2010 (DevExpress WinForms, not served): plain types holding what the project reads back.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using DevExpress.XtraBars.Docking.Helpers;

namespace DevExpress.XtraBars.Docking {
    public class DockManager : Component {
        public DockManager() { }
        public DockManager(ContainerControl form) { Form = form; }
        public DockManager(IContainer container) { container?.Add(this); }

        public ContainerControl Form { get; set; }
        public object MenuManager { get; set; }
        public List<DockPanel> RootPanels { get; } = new List<DockPanel>();
        public StringCollection TopZIndexControls { get; } = new StringCollection();

        protected virtual DockPanel CreateDockPanel(DockingStyle dock, bool createControlContainer) => new DockPanel(createControlContainer, dock, this);
        /// <summary>
        /// Both layout methods do nothing here, so no XML file is written or read, whereas
        /// DevExpress saves the panel layout to the file and restores it from the file.
        /// </summary>
        public void SaveLayoutToXml(string xmlFile) { }
        public void RestoreLayoutFromXml(string xmlFile) { }
    }

    public class DockPanel : Panel {
        public DockPanel() : this(false, DockingStyle.Float, null) { }
        public DockPanel(bool createControlContainer, DockingStyle dock, DockManager dockManager) { Dock = dock; DockManager = dockManager; DockLayout = new DockLayout(dock, this); }

        public DockManager DockManager { get; }
        public System.Guid ID { get; set; } = System.Guid.NewGuid();
        public new DockingStyle Dock { get; set; }
        public DockPanel ActiveChild { get; set; }
        public bool Tabbed { get; set; }
        public TabsPosition TabsPosition { get; set; }
        public Size OriginalSize { get; set; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        protected internal DockLayout DockLayout { get; set; }
    }

    public class DockPanelOptions {
        public bool ShowCloseButton { get; set; } = true;
    }

    public class ControlContainer : Panel { }

    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum TabsPosition { Bottom, Top, Left, Right }
}

namespace DevExpress.XtraBars.Docking.Helpers {
    using DevExpress.XtraBars.Docking;

    public class DockLayout {
        public DockLayout(DockingStyle dock, DockPanel panel) : this(dock, Size.Empty, panel) { }
        public DockLayout(DockingStyle dock, Size size, DockPanel panel) { Dock = dock; Size = size; Panel = panel; }

        public DockingStyle Dock { get; }
        public Size Size { get; }
        public DockPanel Panel { get; }
        public DockManager DockManager => Panel?.DockManager;
        protected virtual bool HasCaption => true;
        public void LayoutChanged() { }
    }
}

// Namespaces the project imports and takes nothing from.
namespace DevExpress.XtraBars.Docking.ButtonPanel { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.Docking2010.Customization { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.Docking2010.Views { internal static class NamespaceMarker { } }
