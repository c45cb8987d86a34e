namespace DraviVex
{
    /// <summary>
    /// Language texts stored encoded in the callers.
    /// </summary>
    internal static class Lenguaje
    {
        internal static class DB
        {
            internal static class DeltaDats
            {
                /// <summary>
                /// Turns an encoded text back into its words. Its decoding is not in this build, so
                /// it throws, as a hidden string does.
                /// </summary>
                internal static string _A5W(string codificado) => throw new System.InvalidOperationException(nameof(_A5W));
            }
        }
    }
}
