using static aou.atu;

namespace TorvoDex;

// Hidden strings reached as CHeaderParams.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws
// while its byte block is empty.
internal static class CHeaderParams {
    public static string HEADER_AUTHORIZATION_TOKEN_LOGIN => ewp[5874] ?? ewq(5874, 243576, 0);
}
