using static aou.atu;

namespace AhoraAPI;

// Hidden strings reached as PScript.X (the script source name given in errors): each member reads its own slot of the
// vault (aou/atu.3.cs), which throws while its byte block is empty.
internal static class PScript {
    public static string codeFile => ewp[6076] ?? ewq(6076, 243576, 0);
}
