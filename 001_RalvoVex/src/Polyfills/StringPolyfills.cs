// The string overloads with a StringComparison that .NET Core has and net48 lacks, for the call sites written against them.
using System.Text;

internal static class StringPolyfills {
    public static bool Contains(this string texto, string valor, StringComparison comparacion) => texto.IndexOf(valor, comparacion) >= 0;

    public static string Replace(this string texto, string antiguo, string nuevo, StringComparison comparacion) {
        if (antiguo.Length == 0) throw new ArgumentException(nameof(antiguo));
        var resultado = new StringBuilder();
        int desde = 0, pos;
        while ((pos = texto.IndexOf(antiguo, desde, comparacion)) >= 0) {
            resultado.Append(texto, desde, pos - desde).Append(nuevo);
            desde = pos + antiguo.Length;
        }
        return resultado.Append(texto, desde, texto.Length - desde).ToString();
    }
}
