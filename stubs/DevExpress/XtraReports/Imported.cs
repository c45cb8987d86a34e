// Stand-in for DevExpress.XtraReports.Configuration, which the project imports without using a type: one internal marker, so the import resolves.
namespace DevExpress.XtraReports.Configuration { internal static class NamespaceMarker { } }
