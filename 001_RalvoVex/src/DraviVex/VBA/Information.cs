using System;
using System.Linq;

namespace DraviVex.VBA
{
    public class Information
    {

        /// <summary>
        /// proporciona un string identificando el tipo de variable consultado
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static string TypeName(object o)
        {
            return Microsoft.VisualBasic.Information.TypeName(o);
        }
        /// <summary>
        /// Treats null and an empty Valor as a missing optional argument.
        /// </summary>
        public static bool IsMissing(Object o)
        {
            return o == null || o is Valor && (o as Valor).IsEmpty();
        }

        /// <summary>
        ///  indica si la expresión esta null o  esta empty
        /// </summary>
        /// <param name="Expression"></param>
        /// <returns></returns>
        public static bool IsEmpty(object Expression)
        {
            if (Expression == null)
            {
                return true;
            }
            // Non-Valor objects that are not null are never empty.
            return (Expression is Valor && (((Valor)Expression).IsNull() || ((Valor)Expression).IsEmpty()));
        }

        /// <summary>
        /// Conversor de valores numericos RGB a valores de color en C#
        /// </summary>
        /// <param name="Red"></param>
        /// <param name="Green"></param>
        /// <param name="Blue"></param>
        /// <returns></returns>
        public static int RGB(int Red, int Green, int Blue)
        {
            return Microsoft.VisualBasic.Information.RGB(Red, Green, Blue);
        }

        /// <summary>
        /// metodo para identificar si el valor es una fecha.
        /// </summary>
        /// <param name="Expression"></param>
        /// <returns></returns>
        public static bool IsDate(object Expression)
        {
            // Valor values use their own date rule; other objects use the Visual Basic parser.
            if (Expression is Valor)
            {
                return ((Valor)(Expression)).IsDate();
            }
            else
            {
                return Microsoft.VisualBasic.Information.IsDate(Expression);
            }
        }

        /// <summary>
        /// metodo para identificar si el valor es una variable objeto
        /// </summary>
        /// <param name="Expression"></param>
        /// <returns></returns>
        public static bool IsObject(object Expression)
        {
            return Microsoft.VisualBasic.Information.IsReference(Expression);
        }

        /// <summary>
        /// UNA ERROR VARIABLE
        /// </summary>
        /// <param name="ex"></param>
        public static void SetLastError(Exception ex)
        {
            // Finds by reflection the single-argument non-public method named by
            // SEX_SetServeException on ErrObject; First throws if no such method exists.
            var SeterrOb = Information.Err().GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)
                           .Where(c => c.Name == Cadena.SEX_SetServeException && c.GetParameters().Count() == 1).First();
            Microsoft.VisualBasic.ErrObject err = Information.Err();
            SeterrOb.Invoke(err, new object[] { ex });

        }

        /// <summary>
        /// retorna el ultimo objeto de error válido
        /// </summary>
        /// <returns></returns>
        public static Microsoft.VisualBasic.ErrObject Err()
        {
            return Microsoft.VisualBasic.Information.Err();
        }

        /// <summary>
        /// número de línea del último error; siempre devuelve 0
        /// </summary>
        /// <returns></returns>
        public static int Erl()
        {
            return 0;
        }

        /// <summary>
        /// información sobre el array.
        /// </summary>
        /// <param name="Array"></param>
        /// <param name="Rank"></param>
        /// <returns></returns>
        public static int LBound(Array Array, int Rank = 1)
        {
            return Microsoft.VisualBasic.Information.LBound(Array, Rank);
        }
        public static int UBound(Array Array, int Rank = 1)
        {
            return Microsoft.VisualBasic.Information.UBound(Array, Rank);
        }

        /// <summary>
        /// redimensiona un vector
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="array"></param>
        /// <param name="preserve"></param>
        /// <param name="upperBound"></param>
        public static void ReDim<T>(ref T[] array, bool preserve, int upperBound)
        {
            // Length is upperBound + 1 because VB bounds are inclusive: upperBound 4 gives five
            // elements.
            T[] objTempArray = (T[])Array.CreateInstance(typeof(T), upperBound + 1);
            if (preserve && array != null)
            {
                // Copies only as many elements as fit, so shrinking with preserve drops the tail.
                Array.Copy(array, objTempArray, (array.Length > objTempArray.Length) ? objTempArray.Length : array.Length);
            }
            array = objTempArray;
        }

        /// <summary>
        /// Devuelve un valor Boolean que indica si una expresión se puede evaluar como un número.
        /// </summary>
        /// <param name="obj">Requerido. Expresión String o Object.</param>
        /// <returns>Devuelve Boolean</returns>
        public static bool IsNumeric(Valor obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            return obj.IsNumeric();
        }

        /// <summary>
        /// Returns an Integer value that indicates the subtype of a specified value.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int VarType(Valor obj)
        {

            // A null reference reports 9, the VB object code, before the value checks.
            if (ReferenceEquals(obj, null))
            {
                return 9;
            }

            // DBNull is checked before emptiness so a database null reports 1 rather than 0.
            if (obj == (Valor)DBNull.Value)
            {
                return 1;
            }

            if (obj.IsEmpty())
            {
                return 0;
            }

            Type tipo = obj.ToObject().GetType();

            TypeCode typecode = Type.GetTypeCode(tipo);
            // Every integer width maps to 3; Single is 4, Double 5 and Decimal 14; any other
            // type code throws.
            switch (typecode)
            {
                case TypeCode.Boolean:
                    return 11;
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                    return 3;
                case TypeCode.String:
                    return 8;
                case TypeCode.Single:
                    return 4;
                case TypeCode.Double:
                    return 5;
                case TypeCode.Decimal:
                    return 14;
                case TypeCode.DateTime:
                    return 7;
                default:
                    throw new Exception(String.Format(Cadena.SubtypErrorOf, Type.GetTypeCode(tipo).ToString()));
            }
        }

        /// <summary>
        /// evalua si el objeto trae un resultado NUL
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool IsNull(object obj)
        {
            if (obj == null)
            {
                return true;
            }
            // DBNull counts as null as well as a null reference and a null Valor.
            if (obj.Equals(DBNull.Value))
            {
                return true;
            }

            return (obj is Valor) ? ((Valor)obj).IsNull() : false;
        }
    }
}
