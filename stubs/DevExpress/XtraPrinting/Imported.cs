// Stand-in for DevExpress.XtraPrinting.Native, .Export, .Export.Pdf, .Preview, .Shape and .Shape.Native, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.XtraPrinting.Native { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.Export { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.Export.Pdf { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.Preview { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.Shape { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.Shape.Native { internal static class NamespaceMarker { } }
