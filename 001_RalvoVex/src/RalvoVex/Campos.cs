using static aou.atu;

namespace RalvoVex;

// Hidden strings reached as Campos.X: their text is not in the first commit. Each member reads its own slot of
// the vault (aou/atu.3.cs), which throws with no byte block.
internal static class Campos {
    public static string Caption => ewp[5936] ?? ewq(5936, 243576, 0);
    public static string Data => ewp[5937] ?? ewq(5937, 243576, 0);
}
