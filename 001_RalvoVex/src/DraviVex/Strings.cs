namespace DraviVex
{
    /// <summary>
    /// Numbered texts of the first-run setup trace (ConfiguradorDatabase), 0 to 8. They are hidden: each
    /// reads its own slot of the vault (aou/atu.3.cs), which throws with no byte block.
    /// </summary>
    internal static class Strings
    {
        internal static string Items(int indice) => aou.atu.ewp[6102 + indice] ?? aou.atu.ewq(6102 + indice, 243576, 0);
    }
}
