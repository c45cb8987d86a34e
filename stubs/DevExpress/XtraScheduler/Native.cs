// Stand-in for DevExpress.XtraScheduler.Native (DevExpress WinForms, not served): the resource tree's column, which the project's Gantt column derives from.
using DevExpress.Utils;

namespace DevExpress.XtraScheduler.Native {
    public class ResourceTreeColumnOptions {
        public bool AllowEdit { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool FixedWidth { get; set; }
    }

    public class ResourceTreeColumn {
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string FieldNameSort { get; set; }
        public int MinWidth { get; set; }
        public ResourceTreeColumnOptions OptionsColumn { get; } = new ResourceTreeColumnOptions();
        public string ToolTip { get; set; }
        /// <summary>
        /// Visible and VisibleIndex are independent here. In the tree list, setting one updates the
        /// other.
        /// </summary>
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; }
    }
}
