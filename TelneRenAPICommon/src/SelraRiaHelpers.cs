/*
 * Provides string extension methods that normalize phone numbers, parse lenient booleans, numbers,
 * dates and GUIDs, and trim with null handling, plus a Windows registry MIME lookup.
 * apiFormatPhone builds on apiSanitizePhone, which uses apiDigitsOnly and apiEmptyIfNull. The
 * parse and validate helpers return null, false or a default instead of throwing on bad input.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace TelneRen.API.Common
{
    public static class SelraRiaHelpers
    {
        /// <summary>
        /// Sanitizes to 10 or 11 digits first and returns '' otherwise. An 11-digit number always
        /// treats its first digit as the country code: '12345678901' gives '+1(234) 567-8901', or
        /// '(234) 567-8901' with showcountry false.
        /// </summary>
        public static string apiFormatPhone(this string phone, bool showcountry=true)
        { // 1234567890 => (123) 456-7890
            phone = apiSanitizePhone(phone, false);
            if (phone == "") return "";
            bool is11digit = (phone.Length == 11);
            string countryCode = (is11digit) ? phone.Substring(0, 1) : "";
            string part123 = ((is11digit) ? phone.Substring(1) : phone);
            if (!showcountry) countryCode = "";
            return ((is11digit) & (showcountry) ? "+" : "") + string.Format("{0}({1}) {2}-{3}", countryCode, part123.Substring(0, 3), part123.Substring(3, 3), part123.Substring(6));
        }

        /// <summary>
        /// Strips non-digits and keeps only results of 10 or 11 digits; with only10, an 11-digit
        /// number loses its first digit. Any other length, including none, gives ''.
        /// </summary>
        public static string apiSanitizePhone(this string phone, bool only10 = false) 
        {
            if (string.IsNullOrEmpty(phone)) return "";
            phone = apiEmptyIfNull(apiDigitsOnly(phone));
            switch (phone.Length)
            {
                case 10:  return phone;
                case 11:
                    return (only10) ? phone.Substring(1, 10) : phone;
            }
            return ""; // invalid phone number
        }

        public static string apiDigitsOnly(this string input)
        {
            if (string.IsNullOrEmpty(input)) return input;
            // In .NET, \d also matches non-ASCII Unicode digits, so those survive this filter.
            Regex rgx = new Regex("[^\\d]");
            return rgx.Replace(input, "");
        }

        /// <summary>
        /// Returns null only for null or empty input; whitespace-only or unrecognized text such as
        /// 'maybe' returns defaulValue, not null.
        /// </summary>
        public static bool? apiGetBooleanValueOrNull(this string s, bool defaulValue=false)
        {
            if (string.IsNullOrEmpty(s)) return null;
            switch (s.Trim().ToLower())
            {
                case "n":
                case "no" :
                case "false":
                case "0": return false;
                case "y":
                case "yes" :
                case "true":
                case "1": return true;
            }
            return defaulValue;
        }

        /// <summary>
        /// Uses the same tokens as apiGetBooleanValueOrNull, but null or empty input returns
        /// defaulValue.
        /// </summary>
        public static bool apiGetBooleanValue(this string s, bool defaulValue = false)
        {
            if (string.IsNullOrEmpty(s)) return defaulValue;
            switch (s.Trim().ToLower())
            {
                case "n":
                case "no":
                case "false":
                case "0": return false;
                case "y":
                case "yes":
                case "true":
                case "1": return true;
            }
            return defaulValue;
        }

        public static string apiSafeTrim(this string str)
        {
            return (str == null) ? null : str.Trim();
        }

        public static string apiEmptyIfNull(this string str)
        {
            if (string.IsNullOrEmpty(str)) return "";
            return str.Trim();
        }

        /// <summary>
        /// Whitespace-only input does not count as empty: '  ' returns '' here, not null.
        /// </summary>
        public static string apiNullIfEmpty(this string str)
        {
            if (string.IsNullOrEmpty(str)) return null;
            return str.Trim();
        }

        /// <summary>
        /// Uses int.TryParse with the current culture, so '12.5', overflowing values and
        /// non-numbers all give null.
        /// </summary>
        public static int? apiGetValidNumber(this string str)
        {
            if (string.IsNullOrEmpty(str)) return null;
            int intVal = 0;
            if (int.TryParse(str, out intVal)) return intVal;
            return null;
        }

        /// <summary>
        /// int.Parse throws on null, bad format and overflow, and each of these cases returns
        /// false.
        /// </summary>
        public static bool apiIsValidNumber(this string str)
        {
            try
            {
                int.Parse(str);
                return true;
            }
            catch { return false;}
        }

        /// <summary>
        /// DateTime.TryParse uses the current culture, so the accepted formats depend on the
        /// thread's culture.
        /// </summary>
        public static DateTime? apiGetValidDate(this string str)
        {
            if (string.IsNullOrEmpty(str)) return null;
            DateTime testDate;
            if (DateTime.TryParse(str, out testDate))
                return testDate;
            return null;
        }

        public static bool apiIsValidDate(this string str)
        {
            DateTime testDate;
            return DateTime.TryParse(str, out testDate);
        }

        /// <summary>
        /// Accepts exactly the eight tokens the boolean getters recognize, case-insensitively and
        /// after trimming.
        /// </summary>
        public static bool apiIsValidBoolean(this string str)
        {
            if (string.IsNullOrEmpty(str)) return false;
            switch (str.Trim().ToLower())
            {
                case "y":
                case "n":
                case "yes":
                case "no":
                case "false":
                case "true":
                case "0":
                case "1": return true;
            }
            return false;
        }

        /// <summary>
        /// Takes a bare extension ('pdf') or a file name ('report.PDF'); both become '.pdf'.
        /// Returns that key's 'Content Type' value under HKEY_CLASSES_ROOT, or defaulMime when the
        /// key or value is missing. It needs the Windows registry, and fileName must not be null.
        /// </summary>
        public static string getMimeTypeFromRegistry(string fileName, string defaulMime = "application/unknown")
        {
            string kind = defaulMime;
            string extension = ((fileName.IndexOf(".") == -1) ? "." + fileName.Trim() : System.IO.Path.GetExtension(fileName)).ToLower();
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(extension))
            {
                if (key != null)
                {
                    object contentType = key.GetValue("Content Type");
                    kind = (contentType != null) ? contentType.ToString() : defaulMime;
                }
            }
            return kind;
        }

        /// <summary>
        /// The Guid constructor accepts several formats; any exception it throws means the string
        /// is not valid.
        /// </summary>
        public static bool apiIsValidGuid(this string guid)
        {
            if (string.IsNullOrEmpty(guid)) return false;
            try
            {
                new Guid(guid);
                return true;
            }
            catch 
            { return false; }
        }
    }
}
