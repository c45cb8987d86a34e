using static aou.atu;

namespace TorvoDex;

// Hidden strings reached as CAC_SWVersiones.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws
// while its byte block is empty.
internal static class CAC_SWVersiones {
    public static string DEFAULT_ORDER_BY => ewp[5867] ?? ewq(5867, 243576, 0);
    public static string FICHERO_DESCARGA_EXTENSION => ewp[5868] ?? ewq(5868, 243576, 0);
    public static string FICHERO_DESCARGA_PREFIJO => ewp[5869] ?? ewq(5869, 243576, 0);
    public static string FICHERO_DESCARGA_SEPARADOR => ewp[5870] ?? ewq(5870, 243576, 0);
}
