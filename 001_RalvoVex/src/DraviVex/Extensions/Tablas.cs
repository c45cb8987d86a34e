using static aou.atu;

namespace DraviVex.Extensions;

// Hidden strings reached as Tablas.X: their text is not in the first commit. Each member reads its own slot of the
// vault (aou/atu.3.cs), which throws with no byte block.
internal static class Tablas {
    public static string Articulo => ewp[6028] ?? ewq(6028, 243576, 0);
}
