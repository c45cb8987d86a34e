using static aou.atu;

namespace TorvoDex;

// Hidden strings reached as CInforSVN.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while
// its byte block is empty.
internal static class CInforSVN {
    public static string TAG_COMMIT_LOG_PREFIX => ewp[5871] ?? ewq(5871, 243576, 0);
    public static string TAG_PLANTILLA_AVISO => ewp[5872] ?? ewq(5872, 243576, 0);
}
