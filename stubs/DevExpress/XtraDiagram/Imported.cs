// Stand-in for DevExpress.XtraDiagram.Base, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.XtraDiagram.Base { internal static class NamespaceMarker { } }
