// Stand-in for DevExpress.DataProcessing.MLCore.Native, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.DataProcessing.MLCore.Native { internal static class NamespaceMarker { } }
