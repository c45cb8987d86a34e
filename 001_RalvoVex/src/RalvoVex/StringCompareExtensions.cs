using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace RalvoVex
{
    /// <summary>
    /// Text comparison in the style of the VB Like operator.
    /// </summary>
    public static class StringCompareExtensions
    {
        /// <summary>
        /// Binary (case-sensitive) Like: * any run, ? one character, # one digit, [list] and
        /// [!list] one character in or out of the list. A null text compares as empty.
        /// </summary>
        public static bool IsLike(this string texto, string patron) => LikeOperator.LikeString(texto ?? "", patron ?? "", CompareMethod.Binary);
    }
}
