/*
 * VB string functions, mostly forwarding to Microsoft.VisualBasic.Strings, with VbCompareMethod
 * cast straight onto CompareMethod. Format carries its own logic: it chooses a path by the Valor's
 * kind (true numeric, numeric, date) and by the Style, rewriting date styles into .NET patterns
 * before formatting. MonthName and WeekdayName build a date with DateTime.DateSerial and format it
 * in the current culture. The StrConv overloads exchange text for arrays of character codes.
 */
using LorlaRo;
using System;
using System.Globalization;
using System.Linq;

namespace DraviVex.VBA
{
    public class Strings
    {
		#region Replace

        public static string Replace(string Expression,
            string Find,
            string Replacement,
            int Start = 1,
            int Count = -1,
            VbCompareMethod Compare = VbCompareMethod.vbBinaryCompare)
        {
            // Start is one-based.
            return Microsoft.VisualBasic.Strings.Replace(Expression, Find, Replacement, Start, Count, (Microsoft.VisualBasic.CompareMethod)Compare);
        }
        #endregion

		#region Format
        public static string Format(Valor Expression, string Style = "")
        {
            // An expression whose text equals A.U.c() returns that value no matter what the Style
            // is.
            if (Expression.ToString() == A.U.c()) return A.U.c();

            // The branches are tried in order, so a Valor that is both true numeric and matches a
            // later case always takes this first branch.
            if (Expression.IsTrueNumeric() && Style.Contains(A.U.cB()))
            {
                var dValue = (decimal)Expression;
                if (Style == Constantes.cFmt_Num0)
                {
                    // Floor rounds toward negative infinity, so 3.7 gives 3 and -1.2 gives -2; a
                    // value outside the int range makes the cast throw OverflowException.
                    dValue = System.Math.Floor(dValue);
                    return ((int)dValue).ToString(A.U.aE());
                }
                return Microsoft.VisualBasic.Strings.Format(dValue, Style);
            }
            else if (Expression.IsNumeric() && Style.Contains(A.U.cB()))
            {
                return Microsoft.VisualBasic.Strings.Format((decimal)Expression, Style);
            }
            else if (Expression.IsDate() && (Style.ToLower().Contains(A.U.Ic())
                                    || Style.ToLower().Contains(A.U.ID())
                                    || Style.ToLower().Contains(A.U.Id())
                                    || Style.ToLower().Contains(A.U.IE())
                                    || Style.ToLower().Contains(A.U.Ie())))
            {
                // The chained replacements run before the whole-style comparisons below, so those
                // comparisons see the rewritten Style; the order of the Replace calls matters
                // because later ones act on the output of earlier ones.
                Style = Style.Replace(A.U.IF(), A.U.ak()).Replace(A.U.If(), A.U.IG()).Replace(A.U.Ig(), A.U.IH()).Replace(A.U.Ih(), A.U.II()).Replace(A.U.Ii(), A.U.IJ()).Replace(A.U.Ij(), A.U.IK()).Replace(A.U.Ik(), A.U.an()).Replace(A.U.IL(), A.U.Il()).Replace(A.U.IK(), A.U.an());
                if (Style.ToLower() == A.U.IE())
                {
                    Style = A.U.IM();
                }

                if (Style.ToLower() == A.U.Im())
                {
                    Style = A.U.aM();
                }

                if (Style.ToLower() == A.U.IN())
                {
                    Style = A.U.In();
                }

                if (Style.ToLower() == A.U.IO())
                {
                    Style = A.U.ef();
                }

                if (Style.ToLower() == A.U.Io())
                {
                    Style = A.U.IP();
                }

                // Converted only after the Style rewriting; a value Convert cannot read as a date
                // throws here.
                var d_date = System.Convert.ToDateTime(Expression.ToObject());
                // These two comparisons are case-sensitive, unlike the lowered ones above.
                if (Style == A.U.Ip())
                {
                    Style = A.U.IQ();
                }

                if (Style == A.U.Iq())
                {
                    Style = A.U.IR();
                }

                // The rewritten Style is used as a .NET custom date pattern under the current
                // culture.
                return d_date.ToString(Style);
            }
            else if (Expression.IsTrueNumeric())
            {
                return Microsoft.VisualBasic.Strings.Format((decimal)Expression, Style);
            }
            else if (Style == Constantes.cFmt_Num0
                  || Style == Constantes.cFmt_Num1
                  || Style == Constantes.cFmt_Num2
                  || Style == Constantes.cFmt_Num3
                  || Style == Constantes.cFmt_Num4
                  || Style == Constantes.cFmt_Num5
                  || Style == Constantes.cFmt_Num6
                  || Style == Constantes.cFmt_Num7
                  || Style == Constantes.cFmt_Num8
                  || Style == Constantes.cFmt_Num9
                  || Style == Constantes.cFmt_Num10
                  || Style == Constantes.cFmt_Num11
                  || Style == Constantes.cFmt_Num12
                  || Style == Constantes.cFmt_NumStd
                  || Style == Constantes.cFmt_Eur
                  || Style == Constantes.cFmt_TotalEur
                  || Style == Constantes.cFmt_Eur5)
            {
                // For these numeric styles, text that is neither a number nor a date comes back
                // unchanged.
                if (!Expression.IsNumeric() && !Expression.IsDate()) return Expression.ToString();

                if (Expression.IsDate())
                {
                    // A date is formatted as its OLE Automation serial number, so the numeric
                    // style applies to the day count.
                    return Microsoft.VisualBasic.Strings.Format(Expression.ToDateTime().ToOADate(), Style);
                }

                return Microsoft.VisualBasic.Strings.Format(Expression.ToString(), Style);
            }
            else if (Style == Constantes.cFmt_Date)
            {
                if (Expression.IsNumeric())
                {
                    // A number is read as an OLE Automation date: 0 is 30 December 1899 and 1 is
                    // the day after.
                    return Microsoft.VisualBasic.Strings.Format(System.DateTime.FromOADate(System.Convert.ToDouble(Expression.ToObject())), Style);
                }

                return Microsoft.VisualBasic.Strings.Format(Expression.ToString(), Style);
            }
            else if (Expression.IsNumeric() && ((Valor)Style).IsNumeric())
            {
                return Microsoft.VisualBasic.Strings.Format((decimal)Expression, Style);
            }

            // Everything else formats the text form of the Valor.
            return Microsoft.VisualBasic.Strings.Format(Expression.ToString(), Style);
        }
        #endregion

