using System;
using System.Security.Cryptography;
using SELVILOR.SDK.Models.Configurations;

namespace SuperCommon
{
    public static partial class StringHelper
    {
        private const string upperCase = "ABCDEFGHJKLMNPQRSTUVWXYZ";
        private const string lowerCase = "abcdefghijkmnopqrstuvwxyz";
        private const string digits = "23456789";
        private const string symbols = "!@#$%^&*()-_=+?";

        /// <summary>
        /// A random string of the given length from a cryptographic source. Complex strings hold at
        /// least one upper case letter, one lower case letter, one digit and one symbol when they are
        /// four characters or longer, so they pass a password policy.
        /// </summary>
        public static string GenerateRandomString(int length, GenerationStyle style)
        {
            var pools = new[] { upperCase, lowerCase, digits, symbols };
            var all = string.Concat(pools);
            var chars = new char[length];

            using (var random = new RNGCryptoServiceProvider())
            {
                Func<int, int> next = max =>
                {
                    var bytes = new byte[4];
                    random.GetBytes(bytes);
                    return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)max);
                };

                for (int i = 0; i < length; i++)
                {
                    var pool = i < pools.Length && length >= pools.Length ? pools[i] : all;
                    chars[i] = pool[next(pool.Length)];
                }

                // Shuffle so the required classes don't always stand first.
                for (int i = length - 1; i > 0; i--)
                {
                    var j = next(i + 1);
                    var c = chars[i];
                    chars[i] = chars[j];
                    chars[j] = c;
                }
            }

            return new string(chars);
        }
    }
}
