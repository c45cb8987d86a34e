using static aou.atu;

namespace TorvoDex.Flujos;

// Hidden strings reached as ParametroFacNoCobrado.X: each member reads its own slot of the vault (aou/atu.3.cs), which
// throws while its byte block is empty.
internal static class ParametroFacNoCobrado {
    public static string EfacturaActiva => ewp[6023] ?? ewq(6023, 243576, 0);
    public static string EfacturaActivaSRV => ewp[6024] ?? ewq(6024, 243576, 0);
    public static string EfacturaSRVAPI => ewp[6025] ?? ewq(6025, 243576, 0);
    public static string EfacturaSRVNombreHost => ewp[6026] ?? ewq(6026, 243576, 0);
    public static string EfacturaSRVNombreIP => ewp[6027] ?? ewq(6027, 243576, 0);
}
