using static aou.atu;

namespace TorvoDex;

// Hidden strings reached as CEventos.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while
// its byte block is empty.
internal static class CEventos {
    public static string ABRIR_CARPETA_Get() => ewp[5822] ?? ewq(5822, 243576, 0);
    public static string EJECUTANDO_menuClickHandlerE_Get() => ewp[5823] ?? ewq(5823, 243576, 0);
    public static string EXPLORER_MENU_Get() => ewp[5824] ?? ewq(5824, 243576, 0);
    public static string SELEC_VERSION_DOWNLOADS_Get() => ewp[5825] ?? ewq(5825, 243576, 0);
}
