// Stand-in for DevExpress.Pdf.Native.BouncyCastle.Utilities.Encoders, which the project imports without using a type: one internal marker, so the import resolves.
namespace DevExpress.Pdf.Native.BouncyCastle.Utilities.Encoders { internal static class NamespaceMarker { } }
