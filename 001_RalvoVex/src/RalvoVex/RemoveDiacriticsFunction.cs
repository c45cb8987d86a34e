/*
 * Provides a filter function that removes accent marks from a string, so accented and plain text
 * compare equal. Its name comes from the same call GridFilterSubstitutor uses when it wraps
 * Contains, StartsWith and EndsWith operands, so each wrapped operand is cleaned before
 * comparison.
 */
using System;
using DevExpress.Data.Filtering;
using System.Text;
using System.Globalization;


namespace RalvoVex

{
    // elimina acentos y tildes para poder ignorar tildes y acentos en las búsquedas
    // Aplica sobre: RalvoVex.GridFilterSubstitutor (función directa, una sola función a evaluar)
    public sealed class RemoveDiacriticsFunction : ICustomFunctionOperator 
    {

        object ICustomFunctionOperator.Evaluate(params object[] operands)
        {
            // Only the first operand is used; a non-string operand makes this cast throw
            // InvalidCastException, while null yields an empty string.
            var text = (string)operands[0];
            if (text == null)
                return string.Empty;
             

            // FormKD splits accented letters into a base letter plus combining marks, so "á"
            // becomes "a" followed by a combining acute accent, which the loop then drops, leaving
            // "a".
            var normalisedString = text.Normalize(NormalizationForm.FormKD); 
            var stringBuilder = new StringBuilder(capacity: normalisedString.Length); 

            for (int i = 0; i < normalisedString.Length; i++)
            {
                char c = normalisedString[i];

                var unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(c); 
                // Nonspacing, spacing combining and enclosing marks are all treated as diacritics
                // and skipped; every other character is kept.
                var isADiacritic = unicodeCategory == UnicodeCategory.NonSpacingMark
                                   || unicodeCategory == UnicodeCategory.SpacingCombiningMark
                                   || unicodeCategory == UnicodeCategory.EnclosingMark;

                if (isADiacritic)
                    continue;

                if (unicodeCategory == UnicodeCategory.MathSymbol)
                    stringBuilder.Append(c);
                else
                    /* character is neither a diacritic nor math symbol */
                    stringBuilder.Append(c);

            }

            return stringBuilder.ToString();
        }

        string ICustomFunctionOperator.Name
        {
            get
            {
                // This name must equal the one in the Custom operators that GridFilterSubstitutor
                // builds, or those operators will not match this function.
                return aou.atu.eY();
            }
        }

        Type ICustomFunctionOperator.ResultType(params Type[] operands)
        {
            return typeof(string);
        }
    }
}
