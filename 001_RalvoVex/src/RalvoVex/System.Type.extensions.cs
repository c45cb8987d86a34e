/*
 * Two type predicates: which types count as clonable, and which are numeric.
 */
using System;


namespace RalvoVex
{
    public static class TypeExtensions
    {
        /// <summary>
        /// Indicates whether values of the type can be cloned.
        /// </summary>
        public static bool EsControlClonable(this Type type)
        {
            if (type.IsPrimitive) return true;
            if (type == typeof(DraviVex.Valor)) return true;
            if (type == typeof(String)) return true;
            if (type.IsEnum) return true;
            if (type.IsValueType) return true;
            // Exact type equality only, so classes implementing this interface or deriving from
            // Font return false.
            if (type == typeof(WelveRia.IBelbeRia)) return true;
            if (type == typeof(System.Drawing.Font)) return true;
            return false;
        }

        public static bool IsNumericType(this Type o)
        {
            // GetTypeCode gives an enum its underlying type's code, so enum types count as
            // numeric; a nullable type reports Object and returns false.
            switch (Type.GetTypeCode(o))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.Decimal:
                case TypeCode.Double:
                case TypeCode.Single:
                    return true;
                // Char, Boolean, DateTime and String also land here.
                default:
                    return false;
            }
        }
    }
}
