using System.Linq;
using System.Text.RegularExpressions;

namespace SuperCommon
{
    /// <summary>
    /// Phone number clean-up, checks and display.
    /// </summary>
    public static partial class StringHelper
    {
        /// <summary>
        /// Keeps the digits of the value only; null gives an empty string.
        /// </summary>
        public static string StripNonNumeric(string value)
        {
            if (value == null)
                return "";
            return new string(value.Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// A dialable number: an optional leading +, then 3 to 20 digits, once spaces, dots,
        /// dashes and brackets are left aside.
        /// </summary>
        public static bool CheckIsPhoneNumberValidFormat(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                return false;
            var compact = Regex.Replace(number, @"[\s\.\-\(\)]", "");
            return Regex.IsMatch(compact, @"^\+?\d{3,20}$");
        }

        /// <summary>
        /// A North American number of 10 digits (11 with a leading 1) is shown as 555-123-4567, or as
        /// (555) 123-4567 when brackets are asked for, with +1 in front when the country code is asked
        /// for. Other numbers are shown as their digits; a number without digits gives the default.
        /// </summary>
        public static string GetDisplayPhoneNumber(string number, bool includeCountryCode, bool useBrackets, string defaultValue)
        {
            var digits = StripNonNumeric(number);
            if (digits.Length == 0)
                return defaultValue;
            if (digits.Length == 11 && digits[0] == '1')
                digits = digits.Substring(1);
            if (digits.Length != 10)
                return digits;

            var local = digits.Substring(3, 3) + "-" + digits.Substring(6);
            var display = useBrackets ? "(" + digits.Substring(0, 3) + ") " + local : digits.Substring(0, 3) + "-" + local;
            return includeCountryCode ? "+1 " + display : display;
        }
    }
}
