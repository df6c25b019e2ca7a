using System;
using System.Globalization;

namespace ObdaLor.Common.Utils
{
    /// <summary>
    /// Tolerant parsing of the text that MapBasic expressions return. Empty, null or unparsable
    /// text gives 0 or false and never throws. Numbers are read culture-invariantly.
    /// </summary>
    public static class TypesUtils
    {
        private const NumberStyles NUMBER = NumberStyles.Float | NumberStyles.AllowThousands;

        public static int GetInt(string value)
        {
            // MapBasic may return an integral attribute as "3.0", so whole doubles are accepted too.
            return int.TryParse(value?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int result)
                ? result
                : (int)GetDouble(value);
        }

        public static short GetShort(string value) => (short)GetInt(value);

        public static long GetLong(string value)
        {
            return long.TryParse(value?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long result)
                ? result
                : (long)GetDouble(value);
        }

        public static double GetDouble(string value)
        {
            return double.TryParse(value?.Trim(), NUMBER, CultureInfo.InvariantCulture, out double result) ? result : 0;
        }

        public static decimal GetDecimal(string value)
        {
            return decimal.TryParse(value?.Trim(), NUMBER, CultureInfo.InvariantCulture, out decimal result) ? result : 0;
        }

        public static bool GetBoolean(string value)
        {
            TryParseBool(value, out bool result);
            return result;
        }

        /// <summary>
        /// Reads MapBasic logicals ("T"/"F") as well as "true"/"false" and "1"/"0", in any case.
        /// </summary>
        public static bool TryParseBool(string value, out bool result)
        {
            switch (value?.Trim().ToUpperInvariant())
            {
                case "T":
                case "TRUE":
                case "1":
                    result = true;
                    return true;
                case "F":
                case "FALSE":
                case "0":
                    result = false;
                    return true;
                default:
                    result = false;
                    return false;
            }
        }
    }
}
