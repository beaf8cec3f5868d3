using System.Diagnostics;

namespace SELVILOR.SDK.Common
{
    /// <summary>
    /// Runs a command-line program and gives back what it wrote.
    /// </summary>
    public class CommandObj
    {
        /// <summary>
        /// Runs the program with the arguments in the working folder (the current one when empty),
        /// writes the input to its standard input when there is any, waits for it to end and returns its
        /// standard output followed by its standard error.
        /// </summary>
        public string Run(string fileName, string arguments, string workingDirectory, string input)
        {
            var startInfo = new ProcessStartInfo(fileName, arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            if (!string.IsNullOrEmpty(workingDirectory))
                startInfo.WorkingDirectory = workingDirectory;

            using (var process = Process.Start(startInfo))
            {
                if (!string.IsNullOrEmpty(input))
                    process.StandardInput.Write(input);
                process.StandardInput.Close();

                var errorTask = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output + errorTask.Result;
            }
        }
    }
}
