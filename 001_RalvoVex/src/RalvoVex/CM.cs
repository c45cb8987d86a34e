using static aou.atu;

namespace RalvoVex;

// Hidden strings reached as CM.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while its
// byte block is empty.
internal static class CM {
    public static string modNombreModulo => ewp[5934] ?? ewq(5934, 243576, 0);
    public static string ModuloTraduccion => ewp[5935] ?? ewq(5935, 243576, 0);
}
