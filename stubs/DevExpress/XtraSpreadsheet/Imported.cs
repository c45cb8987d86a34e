// Stand-in for DevExpress.XtraSpreadsheet.Commands, which the project imports without using a type: one internal marker, so the import resolves.
namespace DevExpress.XtraSpreadsheet.Commands { internal static class NamespaceMarker { } }