        #region FormatNumber
        public static string FormatNumber(string str, int numDigitsAfterDecimal = -1, int includeLeadingDigit = -2, int useParensForNegativeNumber = -2, int groupDigits = -2)
        {
            // VB tri-state codes map as 0 to False and -1 to True, and anything else, including
            // the -2 default, to UseDefault.
            Microsoft.VisualBasic.TriState tsLeadingDigit = Microsoft.VisualBasic.TriState.UseDefault;
            if (includeLeadingDigit == 0) tsLeadingDigit = Microsoft.VisualBasic.TriState.False;
            if (includeLeadingDigit == -1) tsLeadingDigit = Microsoft.VisualBasic.TriState.True;

            Microsoft.VisualBasic.TriState tsParens = Microsoft.VisualBasic.TriState.UseDefault;
            if (useParensForNegativeNumber == 0) tsParens = Microsoft.VisualBasic.TriState.False;
            if (useParensForNegativeNumber == -1) tsParens = Microsoft.VisualBasic.TriState.True;

            Microsoft.VisualBasic.TriState tsDigit = Microsoft.VisualBasic.TriState.UseDefault;
            if (groupDigits == 0) tsDigit = Microsoft.VisualBasic.TriState.False;
            if (groupDigits == -1) tsDigit = Microsoft.VisualBasic.TriState.True;

            // A numDigitsAfterDecimal of -1 is passed as is.
            return Microsoft.VisualBasic.Strings.FormatNumber(str, numDigitsAfterDecimal, tsLeadingDigit, tsParens, tsDigit);
        }
        #endregion

        #region Left
        public static string Left(string str, int Length)
        {
            return Microsoft.VisualBasic.Strings.Left(str, Length);
        }
        #endregion

        #region Right
        public static string Right(string str, int Length)
        {
            return Microsoft.VisualBasic.Strings.Right(str, Length);
        }
        #endregion

        #region Len
        public static int Len(string Expression)
        {
            return Microsoft.VisualBasic.Strings.Len(Expression);
        }
        #endregion

        #region StrComp
        public static int StrComp(string String1, string String2, VbCompareMethod Compare = VbCompareMethod.vbBinaryCompare)
        {
            return Microsoft.VisualBasic.Strings.StrComp(String1, String2, (Microsoft.VisualBasic.CompareMethod)Compare);
        }
        #endregion

        #region UCase

        public static string UCase(string Value)
        {
            return Microsoft.VisualBasic.Strings.UCase(Value);
        }
        #endregion

        #region LCase

        public static string LCase(string Value)
        {
            return Microsoft.VisualBasic.Strings.LCase(Value);
        }
        #endregion

        #region Mid

        public static string Mid(string str, int Start, int Length = -1)
        {
            // Length -1 takes the rest of the string from Start; Start is one-based.
            return Length == -1 ? Microsoft.VisualBasic.Strings.Mid(str, Start) : Microsoft.VisualBasic.Strings.Mid(str, Start, Length);
        }
        #endregion

        #region Trim

        public static string Trim(string str)
        {
            return Microsoft.VisualBasic.Strings.Trim(str);
        }
        #endregion

        #region Join

        public static string Join(string[] sourceArray, string delimiter = "")
        {
            return Microsoft.VisualBasic.Strings.Join(sourceArray, delimiter);
        }
        #endregion


        #region RTrim

