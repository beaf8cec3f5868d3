using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SELVILOR.SDK.Common
{
    /// <summary>
    /// Makes names built from fax data safe to use as Windows file and folder names.
    /// </summary>
    public static class WindowsNameHelper
    {
        private static readonly Regex reservedNames = new Regex(@"^(CON|PRN|AUX|NUL|COM[1-9]|LPT[1-9])(\..*)?$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Replaces each character Windows forbids in a file name (and control characters) with an
        /// underscore, drops trailing dots and spaces, and prefixes a device name such as CON with an
        /// underscore. A name left empty becomes the fallback.
        /// </summary>
        public static string SanitizeWindowsFileName(string name, string fallback)
        {
            if (string.IsNullOrWhiteSpace(name))
                return fallback;

            var invalid = new[] { '<', '>', ':', '"', '/', '\\', '|', '?', '*' };
            var safe = new string(name.Select(c => c < 32 || invalid.Contains(c) ? '_' : c).ToArray()).TrimEnd('.', ' ').Trim();

            if (safe.Length == 0)
                return fallback;
            if (reservedNames.IsMatch(safe))
                safe = "_" + safe;
            return safe;
        }

        /// <summary>
        /// Splits a folder path into its root and its folders, fills each folder's merge fields with
        /// the given replacer, makes each one a safe name, and joins them again. A folder whose merged
        /// name is empty is left out.
        /// </summary>
        public static string BuildSafeDirectoryPath(string path, Func<string, string> replaceTokens)
        {
            var root = Path.GetPathRoot(path) ?? "";
            var rest = path.Substring(root.Length);

            var folders = rest.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(folder => replaceTokens == null ? folder : replaceTokens(folder))
                .Where(folder => !string.IsNullOrWhiteSpace(folder))
                .Select(folder => SanitizeWindowsFileName(folder, "folder"));

            // Combine puts a separator after a root that lacks one (a share's \\server\share).
            return Path.Combine(root, string.Join(Path.DirectorySeparatorChar.ToString(), folders));
        }
    }
}
