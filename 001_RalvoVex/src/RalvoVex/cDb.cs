using static aou.atu;

namespace RalvoVex;

// Hidden strings reached as cDb.X: their text is not in the first commit. Each member reads its own slot of
// the vault (aou/atu.3.cs), which throws with no byte block.
internal static class cDb {
    public static string NullData => ewp[5932] ?? ewq(5932, 243576, 0);
}
