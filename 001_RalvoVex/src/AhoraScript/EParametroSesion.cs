using static aou.atu;

namespace AhoraScript;

// Hidden strings reached as EParametroSesion.X (the session parameter names): their text is not in the first commit.
// Each member reads its own slot of the vault (aou/atu.3.cs), which throws with no byte block.
internal static class EParametroSesion {
    public static string MuestraConsultasGuardadas => ewp[6073] ?? ewq(6073, 243576, 0);
}
