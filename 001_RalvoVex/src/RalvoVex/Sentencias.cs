using static aou.atu;

namespace RalvoVex;

// Hidden strings reached as Sentencias.X: their text is not in the first commit. Each member reads its own slot of
// the vault (aou/atu.3.cs), which throws with no byte block.
internal static class Sentencias {
    public static string tbo => ewp[5933] ?? ewq(5933, 243576, 0);
}
