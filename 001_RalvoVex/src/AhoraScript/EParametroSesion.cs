using static aou.atu;

namespace AhoraScript;

// Hidden strings reached as EParametroSesion.X (the session parameter names): each member reads its own slot of the
// vault (aou/atu.3.cs), which throws while its byte block is empty.
internal static class EParametroSesion {
    public static string MuestraConsultasGuardadas => ewp[6073] ?? ewq(6073, 243576, 0);
}
