/*
 * Exposes twenty strings as static properties of CAhoraAPI, read as CAhoraAPI.X with no
 * parentheses, using ewp and ewq, which this directive brings into scope. The slots run without a
 * gap from 5841 to 5860, one per member in the order written. A null entry in ewp sends the same
 * number, together with 243576 and 0, to ewq.
 */
using static aou.atu;

namespace TorvoDex;

// Hidden strings reached as CAhoraAPI.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while
// its byte block is empty.
internal static class CAhoraAPI {
    /// <summary>
    /// Each read of a property evaluates its expression again. CAhoraAPI keeps no copy, so a value
    /// that first comes back from ewq is found again only if ewp holds it afterwards.
    /// </summary>
    public static string APIA_ROUTE => ewp[5841] ?? ewq(5841, 243576, 0);
    public static string RES_PROP_BTERMINADO => ewp[5842] ?? ewq(5842, 243576, 0);
    public static string RES_PROP_DETALLE => ewp[5843] ?? ewq(5843, 243576, 0);
    public static string RES_PROP_ERRORES => ewp[5844] ?? ewq(5844, 243576, 0);
    public static string RES_PROP_MENSAJE => ewp[5845] ?? ewq(5845, 243576, 0);
    public static string RES_PROP_NPORCENTAJE => ewp[5846] ?? ewq(5846, 243576, 0);
    public static string RES_PROP_STRAVISO => ewp[5847] ?? ewq(5847, 243576, 0);
    public static string RES_PROP_STRAVISO_VERSION => ewp[5848] ?? ewq(5848, 243576, 0);
    public static string RES_PROP_STRERROR => ewp[5849] ?? ewq(5849, 243576, 0);
    public static string RES_PROP_STRMENSAJEPORCENTAJE => ewp[5850] ?? ewq(5850, 243576, 0);
    public static string RES_PROP_VERSIONES => ewp[5851] ?? ewq(5851, 243576, 0);
    public static string RES_VALUE_OBJETO_VERSION => ewp[5852] ?? ewq(5852, 243576, 0);
    public static string URL_GET_DESCARGA => ewp[5853] ?? ewq(5853, 243576, 0);
    public static string URL_GET_EJECUTABLE => ewp[5854] ?? ewq(5854, 243576, 0);
    public static string URL_GET_INFO_VERSION_ENVIARWH => ewp[5855] ?? ewq(5855, 243576, 0);
    public static string URL_GET_INFO_VERSION_REINTENTO => ewp[5856] ?? ewq(5856, 243576, 0);
    public static string URL_GET_URL_DESCARGAS => ewp[5857] ?? ewq(5857, 243576, 0);
    public static string URL_GET_VERSIONSVN => ewp[5858] ?? ewq(5858, 243576, 0);
    public static string URL_MONITORIZA_VERSION => ewp[5859] ?? ewq(5859, 243576, 0);
    public static string URL_POST_LOGIN => ewp[5860] ?? ewq(5860, 243576, 0);
}
