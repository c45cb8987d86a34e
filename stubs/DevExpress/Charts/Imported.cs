// Stand-in for DevExpress.Charts.Native, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.Charts.Native { internal static class NamespaceMarker { } }
