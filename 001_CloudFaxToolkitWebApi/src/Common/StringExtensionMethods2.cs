/*
 * Provides a reversible character swap for strings. A static constructor builds one shared two-way
 * lookup from two equal-length strings. Jumble then maps each character through that lookup and
 * leaves any character outside it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CloudFaxToolkit.WebApi.Common
{
    public static class StringExtensionMethods2
    {
        static Dictionary<Char, Char> Lookup = null;
        static StringExtensionMethods2()
        {
            string alphanumerics = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqr";
            string symbols = "stuvwxyz1234567890!@#$%^&*()_+-={}[]|;:<>,.?";

            Lookup = new Dictionary<char, char>();
            // Index i of each string forms a pair stored in both directions, e.g. 'A' maps to 's'
            // and 's' maps to 'A'. Dictionary.Add throws on a repeated key, so no character may
            // appear twice across both strings. The loop also needs symbols to be at least as long
            // as alphanumerics.
            for (int i = 0; i < alphanumerics.Length; i++)
            {
                Lookup.Add(alphanumerics[i], symbols[i]);
                Lookup.Add(symbols[i], alphanumerics[i]);
            }
        }

        /// <summary>
        /// Swaps each character found in the lookup table for its paired character.
        /// Applying it twice restores the original string.
        /// </summary>
        public static string Jumble(this string source)
        {
            // Null passes through as null, and an empty string comes back empty.
            if (source == null)
                return null;

            StringBuilder sb = new StringBuilder();
            foreach (char c in source)
            {
                if (Lookup.ContainsKey(c))
                {
                    sb.Append(Lookup[c]);
                }
                else
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }

        
    }
}
