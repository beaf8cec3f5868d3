/*
 * Manages the setup's working folders named by SetupInfo and unpacks the embedded CftBinaries.zip
 * resource into the temp folder, setting HaveUnzipped once extraction completes.
 */
using System.IO;
using System.IO.Compression;

namespace CloudFaxToolkit.Setup
{
    public static class FileHelper
    {
        public static bool HaveUnzipped = false;

        public static string ZipFilePath => Path.Combine(SetupInfo.TempFolder, "CftBinaries.zip");

        /// <summary>
        /// Each Ensure method returns true only when it created the folder, and false when the
        /// folder already existed.
        /// </summary>
        public static bool EnsureBaseDirectory()
        {
            if (!Directory.Exists(SetupInfo.BaseFolder))
            {
                Directory.CreateDirectory(SetupInfo.BaseFolder);
                return true;
            }

            return false;
        }
        
        public static bool DeleteTempDirectory()
        {
            if (Directory.Exists(SetupInfo.TempFolder))
            {
                // The recursive delete removes the extracted files and the zip copy together.
                Directory.Delete(SetupInfo.TempFolder, true);
                return true;
            }
            return false;
        }

        public static bool EnsureTempDirectory()
        {
            if (!Directory.Exists(SetupInfo.TempFolder))
            {
                Directory.CreateDirectory(SetupInfo.TempFolder);
                return true;
            }

            return false;
        }

        public static void Unzip()
        {
            // get temp folder
            FileHelper.EnsureTempDirectory();

            // strip out the zip
            using (var assemblyStream =
                   System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CloudFaxToolkit.Setup.Resources.CftBinaries.zip"))
            {
                // FileMode.Create overwrites a zip copy left from an earlier run.
                using (var zipOutput =
                       new FileStream(ZipFilePath, FileMode.Create, FileAccess.Write))
                {
                    assemblyStream.CopyTo(zipOutput);
                }
            }
            // deflate from zip file to temp folder
            using (var zipDump = new ZipArchive(new FileStream(ZipFilePath, FileMode.Open)))
            {
                // Extraction does not overwrite, so the temp folder must not already hold files
                // with the entries' names; DeleteTempDirectory clears them.
                zipDump.ExtractToDirectory(SetupInfo.TempFolder);
            }

            // Set only after extraction returns without throwing.
            HaveUnzipped = true;
        }
    }
}
