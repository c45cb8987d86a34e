/*
 * Hands out sixteen strings through parameterless static methods with a _Get suffix, so callers
 * write CErrores.X_Get(). Each method indexes ewp, which this directive brings into scope, at its
 * own slot from 5806 to 5821 in declaration order. When that entry is null, the method calls ewq
 * with the slot, 243576 and 0.
 */
using static aou.atu;

namespace TorvoDex;

// Hidden strings reached as CErrores.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while
// its byte block is empty.
internal static class CErrores {
    /// <summary>
    /// Slot 5806 starts right after 5805, the last slot CMens uses. GRAVE_Get at 5820 and
    /// PREGUNTA_Get at 5821 close the run, and CEventos begins at 5822.
    /// </summary>
    public static string CONN_ERROR_COMPROBANDO_VERSION_PERMISOS_NOADMIN_Get() => ewp[5806] ?? ewq(5806, 243576, 0);
    public static string CONN_ERROR_CONEXION_AHORAAPI_Get() => ewp[5807] ?? ewq(5807, 243576, 0);
    public static string CONN_ERROR_PARAM_API_SERVER_URL_Get() => ewp[5808] ?? ewq(5808, 243576, 0);
    public static string ERROR_AHORAAPI_DESCARGA_Get() => ewp[5809] ?? ewq(5809, 243576, 0);
    public static string ERROR_AHORAAPI_EJECUTABLE_Get() => ewp[5810] ?? ewq(5810, 243576, 0);
    public static string ERROR_AHORAAPI_GENERICO_Get() => ewp[5811] ?? ewq(5811, 243576, 0);
    public static string ERROR_AHORAAPI_URL_DESCARGAS_Get() => ewp[5812] ?? ewq(5812, 243576, 0);
    public static string ERROR_AHORAAPI_WH_DESCARGAS_Get() => ewp[5813] ?? ewq(5813, 243576, 0);
    public static string ERROR_AHORAAPI_WH_REINTENTO_Get() => ewp[5814] ?? ewq(5814, 243576, 0);
    public static string ERROR_DEVUELTO_A_MANO_por_AHORAAPI_DESCONOCIDO_Get() => ewp[5815] ?? ewq(5815, 243576, 0);
    public static string ERROR_DEVUELTO_A_MANO_por_CONEXION_DESCONOCIDO_Get() => ewp[5816] ?? ewq(5816, 243576, 0);
    public static string ERROR_DEVUELTO_A_MANO_por_ENDPOINT_CONEXION_RECHAZADA_Get() => ewp[5817] ?? ewq(5817, 243576, 0);
    public static string ERROR_DEVUELTO_A_MANO_por_JWT_ERROR_Get() => ewp[5818] ?? ewq(5818, 243576, 0);
    public static string GRAVE_DEVUELTO_A_MANO_por_VERSION_COD_ERROR_APLICACION_Get() => ewp[5819] ?? ewq(5819, 243576, 0);
    public static string GRAVE_Get() => ewp[5820] ?? ewq(5820, 243576, 0);
    public static string PREGUNTA_Get() => ewp[5821] ?? ewq(5821, 243576, 0);
}
