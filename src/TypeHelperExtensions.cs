/*
 * Decides which types count as numbers for schema type hints. These are the signed and unsigned
 * 16-, 32- and 64-bit integers, double and decimal. NumericTypes lists the same eight types.
 */
using System;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder
{
    public static class TypeHelperExtensions
    {
        public static bool IsNumeric(this Type type)
        {
            // Enums are rejected first, because GetTypeCode reports an enum's underlying integer
            // type and would otherwise count it as numeric.
            if (type.IsEnum)
                return false;

            var typeCode = Type.GetTypeCode(type);
            switch (typeCode)
            {
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                // Byte, sbyte, float and char fall here. So does any Nullable type, because its
                // type code is Object.
                default:
                    return false;
            }
        }

        public static IEnumerable<Type> NumericTypes()
        {
            return new[]
            {
                typeof(ushort),
                typeof(uint),
                typeof(ulong),
                typeof(short),
                typeof(int),
                typeof(long),
                typeof(decimal),
                typeof(double),
            };
        }
    }
}
