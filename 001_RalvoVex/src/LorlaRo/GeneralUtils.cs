using DsUtil;

namespace LorlaRo
{
    /// <summary>
    /// Small helpers shared by the controls.
    /// </summary>
    public static class GeneralUtils
    {
        /// <summary>
        /// The edit mask for one of the AhoraMascara kinds: the standard format of that kind of value
        /// (currency, short date, general date and time, number, percentage). Any other text is taken
        /// as a mask already.
        /// </summary>
        public static string EquivalenceMask(string mascara)
        {
            switch (mascara)
            {
                case AhoraMascara.Currency: return "c2";
                case AhoraMascara.Date: return "d";
                case AhoraMascara.DateTime: return "g";
                case AhoraMascara.Numeric: return "n2";
                case AhoraMascara.Percentage: return "p";
                default: return mascara;
            }
        }
    }
}
