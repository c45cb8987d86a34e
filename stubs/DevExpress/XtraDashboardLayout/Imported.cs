// Stand-in for DevExpress.XtraDashboardLayout, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.XtraDashboardLayout { internal static class NamespaceMarker { } }
