/*
 * Runs PageSource.exe from a temporary folder against a local page whose script writes its own
 * text. It checks that the saved source.html holds the script's output and that no Chromium
 * process outlives the program.
 */
using System;
using System.IO;
using Xunit;

namespace crawler.Tests
{
    public class PageSourceTests
    {
        [Fact]
        public void SavesThePageAsChromiumRendersIt()
        {
            string work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // Copies only the files PageSource needs; the folder is deleted whatever the outcome.
            foreach (string file in new[] { "PageSource.exe", "PageSource.exe.config", "WebDriver.dll", "Newtonsoft.Json.dll" })
            {
                File.Copy(Path.Combine(Programs.bin, file), Path.Combine(work, file));
            }
            string page = Programs.LocalAddress();
            // The paragraph is empty until the script runs, so "rendered 42" in the saved file
            // shows that scripts ran before the page was saved.
            Programs.Serve(page, path => "<html><body><p id=\"out\"></p><script>document.getElementById('out').textContent = 'rendered ' + 6 * 7;</script></body></html>");
            try
            {
                // Chromium refuses to run as root, so a root test runs the program as a normal user, as its users do.
                Programs.Finish(Programs.Start(work, "chmod", "777 ."));
                // The chmod above lets nobody write source.html into the folder.
                bool root = Environment.UserName == "root";
                var saver = Programs.Start(work, root ? "runuser" : "mono", (root ? "-u nobody -- mono " : "") + "PageSource.exe " + page);
                Programs.Finish(saver);

                Assert.Equal(0, saver.ExitCode);
                Assert.Contains("<p id=\"out\">rendered 42</p>", File.ReadAllText(Path.Combine(work, "source.html")));
                string running = Programs.Finish(Programs.Start(work, "ps", "-eo stat=,comm="));
                // Zombie entries, whose state starts with Z, are ignored. Any other process whose
                // name contains chrom means the browser or its driver outlived the program.
                Assert.DoesNotContain(running.Split('\n'), p => !p.StartsWith("Z") && p.Contains("chrom"));
            }
            finally
            {
                Directory.Delete(work, true);
            }
        }
    }
}
