using static aou.atu;

namespace RalvoVex;

// Hidden strings reached as Sentencias.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws
// while its byte block is empty.
internal static class Sentencias {
    public static string tbo => ewp[5933] ?? ewq(5933, 243576, 0);
}
