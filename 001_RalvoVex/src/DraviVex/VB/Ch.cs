using static aou.atu;

namespace DraviVex.VB;

// Hidden strings reached as Ch.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while its
// byte block is empty.
internal static class Ch {
    public static string cGuionBajo => ewp[5928] ?? ewq(5928, 243576, 0);
}
