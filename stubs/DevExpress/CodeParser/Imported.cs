// Stand-in for DevExpress.CodeParser, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.CodeParser { internal static class NamespaceMarker { } }
