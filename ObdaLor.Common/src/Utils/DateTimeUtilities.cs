using System;
using System.Globalization;

namespace ObdaLor.Common.Utils
{
    /// <summary>
    /// Rewrites the date and time texts that MapBasic gives (for example "20200131" and
    /// "143000000") in ISO 8601 form. Text that is not a date or time is returned unchanged.
    /// </summary>
    public static class DateTimeUtilities
    {
        private static readonly string[] DateFormats = { "yyyyMMdd", "yyyy-MM-dd", "yyyy/MM/dd" };
        private static readonly string[] TimeFormats = { "HHmmssfff", "HHmmss", "HH:mm:ss", "HH:mm:ss.fff" };
        private static readonly string[] DateTimeFormats =
            { "yyyyMMddHHmmssfff", "yyyyMMddHHmmss", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss", "yyyy/MM/dd HH:mm:ss" };

        public static string DateStringToISO8601Format(string value) => Reformat(value, DateFormats, "yyyy-MM-dd");

        public static string DateTimeStringToISO8601Format(string value) => Reformat(value, DateTimeFormats, "yyyy-MM-ddTHH:mm:ss.fff");

        public static string TimeStringToISO8601Format(string value) => Reformat(value, TimeFormats, "HH:mm:ss.fff");

        private static string Reformat(string value, string[] formats, string isoFormat)
        {
            return DateTime.TryParseExact(value?.Trim(), formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsed)
                ? parsed.ToString(isoFormat, CultureInfo.InvariantCulture)
                : value;
        }
    }
}
