// Stand-in for the maker's conversion library, which no registry serves. It was written from
// what the criteria builder calls, and holds only those members.
using System;
using System.Globalization;
using System.Linq;

namespace Norritro.Conversion
{
    /// <summary>
    /// Converts values between types under the invariant culture. Each method returns false, and
    /// never throws, on what it cannot convert.
    /// </summary>
    public static class ConversionExtensions
    {
        public static bool TryChangeType(this object value, Type type, out object result)
        {
            return TryChangeType(value, type, out result, ConvertFlags.None);
        }

        /// <summary>
        /// With no type, or one the value already has, the value is kept. Null converts to any type
        /// that can hold it, and Nullable types convert through their underlying type.
        /// </summary>
        public static bool TryChangeType(this object value, Type type, out object result, ConvertFlags flags)
        {
            result = value;
            if (type == null || type.IsInstanceOfType(value))
                return true;

            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null)
                return !type.IsValueType || target != type;

            result = null;
            if (target == typeof(string))
            {
                result = Convert.ToString(value, CultureInfo.InvariantCulture);
                return true;
            }

            if (value is string text)
            {
                text = text.Trim();
                if (target == typeof(bool) && bool.TryParse(text, out var flag))
                {
                    result = flag;
                    return true;
                }
                if (target == typeof(DateTime) && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                {
                    result = date;
                    return true;
                }
                if (target.IsEnum && Enum.GetNames(target).Contains(text))
                {
                    result = Enum.Parse(target, text);
                    return true;
                }
                if (!IsNumber(target))
                    return false;

                // Decimal keeps every digit of an integer; double takes what is beyond its range.
                if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var exact))
                    value = exact;
                else if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var wide))
                    value = wide;
                else
                    return false;
            }

            return IsNumber(value.GetType()) && IsNumber(target) && TryChangeNumber(value, target, flags, out result);
        }

        public static bool TryToType<T>(this object value, out T result)
        {
            var converted = value.TryChangeType(typeof(T), out var changed);
            result = converted ? (T)changed : default(T);
            return converted;
        }

        private static bool IsNumber(Type type)
        {
            var code = Type.GetTypeCode(type);
            return !type.IsEnum && code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }

        /// <summary>
        /// An integral target takes a fraction only with AllowDowncast, which drops it; a value out
        /// of the target's range fails.
        /// </summary>
        private static bool TryChangeNumber(object value, Type target, ConvertFlags flags, out object result)
        {
            result = null;
            try
            {
                var code = Type.GetTypeCode(target);
                if (code == TypeCode.Single || code == TypeCode.Double || code == TypeCode.Decimal)
                {
                    result = Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
                    return true;
                }

                var number = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                var whole = decimal.Truncate(number);
                if (whole != number && (flags & ConvertFlags.AllowDowncast) == 0)
                    return false;

                result = Convert.ChangeType(whole, target, CultureInfo.InvariantCulture);
                return true;
            }
            catch (OverflowException)
            {
                return false;
            }
        }
    }
}
