using static aou.atu;

namespace DraviVex.Interop;

// Hidden strings reached as Runtime.AxUkv(key): each member reads its own slot of the vault (aou/atu.3.cs), which
// throws while its byte block is empty.
// The key picks a text in the vault; with one caller, it has one slot.
internal static class Runtime {
    public static string AxUkv(string key) => ewp[5877] ?? ewq(5877, 243576, 0);
}
