using static aou.atu;

namespace RalvoVex;

// Hidden strings reached as Campos.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while
// its byte block is empty.
internal static class Campos {
    public static string Caption => ewp[5936] ?? ewq(5936, 243576, 0);
    public static string Data => ewp[5937] ?? ewq(5937, 243576, 0);
}
