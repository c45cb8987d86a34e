// Stand-in for DevExpress.XtraTabbedMdi, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.XtraTabbedMdi { internal static class NamespaceMarker { } }
