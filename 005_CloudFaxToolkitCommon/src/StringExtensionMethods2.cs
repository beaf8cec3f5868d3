/*
 * Swaps characters using a fixed table of 44 pairs built once in the static constructor.
 * Characters outside the table are copied unchanged.
 */
using System.Collections.Generic;
using System.Text;

namespace CloudFaxToolkit.Common
{
    public static class StringExtensionMethods2
    {
        static Dictionary<char, char> Lookup = null; // letter to punctuation mapping

        static StringExtensionMethods2()
        {
            Lookup = null;
            // add letter to punctuation mapping
            string chars = @"ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqr";
            string replacements = @"stuvwxyz1234567890!@#$%^&*()_+-={}[]|;:<>,.?";

            Lookup = new Dictionary<char, char>();
            // Each pair is added in both directions, and no character appears on both sides, so
            // Add never sees a duplicate key. Applying Jumble twice therefore restores the
            // original string.
            for (int i = 0; i < chars.Length; i++)
            {
                Lookup.Add(chars[i], replacements[i]);
                Lookup.Add(replacements[i], chars[i]);
            }
        }

        /// <summary>
        /// A null input returns null, and an empty string returns an empty string; the output
        /// always has the same length as the input.
        /// </summary>
        public static string Jumble(this string source)
        {
            if (source == null)
                return null;

            // replace letters with punctuation and vice versa
            StringBuilder builder = new StringBuilder();
            foreach (var ch in source)
            {
                if (Lookup.ContainsKey(ch))
                {
                    builder.Append(Lookup[ch]);
                }
                else
                {
                    builder.Append(ch);
                }
            }

            return builder.ToString();
        }
    }
}
