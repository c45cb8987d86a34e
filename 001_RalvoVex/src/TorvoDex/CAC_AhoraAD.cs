using static aou.atu;

namespace TorvoDex;

// Hidden strings reached as CAC_AhoraAD.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws
// while its byte block is empty.
internal static class CAC_AhoraAD {
    public static string CLIENT_ID => ewp[5873] ?? ewq(5873, 243576, 0);
}
