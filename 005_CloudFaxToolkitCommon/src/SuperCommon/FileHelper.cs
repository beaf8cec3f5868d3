using System;
using System.IO;

namespace SuperCommon
{
    public static class FileHelper
    {
        /// <summary>
        /// Makes a working folder setting usable on this machine: environment variables are expanded,
        /// a relative folder is placed under the program's folder, and a folder on a drive this
        /// machine lacks moves to the given default drive.
        /// </summary>
        public static string GetLocalWorkingFolder(string folder, string defaultDrive)
        {
            if (string.IsNullOrWhiteSpace(folder))
                folder = "Logs";
            folder = Environment.ExpandEnvironmentVariables(folder);

            if (!Path.IsPathRooted(folder))
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);

            var root = Path.GetPathRoot(folder);
            if (root.Length >= 2 && root[1] == ':' && Path.DirectorySeparatorChar == '\\' && !Directory.Exists(root))
                folder = defaultDrive.TrimEnd(':') + ":" + folder.Substring(2);

            return folder;
        }
    }
}
