using static aou.atu;

namespace AhoraAPI;

// Hidden strings reached as PScript.X (the script source name given in errors): their text is not in the first
// commit. Each member reads its own slot of the vault (aou/atu.3.cs), which throws with no byte block.
internal static class PScript {
    public static string codeFile => ewp[6076] ?? ewq(6076, 243576, 0);
}
