// Stand-in for DevExpress.Xpo, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.Xpo { internal static class NamespaceMarker { } }
