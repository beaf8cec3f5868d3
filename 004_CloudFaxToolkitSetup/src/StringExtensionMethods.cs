/*
 * Extension methods for strings and WinForms controls: a reversible character swap, a length cap
 * with an optional ellipsis, and a helper that shows the wait cursor while a piece of work runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CloudFaxToolkit.Setup
{
    public static class StringExtensionMethods
    {
        #region Encrypt/Decrypt Extension Methods ----------------------------
        static Dictionary<Char, Char> Lookup = null;
        /// <summary>
        /// Each pair is stored in both directions, so a mapped character swaps with its partner and
        /// calling Jumble twice gives back the input. If a character appears twice across the two
        /// strings, Add throws here.
        /// </summary>
        static StringExtensionMethods()
        {
            //static ctor that only runs once initializes our private Lookup class variable.
            String from = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqr";
            String to = "stuvwxyz1234567890!@#$%^&*()_+-={}[]|;:<>,.?";
            Lookup = new Dictionary<char, char>();
            for (int i = 0; i < from.Length; i++)
            {
                Lookup.Add(from[i], to[i]);
                Lookup.Add(to[i], from[i]);
            }
        }

        public static String Jumble(this String source)
        {
            //we're only changing alpha chars and punctuation; 
            //everything else we'll leave alone. 
            StringBuilder output = new StringBuilder();
            String sourceReady = source;
            foreach (char c in sourceReady)
            {
                // Characters that are not in the table pass through unchanged.
                if (Lookup.ContainsKey(c))
                    output.Append(Lookup[c]);
                else
                    output.Append(c);

            }
            return output.ToString();
        }

        public static string Truncate(this string input, int len, string ellipsis = "")
        {
            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            if (input.Length > len)
            {
                if (string.IsNullOrEmpty(ellipsis))
                {
                    return input.Substring(0, len);
                }
                // The ellipsis counts toward len: "abcdefgh" with len 5 and "..." gives "ab" plus
                // "...", which is five characters.
                return input.Substring(0, len - ellipsis.Length) + ellipsis;
            }
            return input;
        }

        #endregion Encrypt/Decrypt Extension Methods -------------------------

        public static void RunWithLoadingCursor(this Control self, Action func)
        {
            Cursor previousCursor = self.Cursor;
            try
            {
                self.Cursor = Cursors.WaitCursor;
                func();
            }
            finally
            {
                // This runs in finally, so the earlier cursor comes back even when func throws.
                self.Cursor = previousCursor;
            }
        }
    }
}
