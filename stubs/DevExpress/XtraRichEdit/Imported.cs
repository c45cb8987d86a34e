// Stand-in for DevExpress.XtraRichEdit.Fields and DevExpress.XtraRichEdit.Model, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.XtraRichEdit.Fields { internal static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Model { internal static class NamespaceMarker { } }
