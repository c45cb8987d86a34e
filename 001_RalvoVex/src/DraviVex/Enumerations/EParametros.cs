using static aou.atu;

namespace DraviVex.Enumerations;

// Hidden strings: names of session parameters read by TorvoDex/FrmActualizaciones.cs. Each member reads its own slot
// of the vault (aou/atu.3.cs), which throws while its byte block is empty.
internal static class EParametros {
    public static string eParam_APIServer_URL_AhoraAPI => ewp[6017] ?? ewq(6017, 243576, 0);
    public static string eParam_Utilidades_CategoriaAplicacion => ewp[6018] ?? ewq(6018, 243576, 0);
}
