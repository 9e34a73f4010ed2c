using System.Diagnostics;

namespace RansomGuard.Helpers
{
    /// <summary>
    /// Runs a command of the OS without a window; its output goes to the trace output.
    /// </summary>
    public static class CommandHelper
    {
        /// <summary>
        /// The command's output, or null when it ended with an error.
        /// </summary>
        public static string Run(string fileName, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = true;

            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Trace.WriteLine(output, fileName);
                return process.ExitCode == 0 ? output : null;
            }
        }
    }
}
