// Stand-in for DevExpress.Office, DevExpress.Office.Commands.Internal, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.Office { internal static class NamespaceMarker { } }
namespace DevExpress.Office.Commands.Internal { internal static class NamespaceMarker { } }
