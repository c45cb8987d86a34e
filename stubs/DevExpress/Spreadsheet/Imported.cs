// Stand-in for DevExpress.Spreadsheet, DevExpress.Spreadsheet.Functions, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.Spreadsheet { internal static class NamespaceMarker { } }
namespace DevExpress.Spreadsheet.Functions { internal static class NamespaceMarker { } }
