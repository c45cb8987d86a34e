using static aou.atu;

namespace DraviVex.VB;

// Hidden strings reached as IC.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while its
// byte block is empty.
internal static class IC {
    public static string saErrorFatal => ewp[5927] ?? ewq(5927, 243576, 0);
}
