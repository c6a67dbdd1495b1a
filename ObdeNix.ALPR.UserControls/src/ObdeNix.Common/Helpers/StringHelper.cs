using System.Globalization;
using System.Text;

namespace ObdeNix.Common.Helpers
{
    /// <summary>
    /// Text forms for searching: the search key and the searched fields go through the same
    /// conversion, so "cam" finds "Camera 1" and "dong" finds "Đông".
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// Lower-case text; with removeDiacritics also without accents (Đ/đ become d). Null gives
        /// "".
        /// </summary>
        public static string ToSearchText(this string text, bool removeDiacritics)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            text = text.ToLowerInvariant();
            if (!removeDiacritics) return text;

            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark) continue;
                sb.Append(c == 'đ' ? 'd' : c);
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        public static string ToUnsignedLowerText(this string text)
        {
            return ToSearchText(text, true);
        }

        /// <summary>
        /// The plate for comparing and searching: letters and digits only, upper-case
        /// ("51F-123.45" gives "51F12345").
        /// </summary>
        public static string GetSearchLicensePlate(this string licensePlate)
        {
            if (string.IsNullOrEmpty(licensePlate)) return string.Empty;
            StringBuilder sb = new StringBuilder(licensePlate.Length);
            foreach (char c in licensePlate)
            {
                if (char.IsLetterOrDigit(c)) sb.Append(c);
            }
            return sb.ToString().ToUpperInvariant();
        }
    }
}
