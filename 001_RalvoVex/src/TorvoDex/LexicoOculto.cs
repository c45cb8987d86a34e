/*
 * Groups hidden strings by area under one nested holder per group: an instance for Cache and
 * static classes for the rest. Each member names its slot as a literal, and the slots run without
 * gaps from 5628 to 5662 across all groups in declaration order. A caller reaches a string through
 * its group, as LexicoOculto.Sistema.EstadoConexion.
 */
using static aou.atu;

namespace TorvoDex;

// Hidden strings reached as LexicoOculto.Group.X: each member reads its own slot of the vault (aou/atu.3.cs), which
// throws while its byte block is empty.
// Cache holds a member named Cache, which a nested class can't declare, so it is one instance.
internal static class LexicoOculto {
    /// <summary>
    /// Created once with the outer class, but it holds no strings itself: every property below
    /// reads its slot again on each access.
    /// </summary>
    public static readonly CacheNames Cache = new CacheNames();
    public sealed class CacheNames {
        /// <summary>
        /// First slot of the range; this group takes fifteen slots, 5628 to 5642, and Databases
        /// continues at 5643.
        /// </summary>
        public string Cache => ewp[5628] ?? ewq(5628, 243576, 0);
        public string CachearErrorAplicacion => ewp[5629] ?? ewq(5629, 243576, 0);
        public string DirStorageOptions => ewp[5630] ?? ewq(5630, 243576, 0);
        public string Empleados => ewp[5631] ?? ewq(5631, 243576, 0);
        public string EmpresaAsociada => ewp[5632] ?? ewq(5632, 243576, 0);
        public string ErrorActualizarCacheAplicar => ewp[5633] ?? ewq(5633, 243576, 0);
        public string ErrorActualizarCacheSesion => ewp[5634] ?? ewq(5634, 243576, 0);
        public string EsAdministrador => ewp[5635] ?? ewq(5635, 243576, 0);
        public string LogRefrescoAplicacion => ewp[5636] ?? ewq(5636, 243576, 0);
        public string ModuleAssigned => ewp[5637] ?? ewq(5637, 243576, 0);
        public string RefrescoAplicacion => ewp[5638] ?? ewq(5638, 243576, 0);
        public string StartsWithTable6 => ewp[5639] ?? ewq(5639, 243576, 0);
        public string StoreCargaAplicacion => ewp[5640] ?? ewq(5640, 243576, 0);
        public string StoreRefrescoAplicacion => ewp[5641] ?? ewq(5641, 243576, 0);
        public string TimeOutSql => ewp[5642] ?? ewq(5642, 243576, 0);
    }
    public static class Databases {
        public static string TODAS => ewp[5643] ?? ewq(5643, 243576, 0);
    }
    /// <summary>
    /// Two slots, 5644 and 5645, between Databases and Dispatcher.
    /// </summary>
    public static class DbQueryBuilder {
        public static string LogCacheSchema => ewp[5644] ?? ewq(5644, 243576, 0);
        public static string RefrescarCacheSchema => ewp[5645] ?? ewq(5645, 243576, 0);
    }
    public static class Dispatcher {
        public static string Params => ewp[5646] ?? ewq(5646, 243576, 0);
    }
    /// <summary>
    /// Two slots, 5647 and 5648, following the single slot of Dispatcher.
    /// </summary>
    public static class Server {
        public static string SrvGestionWarning => ewp[5647] ?? ewq(5647, 243576, 0);
        public static string SrvGestionWarningReintento => ewp[5648] ?? ewq(5648, 243576, 0);
    }
    /// <summary>
    /// The largest group, fourteen members on slots 5649 to 5662. Its last member holds the highest
    /// slot this file uses.
    /// </summary>
    public static class Sistema {
        public static string AdminPermitirCambiosGrid => ewp[5649] ?? ewq(5649, 243576, 0);
        public static string ConnectEmpresaError => ewp[5650] ?? ewq(5650, 243576, 0);
        public static string ErrorConexionConectaEmpresa => ewp[5651] ?? ewq(5651, 243576, 0);
        public static string EstadoConexion => ewp[5652] ?? ewq(5652, 243576, 0);
        public static string FormatoIdProceso => ewp[5653] ?? ewq(5653, 243576, 0);
        public static string FrmConectaEmpresa => ewp[5654] ?? ewq(5654, 243576, 0);
        public static string KbSessionConectaEmpresa => ewp[5655] ?? ewq(5655, 243576, 0);
        public static string MsgSQLTRanFallo => ewp[5656] ?? ewq(5656, 243576, 0);
        public static string MsgSQLTranSQLVal => ewp[5657] ?? ewq(5657, 243576, 0);
        public static string NoEjecutaDameValorCampo => ewp[5658] ?? ewq(5658, 243576, 0);
        public static string NoOpcionSet => ewp[5659] ?? ewq(5659, 243576, 0);
        public static string ProcesoConectaEmpresa => ewp[5660] ?? ewq(5660, 243576, 0);
        public static string SpEjecutaConectarEmpresa => ewp[5661] ?? ewq(5661, 243576, 0);
        public static string SpExecuteEscribirConf => ewp[5662] ?? ewq(5662, 243576, 0);
    }
}
