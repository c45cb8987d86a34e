// Stand-in for DevExpress.XtraSplashScreen, which the project imports without using a type: one internal marker each, so the imports resolve.
namespace DevExpress.XtraSplashScreen { internal static class NamespaceMarker { } }
