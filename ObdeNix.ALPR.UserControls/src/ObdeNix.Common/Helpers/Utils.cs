using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ObdeNix.Common.Helpers
{
    public static class Utils
    {
        /// <summary>
        /// Date texts read from the web API and the playback server, tried in this order before a
        /// general invariant-culture parse.
        /// </summary>
        private static readonly string[] DateTimeFormats =
        {
            "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK", "yyyy/MM/dd HH:mm:ss",
            "dd/MM/yyyy HH:mm:ss", "yyyy-MM-dd", "yyyy/MM/dd", "dd/MM/yyyy"
        };

        private static readonly Regex EmailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        /// <summary>
        /// The integer in text, or defaultValue when text is not one.
        /// </summary>
        public static int ParseInt(string text, int defaultValue)
        {
            int value;
            return int.TryParse(text, out value) ? value : defaultValue;
        }

        /// <summary>
        /// True for an absolute http or https address.
        /// </summary>
        public static bool IsUrl(string text)
        {
            Uri uri;
            return Uri.TryCreate(text, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// True for an e-mail address, and for an empty entry (an empty recipient list).
        /// </summary>
        public static bool IsEmail(string text)
        {
            return string.IsNullOrEmpty(text) || EmailRegex.IsMatch(text);
        }

        /// <summary>
        /// Throws FormatException when text is not a date.
        /// </summary>
        public static DateTime ConvertStringToDateTime(string text)
        {
            DateTime result;
            if (ConvertStringToDateTime(text, out result)) return result;
            throw new FormatException("Invalid date: " + text);
        }

        public static bool ConvertStringToDateTime(string text, out DateTime result)
        {
            return DateTime.TryParseExact(text, DateTimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out result)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
        }

        public static bool ConvertStringToDateTime(this string text, string format, out DateTime result)
        {
            return DateTime.TryParseExact(text, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
        }
    }
}
