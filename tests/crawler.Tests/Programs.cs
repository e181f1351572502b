using System;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Threading;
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

        /// <summary>
        /// An address on this machine, on a port picked at random, for one test's server.
        /// </summary>
        internal static string LocalAddress()
        {
            return "http://127.0.0.1:" + new Random(Guid.NewGuid().GetHashCode()).Next(20000, 40000) + "/";
        }

        /// <summary>
        /// Serves, for each path under the address, the HTML that html gives, or a plain text file where it gives null.
        /// </summary>
        internal static void Serve(string address, Func<string, string> html)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    string page = html(context.Request.Url.AbsolutePath);
                    context.Response.ContentType = page == null ? "text/plain" : "text/html";
                    byte[] body = Encoding.UTF8.GetBytes(page ?? "not a page");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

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
