namespace RalvoVex.Culture
{
    /// <summary>
    /// The culture model Valor reads its literals from (separators, formats, SQL and boolean
    /// texts).
    /// </summary>
    public static class CultureInfo
    {
        /// <summary>
        /// Every member hands out a string whose text is hidden like the vault's and absent from
        /// this build, so each call throws instead of returning text.
        /// </summary>
        public static class ModelCulture
        {
            public static string Date() => Oculto(nameof(Date));
            public static string DateFormatDB() => Oculto(nameof(DateFormatDB));
            public static string DateTimeFormatDB() => Oculto(nameof(DateTimeFormatDB));
            public static string DecimalSeparator() => Oculto(nameof(DecimalSeparator));
            public static string DotSeparator() => Oculto(nameof(DotSeparator));
            public static string ESCulture() => Oculto(nameof(ESCulture));
            public static string Empty() => Oculto(nameof(Empty));
            public static string False() => Oculto(nameof(False));
            public static string No() => Oculto(nameof(No));
            public static string NumberFormatConversionToDobleString() => Oculto(nameof(NumberFormatConversionToDobleString));
            public static string NumberFormatZeroHex() => Oculto(nameof(NumberFormatZeroHex));
            public static string OperadorValorNoValido() => Oculto(nameof(OperadorValorNoValido));
            public static string SqlDelimiter() => Oculto(nameof(SqlDelimiter));
            public static string SqlEmpty() => Oculto(nameof(SqlEmpty));
            public static string SqlNull() => Oculto(nameof(SqlNull));
            public static string True() => Oculto(nameof(True));
            public static string TrueCaps() => Oculto(nameof(TrueCaps));
            public static string USCulture() => Oculto(nameof(USCulture));
            public static string ValorNumericoToString() => Oculto(nameof(ValorNumericoToString));
            public static string ValoresNoNumericos() => Oculto(nameof(ValoresNoNumericos));
            public static string Year1111() => Oculto(nameof(Year1111));
            public static string Yes() => Oculto(nameof(Yes));
            public static string Zero() => Oculto(nameof(Zero));
            public static string optsqldateandtime_closepar() => Oculto(nameof(optsqldateandtime_closepar));
            public static string optsqldateandtime_openpar() => Oculto(nameof(optsqldateandtime_openpar));

            private static string Oculto(string nombre) => throw new System.InvalidOperationException(nameof(ModelCulture) + "." + nombre + ": hidden text, not in this build");
        }
    }
}
