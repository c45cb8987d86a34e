using static aou.atu;

namespace DraviVex.VB;

// Hidden strings reached as IC.X: their text is not in the first commit. Each member reads its own slot of
// the vault (aou/atu.3.cs), which throws with no byte block.
internal static class IC {
    public static string saErrorFatal => ewp[5927] ?? ewq(5927, 243576, 0);
}
