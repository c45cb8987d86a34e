// Stand-in for DevExpress.XtraPivotGrid, DevExpress.XtraPivotGrid.Customization, DevExpress.XtraPivotGrid.Data, DevExpress.XtraPivotGrid.Events, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.XtraPivotGrid { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPivotGrid.Customization { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPivotGrid.Data { internal static class NamespaceMarker { } }
namespace DevExpress.XtraPivotGrid.Events { internal static class NamespaceMarker { } }
