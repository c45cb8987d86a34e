// The string.Split overload with a single string separator that .NET Core has and net48 lacks, for the call sites written against it.
internal static class StringSplitPolyfills {
    public static string[] Split(this string texto, string separador, StringSplitOptions opciones = StringSplitOptions.None) {
        if (string.IsNullOrEmpty(separador)) return opciones.HasFlag(StringSplitOptions.RemoveEmptyEntries) && texto.Length == 0 ? new string[0] : new[] { texto };
        return texto.Split(new[] { separador }, opciones);
    }
}
