// Stand-in for DevExpress.XtraDataLayout, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.XtraDataLayout { internal static class NamespaceMarker { } }
