using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xunit;

namespace crawler.Tests
{
    /// <summary>
    /// Runs the built programs, which the test project's references put beside it, as their users start them.
    /// </summary>
    static class Programs
    {
        internal static readonly string bin = AppDomain.CurrentDomain.BaseDirectory;

        internal static Process Start(string folder, string command, string arguments)
        {
            var start = new ProcessStartInfo(command, arguments)
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            Process process = Process.Start(start);
            process.StandardInput.Close();
            return process;
        }

        /// <summary>
        /// Waits a minute at most for the program to end, and returns what it printed.
        /// </summary>
        internal static string Finish(Process process)
        {
            Task<string> printed = process.StandardOutput.ReadToEndAsync();
            Assert.True(process.WaitForExit(60000));
            return printed.Result;
        }
    }
}
