using static aou.atu;

namespace RalvoVex;

// Hidden strings reached as cDb.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while its
// byte block is empty.
internal static class cDb {
    public static string NullData => ewp[5932] ?? ewq(5932, 243576, 0);
}
