/*
 * Exposes the culture model's literals as static methods of the nested ModelCulture class, one
 * method per literal, so callers ask for a separator, format or SQL text by method rather than by
 * index. Every method is the same single expression over aou.atu with its own fixed index, and
 * this file holds no state.
 */
namespace RalvoVex.Culture
{
    /// <summary>
    /// The culture model Valor reads its literals from (separators, formats, SQL and boolean
    /// texts).
    /// </summary>
    public static class CultureInfo
    {
        /// <summary>
        /// Every member hands out a hidden string: each reads its own slot of the vault
        /// (aou/atu.3.cs), which throws while its byte block is empty.
        /// </summary>
        public static class ModelCulture
        {
            /// <summary>
            /// ewp is read first at the member's index. Only when that entry is null is ewq called,
            /// with the same index and the same two further arguments that every member here
            /// passes.
            /// </summary>
            public static string Date() => aou.atu.ewp[6077] ?? aou.atu.ewq(6077, 243576, 0);
            public static string DateFormatDB() => aou.atu.ewp[6078] ?? aou.atu.ewq(6078, 243576, 0);
            public static string DateTimeFormatDB() => aou.atu.ewp[6079] ?? aou.atu.ewq(6079, 243576, 0);
            public static string DecimalSeparator() => aou.atu.ewp[6080] ?? aou.atu.ewq(6080, 243576, 0);
            public static string DotSeparator() => aou.atu.ewp[6081] ?? aou.atu.ewq(6081, 243576, 0);
            public static string ESCulture() => aou.atu.ewp[6082] ?? aou.atu.ewq(6082, 243576, 0);
            public static string Empty() => aou.atu.ewp[6083] ?? aou.atu.ewq(6083, 243576, 0);
            public static string False() => aou.atu.ewp[6084] ?? aou.atu.ewq(6084, 243576, 0);
            public static string No() => aou.atu.ewp[6085] ?? aou.atu.ewq(6085, 243576, 0);
            /// <summary>
            /// Indexes run one per member in declaration order, from 6077 for Date up to 6101 for
            /// optsqldateandtime_openpar. A new member needs an index of its own, since two members
            /// sharing one would return the same text.
            /// </summary>
            public static string NumberFormatConversionToDobleString() => aou.atu.ewp[6086] ?? aou.atu.ewq(6086, 243576, 0);
            public static string NumberFormatZeroHex() => aou.atu.ewp[6087] ?? aou.atu.ewq(6087, 243576, 0);
            public static string OperadorValorNoValido() => aou.atu.ewp[6088] ?? aou.atu.ewq(6088, 243576, 0);
            public static string SqlDelimiter() => aou.atu.ewp[6089] ?? aou.atu.ewq(6089, 243576, 0);
            public static string SqlEmpty() => aou.atu.ewp[6090] ?? aou.atu.ewq(6090, 243576, 0);
            public static string SqlNull() => aou.atu.ewp[6091] ?? aou.atu.ewq(6091, 243576, 0);
            public static string True() => aou.atu.ewp[6092] ?? aou.atu.ewq(6092, 243576, 0);
            public static string TrueCaps() => aou.atu.ewp[6093] ?? aou.atu.ewq(6093, 243576, 0);
            public static string USCulture() => aou.atu.ewp[6094] ?? aou.atu.ewq(6094, 243576, 0);
            public static string ValorNumericoToString() => aou.atu.ewp[6095] ?? aou.atu.ewq(6095, 243576, 0);
            public static string ValoresNoNumericos() => aou.atu.ewp[6096] ?? aou.atu.ewq(6096, 243576, 0);
            public static string Year1111() => aou.atu.ewp[6097] ?? aou.atu.ewq(6097, 243576, 0);
            public static string Yes() => aou.atu.ewp[6098] ?? aou.atu.ewq(6098, 243576, 0);
            public static string Zero() => aou.atu.ewp[6099] ?? aou.atu.ewq(6099, 243576, 0);
            /// <summary>
            /// The closing member is declared and indexed before the opening one: close reads 6100
            /// and open reads 6101.
            /// </summary>
            public static string optsqldateandtime_closepar() => aou.atu.ewp[6100] ?? aou.atu.ewq(6100, 243576, 0);
            public static string optsqldateandtime_openpar() => aou.atu.ewp[6101] ?? aou.atu.ewq(6101, 243576, 0);
        }
    }
}
