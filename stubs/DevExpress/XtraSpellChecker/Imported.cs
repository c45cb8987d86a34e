// Stand-in for DevExpress.XtraSpellChecker, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.XtraSpellChecker { internal static class NamespaceMarker { } }
