using static aou.atu;

namespace RalvoVex;

// Hidden strings reached as AhoraConstantes.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws
// while its byte block is empty.
internal static class AhoraConstantes {
    public static string COLUMNEDIT_TEXLARGO => ewp[5929] ?? ewq(5929, 243576, 0);
    public static string Notas_Existen => ewp[5930] ?? ewq(5930, 243576, 0);
    public static string vbNullString => ewp[5931] ?? ewq(5931, 243576, 0);
}
