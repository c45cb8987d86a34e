using static aou.atu;

namespace DraviVex.Interop;

// Hidden strings reached as Runtime.AxUkv(key): their text is not in the first commit. Each member reads its own slot of
// the vault (aou/atu.3.cs), which throws with no byte block.
// The key picks text in that absent store; with one caller, it has one slot.
internal static class Runtime {
    public static string AxUkv(string key) => ewp[5877] ?? ewq(5877, 243576, 0);
}
