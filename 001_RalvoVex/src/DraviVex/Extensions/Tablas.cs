using static aou.atu;

namespace DraviVex.Extensions;

// Hidden strings reached as Tablas.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws while
// its byte block is empty.
internal static class Tablas {
    public static string Articulo => ewp[6028] ?? ewq(6028, 243576, 0);
}