        public static string RTrim(string str)
        {
            return Microsoft.VisualBasic.Strings.RTrim(str);
        }
        #endregion

        #region LTrim

        public static string LTrim(string str)
        {
            return Microsoft.VisualBasic.Strings.LTrim(str);
        }
        #endregion

        #region Chr

        public static string Chr(int CharCode)
        {
            return Microsoft.VisualBasic.Strings.Chr(CharCode).ToString();
        }
        #endregion

        #region Asc

        public static int Asc(string String)
        {
            return Microsoft.VisualBasic.Strings.Asc(String);
        }
        #endregion

        #region StrReverse

        public static string StrReverse(string Expression)
        {
            return Microsoft.VisualBasic.Strings.StrReverse(Expression);
        }
        #endregion

        #region Space

        public static string Space(int Number)
        {
            return Microsoft.VisualBasic.Strings.Space(Number);
        }
        #endregion

        #region String
        public static string String(int Number, string Character)
        {
            // Convert.ToChar(string) takes a string of exactly one character; any other length
            // throws FormatException.
            return new string(System.Convert.ToChar(Character), Number);
        }
        #endregion

        #region InStr
        public static int InStr(int StartPos, string String1, string String2, VbCompareMethod Compare = VbCompareMethod.vbBinaryCompare)
        {
            // Positions are one-based and 0 means not found.
            return Microsoft.VisualBasic.Strings.InStr(StartPos, String1, String2, (Microsoft.VisualBasic.CompareMethod)Compare);
        }

        public static int InStr(string String1, string String2, VbCompareMethod Compare = VbCompareMethod.vbBinaryCompare)
        {
            return Microsoft.VisualBasic.Strings.InStr(String1, String2, (Microsoft.VisualBasic.CompareMethod)Compare);
        }
        #endregion

        #region InStrRev

        public static int InStrRev(string StringCheck,
            string StringMatch,
            int Start = -1,
            VbCompareMethod Compare = VbCompareMethod.vbBinaryCompare)
        {
            // Start -1 searches from the end of StringCheck.
            return Microsoft.VisualBasic.Strings.InStrRev(StringCheck, StringMatch, Start, (Microsoft.VisualBasic.CompareMethod)Compare);
        }
        #endregion

        #region Split

        public static string[] Split(string Expression,
            string Delimiter = " ",
            int Limit = -1,
            VbCompareMethod Compare = VbCompareMethod.vbBinaryCompare)
        {
            // Limit -1 returns all substrings.
            return Microsoft.VisualBasic.Strings.Split(Expression, Delimiter, Limit, (Microsoft.VisualBasic.CompareMethod)Compare);
        }
        #endregion

        #region MonthName

        public static string MonthName(int monthNumber, bool abbreviate = false)
        {
            // The month name comes from the current culture's format string, or from its
            // abbreviated month names when abbreviate is set.
            return abbreviate
                ? CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(monthNumber)
                : DateTime.DateSerial(2001, monthNumber, 1).ToString(A.U.IP(), CultureInfo.CurrentCulture);
        }
        #endregion

        #region WeekdayName

        public static string WeekdayName(int dayNumber,
            bool abbreviate = false,
            VbDayOfWeek firstDay = VbDayOfWeek.vbUseSystemDayOfWeek)
        {
            // The date comes from rolling an out-of-range month forward and is then shifted by
            // dayNumber and by the offset of firstDay from Sunday; the system setting counts from Sunday.
            System.DateTime ora = DateTime.DateSerial(2021, 24, 10);
            // DateSerial rolls month 24 of 2021 to 10 December 2022, a Saturday, so dayNumber 1
            // lands on Sunday, 2 on Monday, and so on; a firstDay after Sunday shifts the date
            // forward by its distance from Sunday.
            ora = ora.AddDays(dayNumber);
            if (firstDay != VbDayOfWeek.vbUseSystemDayOfWeek)
                ora = ora.AddDays((int)firstDay - (int)VbDayOfWeek.vbSunday);

            return abbreviate
                ? CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(ora.DayOfWeek)
                : ora.ToString(A.U.Ir(), CultureInfo.CurrentCulture);
        }
        #endregion


        #region StrConv
        public static int[] StrConv(string str, VbStrConv conv)
        {
            // Each character of the converted text becomes its character code.
            return Microsoft.VisualBasic.Strings.StrConv(str, (Microsoft.VisualBasic.VbStrConv)conv).ToCharArray().Select(c => (int)c).ToArray();
        }

        public static int[] StrConv(int[] charArray, VbStrConv conv)
        {
            char[] str = new char[] { };
            // The buffer is sized to the input before each code is turned back into a character.
            Array.Resize(ref str, charArray.Length);
            for (int i = 0; i < charArray.Length; i++)
            {
                str[i] = (char)charArray[i];
            }

            return str.Select(c => (int)char.GetNumericValue(c)).ToArray();
        }
        #endregion
    }
}
