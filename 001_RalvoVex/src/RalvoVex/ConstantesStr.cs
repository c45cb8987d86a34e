using static aou.atu;

namespace RalvoVex;

// Hidden strings reached as ConstantesStr.X: each member reads its own slot of the vault (aou/atu.3.cs), which throws
// while its byte block is empty; where C# needs a constant, it is its own name.
internal static class ConstantesStr {
    public static string ErrorFormatoFecha => ewp[5875] ?? ewq(5875, 243576, 0);
    public static string ErrorFormatoNumerico => ewp[5876] ?? ewq(5876, 243576, 0);
    public const string VacioString = nameof(VacioString);
}
