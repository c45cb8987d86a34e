using static aou.atu;

namespace DraviVex.VB;

// Hidden strings reached as Ch.X: their text is not in the first commit. Each member reads its own slot of
// the vault (aou/atu.3.cs), which throws with no byte block.
internal static class Ch {
    public static string cGuionBajo => ewp[5928] ?? ewq(5928, 243576, 0);
}
