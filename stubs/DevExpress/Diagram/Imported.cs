// Stand-in for DevExpress.Diagram.Core.Layout, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.Diagram.Core.Layout { internal static class NamespaceMarker { } }
