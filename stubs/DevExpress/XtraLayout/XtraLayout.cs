// Stand-in for DevExpress.XtraLayout (DevExpress WinForms, not served): plain types holding what the project reads back.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.XtraLayout {
    public class LayoutControl : ContainerControl {
        public ReadOnlyItemCollection Items { get; } = new ReadOnlyItemCollection();
    }

    public class BaseLayoutItem {
        public string Name { get; set; } = string.Empty;
    }

    public class LayoutControlItem : BaseLayoutItem {
        public Control Control { get; set; }
    }

    public class ReadOnlyItemCollection : List<BaseLayoutItem> {
        public BaseLayoutItem FindByName(string name) => this.FirstOrDefault(item => item.Name == name);
    }
}

// Namespaces the project imports and takes nothing from.
namespace DevExpress.XtraLayout.Accessibility { internal static class NamespaceMarker { } }
namespace DevExpress.XtraLayout.Controls { internal static class NamespaceMarker { } }
namespace DevExpress.XtraLayout.Converter { internal static class NamespaceMarker { } }
namespace DevExpress.XtraLayout.Customization { internal static class NamespaceMarker { } }
namespace DevExpress.XtraLayout.Utils { internal static class NamespaceMarker { } }
