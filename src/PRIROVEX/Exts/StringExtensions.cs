/*
 * String helpers that drop a trailing file extension and round-trip text through Base64 using
 * UTF-8 bytes.
 */
using System;
using System.Text;

namespace PRIROVEX.Exts
{
    public static class StringExtensions
    {
        /// <summary>
        /// Returns given string without file type
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string RemoveFileType(this string v)
        {
            if (string.IsNullOrEmpty(v))
            {
                return v;
            }

            // Cuts at the last dot only, so "archive.tar.gz" becomes "archive.tar" and a name with
            // no dot is returned unchanged.
            int lastDot = v.LastIndexOf('.');
            if (lastDot >= 0)
            {
                return v.Substring(0, lastDot);
            }
            return v;
        }

        public static string ToBase64(this string s)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
        }

        public static string FromBase64(this string s)
        {
            // Convert.FromBase64String throws FormatException for input that is not valid Base64.
            return Encoding.UTF8.GetString(Convert.FromBase64String(s));
        }
    }
}
