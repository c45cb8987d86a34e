/*
 * Wraps one database field value of any type in Valor and gives it loose, script-like conversions,
 * arithmetic and comparisons. The constructor normalizes its input: null becomes ValorEmpty.Value,
 * a nested Valor is unwrapped, a double becomes a decimal and a Guid becomes a string, so later
 * checks deal with a small set of stored shapes. The Is* predicates classify the stored object.
 * The private to* converters back the implicit casts, and the operator overloads route through the
 * private equalsVal and op_Addition helpers, which in turn use those casts and predicates. Most
 * checks keep two empty states apart, DBNull.Value for a database null and ValorEmpty.Value for no
 * value, and every literal, separator, culture name and SQL piece comes from
 * RalvoVex.Culture.CultureInfo.ModelCulture.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace DraviVex
{
    /// <summary>
    /// Tipo de datos que representa cualquier tipo de datos que se acepte en un campo de datos desde SQL
    /// </summary>
    /// <remarks>
    /// Siempre que este Valor no sepa el tipo, trataré de adivinar el tipo  automáticamente porque para
    /// poner no voy a mirar en el valor del campo. Esto es importante principalmente porque siempre se guardan
    /// la totalidad de los datos en memoria  con un valor de tipo Object. Afortunadamente tengo control sobre
    /// lo que se le guarda a ese object (que es un Valor).
    /// </remarks>
    /// <example>
    /// Valor x = 10; //Asigna 10 como un Int32 a x
    /// x = 10.2; // 10,2 se guarda como Decimal.
    /// </example>
    /// <seealso cref="System.IEquatable{T}">IEquatable</seealso>
    public sealed class Valor : IEqualityComparer<Valor>, IEquatable<Valor>
    {
        #region Variables

        /// <summary>
        /// The single stored value, set once in the constructor and read by the members below. It
        /// holds ValorEmpty.Value for a null argument, a decimal for a double, a string for a Guid,
        /// and otherwise the object as passed.
        /// </summary>
        private readonly object objValor;

        #endregion

        #region Constructor

        /// <summary>
        /// Normalizes the argument so that later type checks see few shapes. The null check comes
        /// first so a null never reaches the type tests, and a Valor argument is unwrapped so
        /// wrapping never nests: new Valor(new Valor(5)) stores the int 5 itself.
        /// </summary>
        public Valor(object? aValor = null)
        {
            if (aValor is null)
            {
                // A null argument becomes the ValorEmpty marker rather than null, which keeps an
                // empty value distinct from DBNull.Value, the database null that IsNull reports.
                objValor = ValorEmpty.Value;
                return;
            }

            if (aValor is Valor)
            {
                // Takes the inner stored object, so the new Valor holds the same object as the
                // wrapped one.
                objValor = ((Valor)aValor).objValor;
                return;
            }

            // Doubles are stored as decimal, so new Valor(10.2) holds 10.2m and later arithmetic
            // and equality run in decimal. Convert.ChangeType throws OverflowException for NaN,
            // infinities or magnitudes beyond decimal's range. A float is not caught here and
            // stays a float.
            if (aValor is double) { objValor = Convert.ChangeType(aValor, typeof(decimal)); return; }

            if (aValor is Guid)
            {
                // A Guid is kept as its default string form, so afterwards it behaves as text:
                // IsTrueNumeric is false and ToSqlString delimits it like a string.
                objValor = ((Guid)aValor).ToString();
                return;
            }

            // The array is stored by reference, not copied, so later changes to the caller's array
            // show through this Valor.
            if (aValor is byte[]) { objValor = (byte[])aValor; return; }

            // Everything else, including float, long, short, bool, DateTime, DBNull and strings,
            // is stored as given.
            objValor = aValor;
        }

        #endregion

        #region Constantes

        /// <summary>
        /// Existe o no existe un valor determinado.
        /// </summary>
        /// <returns>true = Existe DraviVex.ValorEmpty, caso contrario false.</returns>
        /// <remarks>
        /// En caso de que el valor sea estrictamente igual a DraviVex.ValorEmpty, entonces devolverá verdadero, caso contrario devolverá falso.
        /// </remarks>
        public bool IsEmpty() => objValor != null && objValor.Equals(ValorEmpty.Value);

        #endregion Constantes

        #region Contructores de Tipos

        /// <summary>
        /// Goes through the constructor's null path, so the result holds ValorEmpty.Value whatever
        /// instance was passed in.
        /// </summary>
        public static implicit operator Valor(ValorEmpty v) => new Valor(null);

        /// <summary>
        /// Stores DBNull.Value, the state IsNull reports, which the comparison operators treat as
        /// different from the empty marker.
        /// </summary>
        public static implicit operator Valor(DBNull v) => new Valor(DBNull.Value);

        /// <summary>
        /// A Color is stored as the int that ColorTranslator.ToWin32 produces, so it then behaves
        /// as an int in arithmetic, comparisons and ToSqlString.
        /// </summary>
        public static implicit operator Valor(Color color) => new Valor(ColorTranslator.ToWin32(color));

        /// <summary>
        /// A null array takes the constructor's null path and becomes the empty marker, not DBNull.
        /// </summary>
        public static implicit operator Valor(byte[]? array) => new Valor(array);

        #endregion

        #region ISAS

        /// <summary>
        /// Verifica si el valor es nulo en el motor de datos.
        /// </summary>
        /// <returns>True si es nulo (DBNull), caso contrario false.</returns>
        /// <remarks>
        /// v.IsNull(); //v es nulo?
        /// </remarks>
        /// <seealso cref="Valor.IsEmpty()"/>
        public bool IsNull()
        {
            if (objValor is null)
            {
                return false;
            }
            // Only DBNull counts as null here. An empty value made from a C# null returns false,
            // and that is what separates IsNull from IsEmpty.
            return objValor.Equals(DBNull.Value);
        }

        /// <summary>
        /// Verifica si el valor pasado es numérico.
        /// </summary>
        /// <returns>true es numérico, false no lo es.</returns>
        /// <remarks>
        /// Cuando el valor sea nulo devolverá false; cuando esté vacío devolverá true.
        /// </remarks>
        /// <seealso cref="Valor.IsNull()"/>
        /// <seealso cref="Valor.IsTrueNumeric()"/>
        public bool IsNumeric()
        {
            string strToSearch;

            // DBNull is never numeric, but the empty marker counts as numeric. toDateTime tests
            // IsEmpty before it calls this, so its numeric branch is not reached by an empty
            // value.
            if (objValor is null || objValor is DBNull)
            {
                return false;
            }

            if (objValor is ValorEmpty)
            {
                return true;
            }

            // The test works on text, so a stored string such as "12" counts as numeric, while a
            // bool (text True or False) or a DateTime does not.
            strToSearch = objValor.ToString();

            int sink;
            // The parses use the current culture and default styles, and any one of them
            // succeeding is enough. The double parse also accepts exponent forms, so "1E5" is
            // numeric even though the int and decimal parses reject it.
            if (int.TryParse(strToSearch, out sink)) return true;

            decimal sinkDecimal;
            if (decimal.TryParse(strToSearch, out sinkDecimal)) return true;

            double sinkDouble;
            if (double.TryParse(strToSearch, out sinkDouble)) return true;

            // Hex text: when the text starts with the culture's hex prefix, exactly two characters
            // are dropped and the rest must parse as a hexadecimal int.
            if (strToSearch != null && strToSearch.StartsWith(RalvoVex.Culture.CultureInfo.ModelCulture.NumberFormatZeroHex(), StringComparison.OrdinalIgnoreCase))
            {
                strToSearch = strToSearch.Substring(2);
                if (int.TryParse(strToSearch, NumberStyles.HexNumber, null, out sink)) return true;
            }

            return false;
        }

        /// <summary>
        /// Verifica si el valor contenido es numérico exacto.
        /// </summary>
        /// <example>
        /// v.IsTrueNumeric();
        /// </example>
        public bool IsTrueNumeric()
        {
            TypeCode sinkTypeCode;

            // Unlike IsNumeric, this checks only the runtime type. The string "12" returns false,
            // while a stored int, long, float or decimal returns true, and so does a Valor built
            // from a double because it holds a decimal.
            sinkTypeCode = Type.GetTypeCode(objValor.GetType());

            switch (sinkTypeCode)
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Decimal:
                case TypeCode.Double:
                case TypeCode.Single:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Verifica que el dato es de fecha
        /// </summary>
        /// <example>
        /// v.IsDate()
        /// </example>
        public bool IsDate()
        {
            DateTime sink;
            if (objValor is null || objValor is DBNull || objValor is ValorEmpty)
            {
                return false;
            }
            // Parses the stored object's text with the current culture. A stored DateTime normally
            // passes, and a string passes when it is a date in that culture's formats; the parsed
            // value is discarded.
            return DateTime.TryParse(objValor.ToString(), out sink);
        }

        /// <summary>
        /// Verifica que el dato es de tipo Boolean
        /// </summary>
        public bool IsBool()
        {
            bool sink;
            if (objValor is null || objValor is DBNull || objValor is ValorEmpty)
            {
                return false;
            }
            // bool.TryParse accepts only the words True and False, ignoring case and surrounding
            // white space. A stored 1 or 0 is therefore not boolean here, even though toBool
            // treats nonzero int, decimal and double values as true.
            return bool.TryParse(objValor.ToString(), out sink);
        }

        /// <summary>
        /// Verifica que el dato está en blanco
        /// </summary>
        public bool IsBlank() => objValor is null
                || objValor is DBNull
                || objValor is ValorEmpty
                || objValor.Equals(RalvoVex.Culture.CultureInfo.ModelCulture.Empty());

        /// <summary>
        /// Devuelve a qué tipo de datos pertenece el valor indicado.
        /// </summary>
        public TypeCode GetTypeCode() => IsNull() ? TypeCode.String : Type.GetTypeCode(objValor.GetType());

        #endregion

        #region Conversores de Tipos

        /// <summary>
        /// Backs the implicit bool cast. Null and DBNull give false and a stored bool is returned
        /// as it is. An int, decimal or double is true when nonzero, and anything else is decided
        /// by comparing its text with the culture's true and yes literals.
        /// </summary>
        private static bool toBool(Valor f)
        {
            if (f is null)
            {
                return false;
            }
            if (f.IsNull())
            {
                return false;
            }
            if (f.objValor is bool)
            {
                return Convert.ToBoolean(f.objValor);
            }
            // Only these three numeric types are tested against zero. A short or long falls
            // through to the text comparison below, so a stored long 5 is false unless its text
            // matches one of those literals.
            if ((f.objValor is int) || (f.objValor is decimal) || (f.objValor is double))
            {
                if (f.objValor is int)
                {
                    if ((int)f.objValor == 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (f.objValor is decimal)
                {
                    if ((decimal)f.objValor == decimal.Zero)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (f.objValor is double)
                {
                    if ((double)f.objValor == 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else if ((f.ToString().ToLower() == RalvoVex.Culture.CultureInfo.ModelCulture.True()) || (f.ToString().ToLower() == RalvoVex.Culture.CultureInfo.ModelCulture.TrueCaps()))
            {
                // The text is lowered before both comparisons, so the match succeeds only when the
                // culture literal is itself in the form ToLower produces. The yes literal below is
                // compared as written, with no lowering.
                return true;
            }
            else if (f.ToString() == RalvoVex.Culture.CultureInfo.ModelCulture.Yes())
            {
                return true;
            }
            // Covers any text that matches none of the literals and any type not handled above.
            return false;
        }

        /// <summary>
        /// Backs the implicit string cast, which differs from the ToString override: it formats
        /// dates and decimals specially but does not map DBNull or bools to the culture literals.
        /// </summary>
        private static string toString(Valor value)
        {
            DateTime dateTime;
            decimal realVal;
            string formatValue;
            if (value is null || value.objValor is null)
            {
                return RalvoVex.Culture.CultureInfo.ModelCulture.Empty();
            }

            if (value.objValor is DateTime)
            {
                dateTime = (DateTime)value.objValor;
                // Only hours, minutes and seconds are tested, so a time carrying milliseconds with
                // zero seconds still prints as a short date. Both forms use the current culture.
                if (dateTime.Hour == 0 && dateTime.Minute == 0 && dateTime.Second == 0)
                {
                    return dateTime.ToShortDateString();
                }
                return dateTime.ToString();
            }
            if (value.objValor is decimal)
            {
                realVal = (decimal)value.objValor;
                // A decimal is first formatted with the culture's composite format. If that result
                // contains the culture's zero literal or dot separator, it is formatted again with
                // the culture's conversion format.
                formatValue = string.Format(RalvoVex.Culture.CultureInfo.ModelCulture.ValorNumericoToString(), realVal);
                if (formatValue.Contains(RalvoVex.Culture.CultureInfo.ModelCulture.Zero()) || formatValue.Contains(RalvoVex.Culture.CultureInfo.ModelCulture.DotSeparator()))
                {
                    formatValue = realVal.ToString(RalvoVex.Culture.CultureInfo.ModelCulture.NumberFormatConversionToDobleString());
                }
                return formatValue;
            }
            // Other types, including bool, DBNull and the empty marker, use their own ToString.
            return value.objValor.ToString();
        }

        /// <summary>
        /// Backs the implicit int cast and reports no failure: null, DBNull and text that no step
        /// can read all give 0. The steps go from exact types to looser parses, and the first one
        /// that succeeds decides the result.
        /// </summary>
        private static int toInt(Valor f)
        {
            if (f is null)
            {
                return 0;
            }

            if (f.IsNull())
            {
                return 0;
            }
            if (f.objValor is int || f.objValor is decimal || f.objValor is double)
            {
                // Convert.ToInt32 rounds half to even, so 2.5m gives 2 and 3.5m gives 4. It throws
                // OverflowException for values outside int's range.
                return Convert.ToInt32(f.objValor);
            }
            // True maps to -1, the same value used for true by the arithmetic and multiplication
            // code in this class. False falls through to the text parses below.
            if (f.objValor is bool && (bool)f.objValor)
            {
                return -1;
            }
            int sinkInt;
            // Types not handled above, such as long, short or string, are read from their text. A
            // stored long 5 gives 5 here, while a long beyond int's range fails this parse,
            // reaches the decimal step and makes Convert.ToInt32 throw OverflowException.
            string strToSearch = f.objValor.ToString();
            if (int.TryParse(strToSearch, out sinkInt))
            {
                return sinkInt;
            }
            // Second try with NumberStyles.Any and a format whose only custom setting is the
            // culture's decimal separator, so signs, thousands separators and a decimal separator
            // are accepted. An int parse still succeeds only when the digits after the separator
            // are all zero.
            var cultInt32 = new NumberFormatInfo
            {
                NumberDecimalSeparator = RalvoVex.Culture.CultureInfo.ModelCulture.DecimalSeparator()
            };
            if (int.TryParse(strToSearch, NumberStyles.Any, cultInt32, out sinkInt))
            {
                return sinkInt;
            }

            decimal sinkDecimal;
            // Decimal text is rounded half to even into an int. For example "7.5" becomes 8 in a
            // culture whose decimal separator is a point, and values beyond int's range throw
            // OverflowException.
            if (decimal.TryParse(strToSearch, out sinkDecimal))
            {
                return Convert.ToInt32(sinkDecimal);
            }
            cultInt32 = new NumberFormatInfo
            {
                NumberDecimalSeparator = RalvoVex.Culture.CultureInfo.ModelCulture.DecimalSeparator()
            };
            // Same decimal fallback, using the separator-only format.
            if (decimal.TryParse(strToSearch, NumberStyles.Any, cultInt32, out sinkDecimal))
            {
                return Convert.ToInt32(sinkDecimal);
            }
            int convertedValue;
            // After the prefix check, two characters are dropped and the rest is read in base 16,
            // so text ending in FF after the prefix yields 255. Any conversion error gives 0.
            if (strToSearch != null && strToSearch.StartsWith(RalvoVex.Culture.CultureInfo.ModelCulture.NumberFormatZeroHex(), StringComparison.OrdinalIgnoreCase))
            {
                strToSearch = strToSearch.Substring(2);
                try
                {
                    convertedValue = Convert.ToInt32(strToSearch, 16);
                }
                catch
                {
                    convertedValue = 0;
                }
            }
            else
            {
                // Text that matched no numeric form and has no hex prefix gives 0.
                return 0;
            }
            return convertedValue;
        }

        /// <summary>
        /// Backs the implicit decimal cast for values that are not DateTime. Null and DBNull give
        /// 0, the listed numeric types convert directly and a bool gives -1 or 0. Other values are
        /// converted only when their text parses as a decimal in the current culture.
        /// </summary>
        private static decimal toDecimal(Valor f)
        {
            if (f is null)
            {
                return decimal.Zero;
            }

            if (f.IsNull())
            {
                return decimal.Zero;
            }
            if (f.objValor is decimal || f.objValor is int || f.objValor is double)
            {
                // A stored float, long or short is not in this list and goes through the text
                // parse below.
                return Convert.ToDecimal(f.objValor);
            }
            if (f.objValor is bool)
            {
                return ((bool)f.objValor) ? -1 : 0;
            }
            // The parse only decides whether to convert. On success the stored object itself goes
            // to Convert.ToDecimal, which parses a string again and converts other types directly,
            // so a stored short 3 gives 3m.
            if (decimal.TryParse(f.objValor.ToString(), out var decimalRet))
            {
                return Convert.ToDecimal(f.objValor);
            }
            // Text that does not parse gives 0, so "abc" converts to 0m.
            return decimal.Zero;
        }

        /// <summary>
        /// Backs the implicit double cast for values that are not DateTime. Null and DBNull give 0,
        /// as in toDecimal.
        /// </summary>
        private static double toDouble(Valor f)
        {
            if (f is null)
            {
                return default;
            }

            if (f.IsNull())
            {
                return default;
            }
            // IsBool works on text, so a stored bool or the text True or False lands here. The
            // value then comes from the bool cast: -1 when that cast is true and 0 otherwise.
            if (f.IsBool())
            {
                return ((bool)f) ? -1 : 0;
            }
            if (f.objValor is double || f.objValor is int || f.objValor is decimal)
            {
                return Convert.ToDouble(f.objValor);
            }
            // As in toDecimal, the parsed number is discarded and the stored object is converted.
            // Unparseable text gives 0, so comparisons that go through this cast treat "abc" as 0.
            if (double.TryParse(f.objValor.ToString(), out var doubleRet))
            {
                return Convert.ToDouble(f.objValor);
            }
            return default;
        }

        /// <summary>
        /// Backs the implicit DateTime cast. Null, DBNull and values that match no rule give the
        /// fixed date at OLE Automation day 0, and the empty marker reaches the same date through
        /// DateTime.FromOADate(0).
        /// </summary>
        private static DateTime toDateTime(Valor f)
        {
            DateTime fechaConvertida;
            string dateFormat;
            if (f is null || f.IsNull())
            {
                return new DateTime(1899, 12, 30);
            }

            if (f.objValor is DateTime)
            {
                return Convert.ToDateTime(f.objValor);
            }
            // Emptiness must be tested before IsNumeric, which returns true for the empty marker
            // and would otherwise send it to double.Parse.
            if (f.IsEmpty())
            {
                return DateTime.FromOADate(0);
            }
            else if (f.IsNumeric())
            {
                try
                {
                    // Numeric text is read as an OLE Automation date: 1 is the day after OADate 0
                    // and 1.5 is noon of that day. FromOADate throws ArgumentException for values
                    // outside its range, which leads to the fallback below.
                    return DateTime.FromOADate(double.Parse(f.objValor.ToString()));
                }
                catch (ArgumentException)
                {
                    string fecha = f.objValor.ToString();

                    // An out-of-range number of exactly eight characters that starts with the
                    // culture's year literal is read as four year digits, two month digits and two
                    // day digits. Any other out-of-range number rethrows the ArgumentException.
                    if (fecha.Length == 8 && fecha.StartsWith(RalvoVex.Culture.CultureInfo.ModelCulture.Year1111()))
                    {
                        return new DateTime(Convert.ToInt32(fecha.Substring(0, 4)), Convert.ToInt32(fecha.Substring(4, 2)), Convert.ToInt32(fecha.Substring(6, 2)));
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            else if (DateTime.TryParse(f.ToString(), out fechaConvertida))
            {
                // Non-numeric text is tried with the current culture first, then with a fixed
                // culture chosen below.
                return fechaConvertida;
            }
            else
            {
                CultureInfo formatCulture = null;
                dateFormat = RalvoVex.Culture.CultureInfo.ModelCulture.Date();

                // The culture's Date() value is used as a regular expression against the current
                // short date pattern. A match selects the culture named by ESCulture(), otherwise
                // the one named by USCulture(), and the text is parsed again in that culture with
                // AssumeLocal.
                if (Regex.IsMatch(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, dateFormat))
                {
                    formatCulture = CultureInfo.CreateSpecificCulture(RalvoVex.Culture.CultureInfo.ModelCulture.ESCulture());
                }
                else
                {
                    formatCulture = CultureInfo.CreateSpecificCulture(RalvoVex.Culture.CultureInfo.ModelCulture.USCulture());
                }
                DateTimeStyles styles = DateTimeStyles.AssumeLocal;

                if (DateTime.TryParse(f.ToString(), formatCulture, styles, out fechaConvertida))
                {
                    return fechaConvertida;
                }
            }
            // Text that fails every parse gets the same fixed date as a null value.
            return new DateTime(1899, 12, 30);
        }

        /// <summary>
        /// Converts to the OLE Automation day number, meaning whole days since OADate 0 plus the
        /// time of day as a fraction, so noon adds 0.5.
        /// </summary>
        private static double toDDouble(DateTime f) => f.ToOADate();

        #endregion

        #region Casts implícitos y explícitos

        public static implicit operator Valor(bool v) => new Valor(v);

        /// <summary>
        /// A null string goes through the constructor's null path and becomes the empty marker, not
        /// DBNull.
        /// </summary>
        public static implicit operator Valor(string v) => new Valor(v);

        public static implicit operator Valor(int v) => new Valor(v);

        /// <summary>
        /// A short stays a short, so toBool, toInt and toDecimal handle it through their text paths
        /// rather than their int branches.
        /// </summary>
        public static implicit operator Valor(short v) => new Valor(v);

        public static implicit operator Valor(decimal v) => new Valor(v);

        /// <summary>
        /// A double goes through the constructor and is stored as decimal, so (Valor)0.1 holds
        /// 0.1m.
        /// </summary>
        public static implicit operator Valor(double v) => new Valor(v);

        public static implicit operator Valor(DateTime v) => new Valor(v);

        /// <summary>
        /// The implicit bool cast; if (v) uses this conversion.
        /// </summary>
        public static implicit operator bool(Valor v) => toBool(v);

        /// <summary>
        /// Goes through toString, not the ToString override, so string s = v and v.ToString() can
        /// differ for decimals, dates, bools and DBNull.
        /// </summary>
        public static implicit operator string(Valor v) => toString(v);

        public static implicit operator int(Valor v) => toInt(v);

        /// <summary>
        /// A stored DateTime converts to its OADate day number. The double from toDDouble is
        /// wrapped in a Valor, which the constructor stores as decimal, and the result comes back
        /// through toDecimal.
        /// </summary>
        public static implicit operator decimal(Valor v)
        {
            if (v is not null && v.objValor is DateTime)
            {
                return (Valor)toDDouble(Convert.ToDateTime(v.objValor));
            }

            return toDecimal(v);
        }

        public static implicit operator double(Valor v)
        {
            if (v is not null && v.objValor is DateTime)
            {
                return (Valor)toDDouble(Convert.ToDateTime(v.objValor));
            }

            return toDouble(v);
        }

        public static implicit operator DateTime(Valor v) => toDateTime(v);

        /// <summary>
        /// Nothing is converted. The stored object must already be a byte array, otherwise the cast
        /// throws InvalidCastException.
        /// </summary>
        public static implicit operator byte[](Valor v) => (byte[])v.objValor;

        #endregion

        #region Operators OR, AND, TRUE, FALSE

        /// <summary>
        /// Both operands are converted with toBool and combined with the bool operator, which
        /// evaluates both sides, so the result holds a bool.
        /// </summary>
        public static Valor operator |(Valor x, Valor y) => (bool)x | (bool)y;

        public static Valor operator &(Valor x, Valor y) => (bool)x & (bool)y;

        /// <summary>
        /// With the &amp; and | operators, true and false let C# evaluate v1 &amp;&amp; v2 and v1
        /// || v2 on Valor operands. For &amp;&amp;, false is tested on the left operand first, and
        /// &amp; is applied only when that test fails.
        /// </summary>
        public static bool operator true(Valor v) => (bool)v;

        public static bool operator false(Valor v) => !(bool)v;

        /// <summary>
        /// Shared body of Valor + Valor and Valor - Valor. Null and DBNull operands are first
        /// replaced by the culture's empty text. Then the first matching rule wins: two numeric
        /// operands give a decimal sum or difference, a boolean operand goes through the bool
        /// overload as -1 or 0 unless the other side is non-empty text, and anything else is joined
        /// as text, even for subtraction.
        /// </summary>
        private static Valor op_Addition(Valor v1, Valor v2, bool addition = true)
        {
            // Si alguno de los dos operandos es nulo, lo trato como una cadena.
            if ((v1 is null || v1.objValor is DBNull || v1.objValor is ValorEmpty))
            {
                v1 = (Valor)RalvoVex.Culture.CultureInfo.ModelCulture.Empty();
            }
            if ((v2 is null || v2.objValor is DBNull || v1.objValor is ValorEmpty))
            {
                v2 = (Valor)RalvoVex.Culture.CultureInfo.ModelCulture.Empty();
            }

            // Numeros
            if (v1.IsNumeric() && v2.IsNumeric())
            {
                if (addition)
                {
                    // IsNumeric works on text, so "12" + "3" gives the decimal 15, not "123". Both
                    // sides go through the decimal cast.
                    return new Valor((decimal)v1 + (decimal)v2);
                }
                else
                {
                    return new Valor((decimal)v1 - (decimal)v2);
                }
            }

            // Boolean
            if (v1.IsBool())
            {
                // A boolean operand next to non-empty text is joined with it, using the two
                // ToString results.
                if (v2.GetTypeCode() == TypeCode.String && v2.ToString().Length > 0)
                {
                    return (Valor)(v1.ToString() + v2.ToString());
                }
                // With the boolean on the left, the operands are swapped and reverse is set so
                // that subtraction keeps its order. For example true - 5 becomes op_Addition(5,
                // true, false, true), which computes -1 - 5 = -6.
                return op_Addition(v2, (bool)v1, addition, true);
            }
            else if (v2.IsBool())
            {
                if (v1.GetTypeCode() == TypeCode.String && v1.ToString().Length > 0)
                {
                    return (Valor)(v1.ToString() + v2.ToString());
                }
                // With the boolean on the right no swap is needed: 5 - true computes 5 - (-1) = 6.
                return op_Addition(v1, (bool)v2, addition);
            }
            // String || DateTime || Otro
            return (Valor)(v1.ToString() + v2.ToString());
        }

        #endregion

        #region Operadores de comparación

        #region Valor

        /// <summary>
        /// Matches only the empty marker. A DBNull value is not equal to ValorEmpty here, and a
        /// null Valor reference gives false.
        /// </summary>
        public static bool operator ==(Valor a, ValorEmpty b) => a is not null ? a.IsEmpty() : false;

        public static bool operator !=(Valor a, ValorEmpty b) => !(a == b);

        /// <summary>
        /// General equality. The checks run in order and the first that applies decides: null
        /// references and the two empty states first, then empty against non-empty, then a decimal
        /// comparison when both stored types are numeric, and finally an ordinal, case-sensitive
        /// comparison of the stored objects' text.
        /// </summary>
        public static bool operator ==(Valor? a, Valor? b)
        {
            if (a is null && b is null)
            {
                return true;
            }

            if (b is not null)
            {
                // A null reference equals a Valor holding DBNull or the empty marker, in either
                // order.
                if ((b.objValor is DBNull || b.objValor is ValorEmpty) && a is null)
                {
                    return true;
                }
            }
            if (a is not null)
            {
                if ((a.objValor is DBNull || a.objValor is ValorEmpty) && b is null)
                {
                    return true;
                }
            }
            if (a is not null && b is not null)
            {
                // DBNull and the empty marker are kept apart: one of each is unequal, while two
                // DBNulls or two empty markers are equal in the check below.
                if ((a.objValor is DBNull && b.objValor is ValorEmpty) || (a.objValor is ValorEmpty && b.objValor is DBNull))
                {
                    return false;
                }
            }
            if (a is not null && (a.objValor is DBNull || a.objValor is ValorEmpty))
            {
                if (b is not null && (b.objValor is DBNull || b.objValor is ValorEmpty))
                {
                    return true;
                }
            }
            // An empty left side, including stored text of length zero, is unequal to a right side
            // that has content.
            if (a is not null && (a.objValor is DBNull || a.objValor is ValorEmpty) || a is not null && a.objValor.ToString().Length == 0)
            {
                if (b is not null && !(b.objValor is DBNull || b.objValor is ValorEmpty || b.objValor.ToString().Length == 0))
                {
                    return false;
                }
            }
            if (a is not null && !(a.objValor is DBNull || a.objValor is ValorEmpty || a.objValor.ToString().Length == 0) && b is not null)
            {
                if (b.objValor is DBNull || b.objValor is ValorEmpty || b.objValor.ToString().Length == 0)
                {
                    return false;
                }
            }
            // When both stored types are numeric they are compared as decimals, so an int 5 equals
            // a decimal 5.0m even though their text differs.
            if (a is not null && b is not null && a.IsTrueNumeric() && b.IsTrueNumeric())
            {
                decimal decimalB = Convert.ToDecimal(a.objValor);
                decimal decimalA = Convert.ToDecimal(b.objValor);
                return decimalB == decimalA;
            }

            if (a is not null && b is not null)
            {
                // Otherwise the raw texts are compared ordinally. The string "5" equals the int 5,
                // but decimal 5.0m does not equal "5" because its text keeps the trailing zero.
                return a.objValor.ToString().Equals(b.objValor.ToString());
            }

            // With both references non-null the previous return always applies, so this covers one
            // null reference against a Valor with content.
            if (a is null && b is not null || b is null && a is not null)
            {
                return false;
            }

            return true;
        }

        public static bool operator !=(Valor? a, Valor? b)
        {
            // For one DBNull and one empty marker, == already returns false, and these two lines
            // make != return false as well, so neither operator reports that pair.
            if (a is not null && b is not null && a.IsEmpty() && b.IsNull()) return false;
            if (a is not null && b is not null && a.IsNull() && b.IsEmpty()) return false;
            return !(a == b);
        }

        /// <summary>
        /// Both + and - on two Valor operands share op_Addition; only the addition flag differs.
        /// </summary>
        public static Valor operator +(Valor a, Valor b) => op_Addition(a, b, true);

        public static Valor operator -(Valor a, Valor b) => op_Addition(a, b, false);

        /// <summary>
        /// Two stored DateTimes compare as dates. Any other pair compares through the double cast,
        /// where unparseable text is 0, so "abc" &gt; -1 is true and a DateTime compares by its
        /// OADate day number.
        /// </summary>
        public static bool operator >(Valor a, Valor b)
        {
            if (a.objValor is DateTime && b.objValor is DateTime)
            {
                if (DateTime.Compare((DateTime)a, (DateTime)b) > 0)
                {
                    return true;
                }
                return false;
            }
            return (double)a > (double)b;
        }

        public static bool operator <(Valor a, Valor b)
        {
            if (a.objValor is DateTime && b.objValor is DateTime)
            {
                if (DateTime.Compare((DateTime)a, (DateTime)b) < 0)
                {
                    return true;
                }
                return false;
            }
            return (double)a < (double)b;
        }

        /// <summary>
        /// A stored DateTime compares directly; otherwise the Valor's ToString text must parse as a
        /// date in the current culture, and then Convert.ToDateTime reads the stored object. Text
        /// that is not a date gives false in each of these DateTime comparison operators.
        /// </summary>
        public static bool operator <=(DateTime a, Valor b)
        {
            if (b.objValor is DateTime)
            {
                if (DateTime.Compare(a, (DateTime)b) <= 0)
                {
                    return true;
                }
                return false;
            }
            else if (DateTime.TryParse(b.ToString(), out var parseTried))
            {
                return a <= Convert.ToDateTime(b.objValor);
            }
            return false;
        }

        public static bool operator >=(DateTime a, Valor b)
        {
            if (b.objValor is DateTime)
            {
                if (DateTime.Compare(a, (DateTime)b) >= 0)
                {
                    return true;
                }
                return false;
            }
            else if (DateTime.TryParse(b.ToString(), out var parseTried))
            {
                return a >= Convert.ToDateTime(b.objValor);
            }
            return false;
        }

        public static bool operator <=(Valor a, DateTime b)
        {
            if (a.objValor is DateTime)
            {
                if (DateTime.Compare((DateTime)a, b) <= 0)
                {
                    return true;
                }
                return false;
            }
            else if (DateTime.TryParse(a.ToString(), out var parseTried))
            {
                return Convert.ToDateTime(a.objValor) <= b;
            }
            return false;
        }

        public static bool operator >=(Valor a, DateTime b)
        {
            if (a.objValor is DateTime)
            {
                if (DateTime.Compare((DateTime)a, b) >= 0)
                {
                    return true;
                }
                return false;
            }
            else if (DateTime.TryParse(a.ToString(), out var parseTried))
            {
                return Convert.ToDateTime(a.objValor) >= b;
            }
            return false;
        }

        /// <summary>
        /// Defined as a &lt; b or a == b, which combines two rules: &lt; compares doubles and ==
        /// compares text or decimals. For "abc" and "xyz" both tests fail, so &lt;= and &gt;= are
        /// both false.
        /// </summary>
        public static bool operator <=(Valor a, Valor b)
        {
            if (!(a < b) && !(a == b))
            {
                return false;
            }
            return true;
        }

        public static bool operator >=(Valor a, Valor b)
        {
            if (!(a > b) && !(a == b))
            {
                return false;
            }
            return true;
        }

        #endregion

        #region String

        /// <summary>
        /// String equality that ignores case. A null, DBNull or empty Valor equals a null string or
        /// a zero-length string. Otherwise the stored object's text and the string are both lowered
        /// in the current culture and compared.
        /// </summary>
        private static bool equalsVal(Valor f, string g)
        {
            // Nulls
            if (f is null || f.objValor is DBNull || f.objValor is ValorEmpty)
            {
                if (g is null)
                {
                    return true;
                }
            }

            if (f is null || f.objValor is DBNull || f.objValor is ValorEmpty)
            {
                if (g.Length == 0) // Es nulo o existente y es ""?
                {
                    return true;
                }
                return false;
            }

            // Empty
            if (g is null)
            {
                // Reached only with content on the Valor side. A null string is then matched
                // against the culture's empty text.
                g = RalvoVex.Culture.CultureInfo.ModelCulture.Empty();
            }

            // Siempre ignorando mayúsculas/minúsculas
            return f.objValor.ToString().ToLower().Equals(g.ToLower()); // convierte el valor (obj) (todo) a minusculas, y lo compara con el string (g) que es lo pase a minusculas
        }

        /// <summary>
        /// Uses the stored object's own text, so Valor(true) == "TRUE" is true because both lower
        /// to the same text.
        /// </summary>
        public static bool operator ==(Valor a, string b) => equalsVal(a, b);

        public static bool operator !=(Valor a, string b) => !equalsVal(a, b);

        public static bool operator ==(string a, Valor b) => equalsVal(b, a);

        public static bool operator !=(string a, Valor b) => !equalsVal(b, a);

        /// <summary>
        /// Joining with a string goes through the implicit string cast, so decimals and dates use
        /// toString's formatting, and a midnight DateTime adds only its short date.
        /// </summary>
        public static string operator +(Valor a, string b) => (string)a + b;

        public static string operator +(string a, Valor b) => a + (string)b;

        #endregion

        #region Bool

        /// <summary>
        /// Bool equality. A stored null, DBNull or empty marker, and text equal to the culture's
        /// empty or zero literal after trimming, all equal false. The yes and no literals come
        /// next, and everything else goes to Convert.ToBoolean.
        /// </summary>
        private static bool equalsVal(Valor f, bool g)
        {
            // Null, Empty, DBNull
            if (f.objValor is null || f.objValor is DBNull || f.objValor is ValorEmpty)
            {
                if (g)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            // Cadena
            if (f.objValor.ToString().Trim().Equals(RalvoVex.Culture.CultureInfo.ModelCulture.Empty()))
            {
                return (g) ? false : true; // ^= vacio, si es 0 == true, sino == false
            }
            if (f.objValor.ToString().Trim().Equals(RalvoVex.Culture.CultureInfo.ModelCulture.Zero()))
            {
                return (g) ? false : true; // ^= se toma por "0", si es 0 == true, sino == false
            }
            // The Yes literal compares equal to true and the No literal to false, as in toBool.
            if (f.objValor.ToString().Trim().Equals(RalvoVex.Culture.CultureInfo.ModelCulture.Yes()) || f.objValor.ToString().Trim().Equals(RalvoVex.Culture.CultureInfo.ModelCulture.No()))
            {
                return g == f.objValor.ToString().Trim().Equals(RalvoVex.Culture.CultureInfo.ModelCulture.Yes());
            }

            // Convert.ToBoolean treats any nonzero number as true, so a stored 2 == true is true.
            // As text it accepts only True or False and throws FormatException for other strings
            // such as "abc".
            return Convert.ToBoolean(f.objValor) == g; // sencillo, no?
        }

        /// <summary>
        /// Bool arithmetic against a Valor. The bool becomes h, -1 for true and 0 for false, and f
        /// is reduced to a number by the first rule that can read it. The result is returnValue + h
        /// for addition, returnValue - h for subtraction, and h - returnValue when reverse marks
        /// the bool as the left operand.
        /// </summary>
        private static Valor op_Addition(Valor f, bool g, bool addition = true, bool reverse = false)
        {
            int h;
            decimal returnValue;

            if (f.objValor is null || f.objValor is DBNull || f.objValor is ValorEmpty)
            {
                // DBNull and empty values count as 0, so DBNull + true gives -1.
                f = (Valor)0;
            }

            if (g)
            {
                h = -1;
            }
            else
            {
                h = 0;
            }
            if (f.IsNumeric())
            {
                // Whole-number text keeps its exact int value. Other numeric forms go through
                // toDecimal, for example "2.5" in a culture with a point separator.
                if (int.TryParse(f.objValor.ToString(), out var ret))
                {
                    returnValue = ret;
                }
                else
                {
                    returnValue = toDecimal(f);
                }
            }
            else if (f.IsBool())
            {
                // A boolean operand uses the same -1 or 0 mapping, so a Valor holding true plus
                // true gives -2.
                if (toBool(f))
                {
                    returnValue = -1;
                }
                else
                {
                    returnValue = 0;
                }
            }
            else if (int.TryParse(f.objValor.ToString(), out var intRet))
            {
                returnValue = intRet;
            }
            else
            {
                if (decimal.TryParse(f.objValor.ToString(), out var decimalRet))
                {
                    returnValue = decimalRet;
                }
                else if (DateTime.TryParse(f.objValor.ToString(), out var dateTimeRet))
                {
                    // A false bool returns the parsed date unchanged. A true bool builds the
                    // result from the current date, one day back for addition and one day forward
                    // for subtraction.
                    if (h == 0)
                    {
                        return (Valor)dateTimeRet;
                    }
                    if (addition)
                    {
                        h = -1;
                    }
                    else
                    {
                        h = 1;
                    }
                    return (Valor)DateTime.Now.Date.AddDays(h);
                }
                else
                {
                    // Text that is neither numeric, boolean nor a date counts as 0.
                    returnValue = 0;
                }
            }

            if (addition)
            {
                // Worked numbers: 5 + true is 5 + (-1) = 4, and 5 - true is 5 - (-1) = 6.
                return (Valor)(returnValue + h);
            }
            else if (!reverse)
            {
                return (Valor)(returnValue - h);
            }
            else
            {
                return (Valor)(h - returnValue);
            }
        }

        public static bool operator ==(Valor a, bool b) => equalsVal(a, b);

        public static bool operator !=(Valor a, bool b) => !equalsVal(a, b);

        public static bool operator ==(bool a, Valor b) => equalsVal(b, a);

        public static bool operator !=(bool a, Valor b) => !equalsVal(b, a);

        public static Valor operator +(Valor a, bool b) => op_Addition(a, b);

        public static Valor operator +(bool a, Valor b) => op_Addition(b, a);

        /// <summary>
        /// Multiplication. DBNull on either side, and strings that do not parse as decimals, throw
        /// InvalidOperationException with culture messages. Two numeric stored types multiply as
        /// decimal when either side is double or decimal, otherwise as int, and mixed types are
        /// converted operand by operand below.
        /// </summary>
        public static Valor operator *(Valor a, Valor b)
        {
            int convertedValue;
            int convertedValueB;
            // A null reference or DBNull operand throws, while the empty marker passes this check.
            if (a is null || a.objValor.Equals(DBNull.Value))
            {
                throw new InvalidOperationException(RalvoVex.Culture.CultureInfo.ModelCulture.OperadorValorNoValido());
            }
            if (b is null || b.objValor.Equals(DBNull.Value))
            {
                throw new InvalidOperationException(RalvoVex.Culture.CultureInfo.ModelCulture.OperadorValorNoValido());
            }
            // The culture's decimal separator is swapped for the dot separator and the result is
            // parsed in the current culture, only to validate. The same swap is repeated when the
            // value is read below.
            if (a.objValor is string && !decimal.TryParse(a.objValor.ToString().Replace(RalvoVex.Culture.CultureInfo.ModelCulture.DecimalSeparator(), RalvoVex.Culture.CultureInfo.ModelCulture.DotSeparator()), out _))
            {
                throw new InvalidOperationException(RalvoVex.Culture.CultureInfo.ModelCulture.ValoresNoNumericos());
            }
            if (b.objValor is string && !decimal.TryParse(b.objValor.ToString().Replace(RalvoVex.Culture.CultureInfo.ModelCulture.DecimalSeparator(), RalvoVex.Culture.CultureInfo.ModelCulture.DotSeparator()), out _))
            {
                throw new InvalidOperationException(RalvoVex.Culture.CultureInfo.ModelCulture.ValoresNoNumericos());
            }
            if (a.IsTrueNumeric() && b.IsTrueNumeric())
            {
                if (a.objValor is double || a.objValor is decimal || b.objValor is double || b.objValor is decimal)
                {
                    decimal convertedValueA = Convert.ToDecimal(a.objValor);
                    decimal convertedDecimalB = Convert.ToDecimal(b.objValor);
                    return new Valor(convertedValueA * convertedDecimalB);
                }

                // Pairs with no double or decimal, including float and long, go through
                // Convert.ToInt32, which rounds a float half to even and throws OverflowException
                // for values outside int's range.
                convertedValue = Convert.ToInt32(a.objValor);
                convertedValueB = Convert.ToInt32(b.objValor);
                return new Valor(convertedValue * convertedValueB);
            }
            else
            {
                // Mixed pair with a fractional or date side. Each operand starts at 0 and is set
                // by the type tests below: bool as -1 or 0, strings with the same separator swap,
                // DateTime as its OADate day number, double and decimal directly. Types not tested
                // keep 0.
                if (a.objValor is double || a.objValor is decimal || b.objValor is double || b.objValor is decimal || a.objValor is DateTime || b.objValor is DateTime)
                {
                    decimal decimal1, decimal2;

                    decimal1 = 0;
                    decimal2 = 0;

                    if (a.objValor is bool)
                    {
                        decimal1 = ((bool)a.objValor) == true ? -1.0m : 0.0m;
                    }

                    if (b.objValor is bool)
                    {
                        decimal2 = ((bool)b.objValor) == true ? -1.0m : 0.0m;
                    }

                    if (a.objValor is string)
                    {
                        decimal.TryParse(a.objValor.ToString().Replace(RalvoVex.Culture.CultureInfo.ModelCulture.DecimalSeparator(), RalvoVex.Culture.CultureInfo.ModelCulture.DotSeparator()), out decimal1);
                    }

                    if (b.objValor is string)
                    {
                        decimal.TryParse(b.objValor.ToString().Replace(RalvoVex.Culture.CultureInfo.ModelCulture.DecimalSeparator(), RalvoVex.Culture.CultureInfo.ModelCulture.DotSeparator()), out decimal2);
                    }

                    if (a.objValor is DateTime)
                    {
                        var dt = (DateTime)a.objValor;
                        decimal1 = Convert.ToDecimal(dt.ToOADate());
                    }

                    if (b.objValor is DateTime)
                    {
                        var dt = (DateTime)b.objValor;
                        decimal2 = Convert.ToDecimal(dt.ToOADate());
                    }

                    if (a.objValor is double)
                    {
                        decimal1 = Convert.ToDecimal((double)a.objValor);
                    }

                    if (b.objValor is double)
                    {
                        decimal2 = Convert.ToDecimal((double)b.objValor);
                    }

                    if (a.objValor is decimal)
                    {
                        decimal1 = (decimal)a.objValor;
                    }

                    if (b.objValor is decimal)
                    {
                        decimal2 = (decimal)b.objValor;
                    }
                    return new Valor(decimal1 * decimal2);
                }
                else
                {
                    // Neither side is fractional or a date. Bools become -1 or 0, strings are read
                    // with int.TryParse and stay 0 when they are not whole numbers, and byte,
                    // short and int convert directly, so true * "3" gives -3.
                    int val1 = 0, val2 = 0;

                    if (a.objValor is bool)
                    {
                        val1 = ((bool)a.objValor) == true ? -1 : 0;
                    }

                    if (b.objValor is bool)
                    {
                        val2 = ((bool)b.objValor) == true ? -1 : 0;
                    }

                    if (a.objValor is string)
                    {
                        int.TryParse(a.objValor.ToString(), out val1);
                    }

                    if (b.objValor is string)
                    {
                        int.TryParse(b.objValor.ToString(), out val2);
                    }

                    if (a.objValor is byte || a.objValor is short || a.objValor is int)
                    {
                        val1 = Convert.ToInt32(a.objValor);
                    }
                    if (b.objValor is byte || b.objValor is short || b.objValor is int)
                    {
                        val2 = Convert.ToInt32(b.objValor);
                    }

                    return new Valor(val1 * val2);
                }
            }
        }

        public static Valor operator -(Valor a, bool b) => op_Addition(a, b, false);

        /// <summary>
        /// Here the bool is the left operand, so reverse is set: false - 5 computes 0 - 5 = -5.
        /// </summary>
        public static Valor operator -(bool a, Valor b) => op_Addition(b, a, false, true);

        #endregion

        #region int

        /// <summary>
        /// Int equality. Null-like values equal only 0, and strings must pass IsNumeric and are
        /// rounded through decimal. DateTimes compare by their rounded OADate day number and
        /// decimals must match exactly. Date text compares by day number, bools by zero versus
        /// nonzero, and other types go through Convert.ToInt32.
        /// </summary>
        private static bool equalsVal(Valor f, int g)
        {
            // Nulls
            if (f is null || f.objValor is null || f.objValor is DBNull || f.objValor is ValorEmpty)
            {
                if (g == 0)
                {
                    return true;
                }
                return false;
            }

            // Datos
            if (f.objValor is string)
            {
                if (!f.IsNumeric())
                {
                    return false;
                }
                // The decimal is rounded half to even before the comparison, so "2.5" == 2 and
                // "3.5" == 4 are both true in a culture with a point separator.
                return Convert.ToInt32(Convert.ToDecimal(f.objValor)).Equals(g);
            }
            if (f.objValor is DateTime)
            {
                var fechaV = (DateTime)f.objValor;
                // Convert.ToInt32 rounds the OADate value half to even, so a time after noon
                // counts as the next day number.
                return Convert.ToInt32(fechaV.ToOADate()).Equals(g);
            }
            if (f.objValor is decimal)
            {
                decimal resultado = (decimal)f.objValor;
                // Decimals are not rounded here, so 2.5m == 2 is false, unlike the text "2.5"
                // above.
                if (resultado < int.MinValue)
                {
                    return false;
                }
                if (resultado > int.MaxValue)
                {
                    return false;
                }

                return (Convert.ToDecimal(g)).Equals(resultado);
            }
            // Reached only by types not handled above; their implicit string form is parsed as a
            // date and compared by whole OADate day number.
            if (DateTime.TryParse((string)f, out var parseWorked))
            {
                return Convert.ToInt32(DateTime.Parse((string)f).ToOADate()).Equals(g);
            }
            if (f.objValor is bool)
            {
                if ((bool)f.objValor)
                {
                    // A stored true equals any nonzero int, not only -1, and a stored false equals
                    // only 0.
                    return g != 0;
                }
                else
                {
                    return g == 0;
                }
            }

            // Demás casos....
            return Convert.ToInt32(f.objValor) == g;
        }

        public static bool operator ==(Valor a, int b) => equalsVal(a, b);

        public static bool operator !=(Valor a, int b) => !equalsVal(a, b);

        public static bool operator ==(int a, Valor b) => equalsVal(b, a);

        public static bool operator !=(int a, Valor b) => !equalsVal(b, a);

        /// <summary>
        /// Decimal equality. DBNull, the empty marker and text that is not numeric all equal 0m, so
        /// "abc" == 0m is true. Numeric values are compared after Convert.ToDecimal, which parses
        /// strings in the current culture.
        /// </summary>
        private static bool equalsVal(Valor f, decimal g)
        {
            // Nulls
            if (f.objValor is null || f.objValor is DBNull || f.objValor is ValorEmpty || !f.IsNumeric())
            {
                if (g == decimal.Zero)
                {
                    return true;
                }
                return false;
            }

            return Convert.ToDecimal(f.objValor) == g;
        }

        public static bool operator ==(Valor a, decimal b) => equalsVal(a, b);

        public static bool operator !=(Valor a, decimal b) => !equalsVal(a, b);

        public static bool operator ==(decimal a, Valor b) => equalsVal(b, a);

        public static bool operator !=(decimal a, Valor b) => !equalsVal(b, a);

        /// <summary>
        /// Division goes through the decimal cast, so a stored DateTime divides its OADate day
        /// number and non-numeric text divides as 0. Dividing by 0m throws DivideByZeroException.
        /// </summary>
        public static Valor operator /(Valor a, decimal b) => toBDouble(a, b);

        private static decimal toBDouble(Valor f, decimal g) => (decimal)f / g;

        /// <summary>
        /// Same rules as the decimal overload but compared as double: DBNull, empty and non-numeric
        /// values equal 0.
        /// </summary>
        private static bool equalsVal(Valor f, double g)
        {
            // Nulls
            if (f.objValor is null || f.objValor is DBNull || f.objValor is ValorEmpty || !f.IsNumeric())
            {
                if (g == 0)
                {
                    return true;
                }
                return false;
            }

            return Convert.ToDouble(f.objValor) == g;
        }

        public static bool operator ==(Valor a, double b) => equalsVal(a, b);

        public static bool operator !=(Valor a, double b) => !equalsVal(a, b);

        public static bool operator ==(double a, Valor b) => equalsVal(b, a);

        public static bool operator !=(double a, Valor b) => !equalsVal(b, a);

        #endregion

        #region DateTime

        /// <summary>
        /// A Valor equals a DateTime only when its value reads as a date and the two match to the
        /// tick, so date-only text equals a DateTime only at midnight.
        /// </summary>
        private static bool equalsVal(Valor f, DateTime g)
        {
            // Nulls
            if (f.objValor is null || f.objValor is DBNull || f.objValor is ValorEmpty || !f.IsDate())
            {
                return false;
            }

            return Convert.ToDateTime(f.objValor) == g;
        }

        /// <summary>
        /// Date arithmetic, applied only when the Valor holds a DateTime; any other stored value
        /// gives a Valor holding false. Addition adds g's OADate value as days, so a g at OADate
        /// 2.0 adds two days. Subtraction returns the date at OADate f minus g, so OADate 10 minus
        /// OADate 3 gives the date at OADate 7.
        /// </summary>
        private static Valor op_Addition(Valor f, DateTime g, bool addition = true)
        {
            if (f.objValor is DateTime && DateTime.TryParse(f.ToString(), out var parsedDateTime))
            {
                if (addition)
                {
                    var fv = Convert.ToDateTime(f.objValor);
                    return (Valor)fv.AddDays(toDDouble(g));
                }
                else
                {
                    return (Valor)DateTime.FromOADate(toDDouble(Convert.ToDateTime(f.objValor)) - toDDouble(g));
                }
            }
            return (Valor)false;
        }

        public static bool operator ==(Valor a, DateTime b) => equalsVal(a, b);

        public static bool operator !=(Valor a, DateTime b) => !equalsVal(a, b);

        public static bool operator ==(DateTime a, Valor b) => equalsVal(b, a);

        public static bool operator !=(DateTime a, Valor b) => !equalsVal(b, a);

        public static bool operator >(DateTime a, Valor b)
        {
            if (b.objValor is DateTime)
            {
                if (DateTime.Compare(a, (DateTime)b) > 0)
                {
                    return true;
                }
                return false;
            }
            else if (DateTime.TryParse(b.ToString(), out var parseTried))
            {
                return a > Convert.ToDateTime(b.objValor);
            }
            return false;
        }

        public static bool operator <(DateTime a, Valor b)
        {
            if (b.objValor is DateTime)
            {
                if (DateTime.Compare(a, (DateTime)b) < 0)
                {
                    return true;
                }
                return false;
            }
            else if (DateTime.TryParse(b.ToString(), out var parseTried))
            {
                return a < Convert.ToDateTime(b.objValor);
            }
            return false;
        }

        /// <summary>
        /// These operators also return false when the Valor is not a date, so !(v &gt; d) does not
        /// imply v &lt;= d: for non-date text both are false.
        /// </summary>
        public static bool operator >(Valor a, DateTime b)
        {
            if (a.objValor is DateTime)
            {
                if (DateTime.Compare((DateTime)a, b) > 0)
                {
                    return true;
                }
                return false;
            }
            else if (DateTime.TryParse(a.ToString(), out var parseTried))
            {
                return Convert.ToDateTime(a.objValor) > b;
            }
            return false;
        }

        public static bool operator <(Valor a, DateTime b)
        {
            if (a.objValor is DateTime)
            {
                if (DateTime.Compare((DateTime)a, b) < 0)
                {
                    return true;
                }
                return false;
            }
            else if (DateTime.TryParse(a.ToString(), out var parseTried))
            {
                return Convert.ToDateTime(a.objValor) < b;
            }
            return false;
        }

        /// <summary>
        /// Both orders of Valor and DateTime call op_Addition with the Valor first, so the result
        /// depends on the Valor holding a DateTime.
        /// </summary>
        public static Valor operator +(Valor a, DateTime b) => (Valor)op_Addition(a, b, true);

        public static Valor operator -(Valor a, DateTime b) => (Valor)op_Addition(a, b, false);

        public static Valor operator +(DateTime a, Valor b) => (Valor)op_Addition(b, a, true);

        public static Valor operator -(DateTime a, Valor b) => (Valor)op_Addition(b, a, false);

        #endregion

        #endregion

        #region Convertidores / EqualsAndHash

        /// <summary>
        /// Display text. DBNull maps to the culture's empty text and bools to the culture's False
        /// and TrueCaps literals. Everything else, decimals and dates included, uses the stored
        /// object's own ToString, unlike the implicit string cast.
        /// </summary>
        public override string ToString()
        {
            if (IsNull())
            {
                return RalvoVex.Culture.CultureInfo.ModelCulture.Empty();
            }
            else if (objValor is bool)
            {
                if ((bool)objValor == false)
                {
                    return RalvoVex.Culture.CultureInfo.ModelCulture.False();
                }

                return RalvoVex.Culture.CultureInfo.ModelCulture.TrueCaps();
            }

            return objValor.ToString();
        }

        /// <summary>
        /// Hashes the stored object, in line with Equals(object): Valor(5) and Valor(5m) are
        /// unequal there even though == treats them as equal. HashCode.Combine seeds per process,
        /// so hash values differ between runs.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(objValor);

        public override bool Equals(object? obj)
        {
            // Strict equality on the stored objects: type and value must both match, so an int 5
            // and a decimal 5m differ, and byte arrays compare by reference.
            return obj is Valor other && EqualityComparer<object>.Default.Equals(objValor, other.objValor);
        }

        public bool Equals([AllowNull] Valor other)
        {
            // Text equality between the stored object's own text and other's ToString override, so
            // Valor(5) equals Valor("5") here, although Equals(object) says they differ.
            return objValor.ToString().Equals(other.ToString());
        }

        #endregion

        #region Define el tipo de datos adecuados

        /// <summary>
        /// Returns the stored object as it is: DBNull.Value, the empty marker, a decimal for
        /// anything built from a double, or a string for a Guid.
        /// </summary>
        public object ToObject() => objValor;

        public object ToBool()
        {
            // A bool for database use: DBNull and empty values become DBNull.Value rather than
            // false.
            if (IsNull() || IsEmpty())
            {
                return DBNull.Value;
            }

            // Uses bool equality, not the implicit bool cast. Text other than the empty, zero,
            // yes, no, True or False forms throws FormatException here, where the cast would
            // decide by the culture literals instead.
            if (this == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike the implicit DateTime cast, DBNull and empty values give default(DateTime), which
        /// is DateTime.MinValue, and numbers are not read as OLE Automation dates.
        /// </summary>
        public DateTime ToDateTime()
        {
            if (IsNull() || IsEmpty())
            {
                return default;
            }
            if (objValor is DateTime) { return (DateTime)objValor; }
            if (DateTime.TryParse(objValor.ToString(), out var result)) { return result; }
            string fecha = objValor.ToString();
            // Eight-character text that starts with the culture's year literal is split into year,
            // month and day digits. An invalid month or day makes the DateTime constructor throw
            // ArgumentOutOfRangeException.
            if (fecha.Length == 8 && fecha.StartsWith(RalvoVex.Culture.CultureInfo.ModelCulture.Year1111()))
            {
                return new DateTime(Convert.ToInt32(fecha.Substring(0, 4)), Convert.ToInt32(fecha.Substring(4, 2)), Convert.ToInt32(fecha.Substring(6, 2)));
            }
            // Anything else gives DateTime.MinValue.
            return default;
        }

        #endregion

        #region Convertidores específicos

        /// <summary>
        /// Writes the stored value as a SQL literal using the culture's SQL pieces. DBNull and the
        /// empty marker map to their own literals, integers are written bare, and strings and dates
        /// are delimited. Fractional numbers get their decimal separator replaced, bools map to the
        /// yes and no literals, and byte arrays are written as text.
        /// </summary>
        public string ToSqlString()
        {
            if (objValor.Equals(DBNull.Value)) { return RalvoVex.Culture.CultureInfo.ModelCulture.SqlNull(); }
            if (objValor.Equals(ValorEmpty.Value)) { return RalvoVex.Culture.CultureInfo.ModelCulture.SqlEmpty(); }

            TypeCode objType = System.Type.GetTypeCode(objValor.GetType());

            switch (objType)
            {
                // SByte and the unsigned integer types are not listed, so they reach the default
                // branch, which throws NotSupportedException for them.
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                    return objValor.ToString();
                case TypeCode.String:
                    // Text equal to the culture's empty text is written as the SQL null literal
                    // rather than as an empty delimited string.
                    if (objValor.Equals(RalvoVex.Culture.CultureInfo.ModelCulture.Empty()))
                    {
                        return RalvoVex.Culture.CultureInfo.ModelCulture.SqlNull();
                    }
                    // Each delimiter inside the text is replaced with the SqlEmpty literal, and
                    // then the result is wrapped in the delimiter.
                    return RalvoVex.Culture.CultureInfo.ModelCulture.SqlDelimiter() + objValor.ToString().Replace(RalvoVex.Culture.CultureInfo.ModelCulture.SqlDelimiter(), RalvoVex.Culture.CultureInfo.ModelCulture.SqlEmpty()) + RalvoVex.Culture.CultureInfo.ModelCulture.SqlDelimiter();
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    // The number's current-culture text has the culture's decimal separator
                    // replaced with the dot separator. No other formatting is applied, so an
                    // exponent form from a float's ToString passes through.
                    return objValor.ToString().Replace(RalvoVex.Culture.CultureInfo.ModelCulture.DecimalSeparator(), RalvoVex.Culture.CultureInfo.ModelCulture.DotSeparator());
                case TypeCode.DateTime:
                    var objDateTime = (DateTime)objValor;
                    // Rebuilding the date from year, month and day zeroes the whole time,
                    // milliseconds included, so Equals succeeds only at an exact midnight. That
                    // case uses the date-only format between delimiters; any other time uses the
                    // date-time format between the culture's opening and closing literals.
                    var dateTimeToCompare = new DateTime(objDateTime.Year, objDateTime.Month, objDateTime.Day);

                    if (dateTimeToCompare.Equals(objDateTime))
                    {
                        return RalvoVex.Culture.CultureInfo.ModelCulture.SqlDelimiter() + objDateTime.ToString(RalvoVex.Culture.CultureInfo.ModelCulture.DateFormatDB()) + RalvoVex.Culture.CultureInfo.ModelCulture.SqlDelimiter();
                    }
                    return RalvoVex.Culture.CultureInfo.ModelCulture.optsqldateandtime_openpar() + objDateTime.ToString(RalvoVex.Culture.CultureInfo.ModelCulture.DateTimeFormatDB()) + RalvoVex.Culture.CultureInfo.ModelCulture.optsqldateandtime_closepar();
                case TypeCode.Boolean:
                    // Bools are written as the culture's no and yes literals, not as true or false
                    // words.
                    if ((bool)objValor == false)
                    {
                        return RalvoVex.Culture.CultureInfo.ModelCulture.No();
                    }
                    else
                    {
                        return RalvoVex.Culture.CultureInfo.ModelCulture.Yes();
                    }
                default:
                    // Byte arrays are decoded as UTF-8 text and written as text, delimited and
                    // escaped like a string.
                    if (objValor is byte[]) { return new Valor(System.Text.Encoding.UTF8.GetString((byte[])objValor)).ToSqlString(); }
                    throw new NotSupportedException();
            }
        }

        #endregion
  
        #region RalvoVex
        
        /// <summary>
        /// Matches against the ToString override text, so DBNull is matched as the culture's empty
        /// text and bools as the culture's False and TrueCaps literals. The matching itself is done
        /// by RalvoVex.StringCompareExtensions.IsLike.
        /// </summary>
        public bool IsLike(string pattern)
        {
            return RalvoVex.StringCompareExtensions.IsLike(ToString(), pattern);
        }

        #endregion
        
        #region IEqualityComparer<Valor>

        /// <summary>
        /// The IEqualityComparer&lt;Valor&gt; members throw NotSupportedException, so a Valor
        /// passed where a comparer is expected fails on its first comparison. The == operators and
        /// the instance Equals methods hold the equality rules.
        /// </summary>
        public bool Equals([AllowNull] Valor x, [AllowNull] Valor y)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Hashing through the comparer interface throws as well; GetHashCode() without arguments
        /// hashes the stored object.
        /// </summary>
        public int GetHashCode([DisallowNull] Valor obj)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
