/*
 * Conversion provides VB-style conversion functions. Most Valor overloads simply return the
 * argument and rely on Valor's implicit conversion to the declared return type. The others
 * delegate to Microsoft.VisualBasic.Conversion, Convert, Enum.Parse or ColorTranslator. All
 * CColors overloads end in ColorTranslator.FromWin32.
 */
using A;
using DraviVex.VBA;
using RalvoVex;
using LorlaRo;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraviVex.VBA
{
    public class Conversion
    {
        #region CString

        public static string CStr(Valor v)
        {
            return v;
        }
        #endregion

        #region CBool

        public static bool CBool(Valor v)
        {
            return v;
        }
        #endregion

        #region CByte

        public static int CByte(Valor v)
        {
            return v;
        }
        #endregion

        #region CDate

        public static System.DateTime CDate(Valor v)
        {
            return v;
        }
        #endregion

        #region CDec

        public static decimal CDec(Valor v)
        {
            return v;
        }
        #endregion

        #region CInt

        public static int CInt(Valor v)
        {
            return v;
        }
        /// <summary>
        /// Null gives 0 rather than an exception.
        /// </summary>
        public static int CInt(object o)
        {
            if (o == null)
            {
                return 0;
            }

            if (o is Valor)
            {
                // A Valor goes through its own int conversion instead of Convert.
                return (int)(Valor)o;
            }

            // Convert.ToInt32 rounds halves to the nearest even number, so 2.5 gives 2 and 3.5
            // gives 4; an unparsable string throws FormatException.
            return System.Convert.ToInt32(o);
        }
        #endregion

        #region CColors

        public static Color CColors(Valor v)
        {
            // A blank or non-numeric Valor yields Color.Empty instead of throwing.
            if (v.IsBlank())
            {
                return Color.Empty;
            }
            else
            {
                if (!v.IsNumeric())
                {
                    return Color.Empty;
                }
                else
                {
                    return CColors((int)v);
                }
            }
        }
        public static Color CColors(int i)
        {
            // The low byte is red, the next green, the next blue, so 255 is pure red and 0xFF0000
            // is pure blue.
            return ColorTranslator.FromWin32(i);
        }
        public static Color CColors(ColorConstants i)
        {
            return CColors((int)i);
        }
        public static Color CColors(uint i)
        {
            // The unchecked cast keeps the bit pattern, and FromWin32 reads only the three low
            // bytes.
            return ColorTranslator.FromWin32((int)i);
        }
        #endregion

        #region CKeys

        public static Keys CKeys(int i)
        {
            // Parsing the decimal text yields a Keys value even when the number names no defined
            // key; for example, 13 gives Keys.Enter.
            return ((Keys)(Enum.Parse(typeof(Keys), i.ToString())));
        }

        #endregion

        #region CLng

        public static int CLng(Valor v)
        {
            return v;
        }
        #endregion

        #region CSng

        public static float CSng(Valor v)
        {
            // Narrowing goes through double first, so digits beyond float precision are dropped.
            return (float)(double)v;
        }
        #endregion

        #region CDbl

        public static double CDbl(Valor v)
        {
            return v;
        }
        #endregion

        #region CVar

        public static Valor CVar(object o)
        {
            return new Valor(o);
        }
        #endregion

        #region Error
        public static string Error(int ErrorNumber = 0)
        {
            return Microsoft.VisualBasic.Conversion.ErrorToString(ErrorNumber);
        }
        #endregion

        #region Int
        public static int Int(Valor Number)
        {
            // VB Int rounds down toward negative infinity: 2.9 gives 2 and -2.5 gives -3.
            return Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(Number.ToObject()));
        }
        #endregion

        #region Fix
        public static int Fix(Valor Number)
        {
            return Microsoft.VisualBasic.Conversion.Fix((int)Number);
        }
        #endregion

        #region Val
        public static decimal Val(string InputStr)
        {
            // Val reads only the leading number, so "12abc" gives 12 and "abc" gives 0.
            return Convert.ToDecimal(Microsoft.VisualBasic.Conversion.Val(InputStr));
        }
        #endregion

        #region Hex

        public static string Hex(int Number)
        {
            // Negative numbers come out in two's complement, so -1 gives "FFFFFFFF".
            return Microsoft.VisualBasic.Conversion.Hex(Number);
        }
        #endregion

        #region Str

        public static string Str(Valor numero)
        {
            return numero;
        }
        #endregion
    }
}
