// Stand-in for DevExpress.XtraScheduler.UI (DevExpress WinForms, not served): the resource tree beside the scheduler, as a plain control holding its columns and options.
using System.ComponentModel;
using DevExpress.XtraScheduler.Native;

namespace DevExpress.XtraScheduler.UI {
    public class ResourcesTreeOptionsBehavior {
        public bool Editable { get; set; } = true;
    }

    public class ResourcesTreeOptionsView {
        public bool AutoWidth { get; set; } = true;
    }

    public class ResourcesTree : Control, ISupportInitialize {
        public List<ResourceTreeColumn> Columns { get; } = new List<ResourceTreeColumn>();
        public ResourcesTreeOptionsBehavior OptionsBehavior { get; } = new ResourcesTreeOptionsBehavior();
        public ResourcesTreeOptionsView OptionsView { get; } = new ResourcesTreeOptionsView();
        public SchedulerControl SchedulerControl { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
