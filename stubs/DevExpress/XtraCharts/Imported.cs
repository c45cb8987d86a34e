// Stand-in for DevExpress.XtraCharts, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.XtraCharts { internal static class NamespaceMarker { } }
