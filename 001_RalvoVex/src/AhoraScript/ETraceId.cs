using static aou.atu;

namespace AhoraScript;

// Hidden strings reached as ETraceId.X (the trace sources): their text is not in the first commit. Each member reads
// its own slot of the vault (aou/atu.3.cs), which throws with no byte block.
internal static class ETraceId {
    public static string ETrace_General => ewp[6074] ?? ewq(6074, 243576, 0);
}
