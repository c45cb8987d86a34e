using static aou.atu;

namespace TorvoDex;

// Hidden strings reached as CHeaderParams.X: their text is not in the first commit. Each member reads its own slot of
// the vault (aou/atu.3.cs), which throws with no byte block.
internal static class CHeaderParams {
    public static string HEADER_AUTHORIZATION_TOKEN_LOGIN => ewp[5874] ?? ewq(5874, 243576, 0);
}
