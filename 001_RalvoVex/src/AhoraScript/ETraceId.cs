using static aou.atu;

namespace AhoraScript;

// Hidden strings reached as ETraceId.X (the trace sources): each member reads its own slot of the vault (aou/atu.3.cs),
// which throws while its byte block is empty.
internal static class ETraceId {
    public static string ETrace_General => ewp[6074] ?? ewq(6074, 243576, 0);
}
