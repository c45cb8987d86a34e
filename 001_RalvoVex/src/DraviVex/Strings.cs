namespace DraviVex
{
    /// <summary>
    /// Numbered texts of the first-run setup trace (ConfiguradorDatabase). They are hidden like the
    /// vault's and absent from this build, so reading one throws.
    /// </summary>
    internal static class Strings
    {
        internal static string Items(int indice) => throw new System.InvalidOperationException(nameof(Strings) + "." + nameof(Items) + "(" + indice + "): hidden text, not in this build");
    }
}
