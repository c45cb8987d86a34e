namespace DsUtil
{
    /// <summary>
    /// The edit masks a grid column can name in EditMask (CntGridUsuario.SetColumnEditMask switches
    /// on them; LorlaRo.GeneralUtils.EquivalenceMask turns them into an edit mask). Each value is its
    /// own name.
    /// </summary>
    public static class AhoraMascara
    {
        public const string DaysAgo = nameof(DaysAgo);
        public const string Currency = nameof(Currency);
        public const string Date = nameof(Date);
        public const string DateTime = nameof(DateTime);
        public const string Numeric = nameof(Numeric);
        public const string Percentage = nameof(Percentage);
    }
}
