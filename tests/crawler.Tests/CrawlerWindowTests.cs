/*
 * Starts the crawler's own entry point on a separate STA thread and drives its one window from the
 * test thread, sending every control read and click through Form.Invoke. The served four-page site
 * and the window are static, so every test shares one server, one window and the rows the grids
 * have gathered so far. Each test therefore counts the threads grid's rows before acting and reads
 * only the new ones, and it clears Form1.frontier and Form1.visited before it crawls. A crawl
 * counts as finished when the results grid's second column reads 4 and then 0.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace crawler.Tests
{
    /// <summary>
    /// Drives the one window that Program starts, against a site of four linked pages served here.
    /// </summary>
    public class CrawlerWindowTests
    {
        /// <summary>
        /// Declared before form, so that static initialisation serves the site before the window
        /// starts.
        /// </summary>
        static readonly string site = ServeSite();
        static readonly Form1 form = StartProgram();

        static string ServeSite()
        {
            string root = Programs.LocalAddress();
            // Paths alternate with their bodies. The callback finds the path and returns the
            // following entry wrapped in a page; for /page3.html, IndexOf gives 4 and the body is
            // pages[5]. An unknown path such as /notes.txt gives null, which Serve answers as
            // plain text.
            var pages = new[]
            {
                "/", "<a href=\"page2.html\">2</a> <a href=\"" + root + "page3.html\">3</a> <a href=\"mailto:a@b.example\">m</a>"
                    + " <a href=\"javascript:void(0)\">j</a> <a href=\"notes.txt\">t</a>",
                "/page2.html", "<a href=\"/\">home</a> <a href=\"/page4.html\">4</a>",
                "/page3.html", "<a href=\"page2.html\">2</a>",
                "/page4.html", "<a href=\"page3.html\">3</a>",
            };
            Programs.Serve(root, path =>
            {
                int page = Array.IndexOf(pages, path);
                return page < 0 ? null : "<html><body>" + pages[page + 1] + "</body></html>";
            });
            return root;
        }

        /// <summary>
        /// Each test starts as a user would after an earlier crawl: Stop, where it is enabled, enables Crawl.
        /// </summary>
        public CrawlerWindowTests()
        {
            Click("stopButton");
        }

        static Form1 StartProgram()
        {
            // Main is non-public, so it is found by reflection. Windows Forms needs an STA thread,
            // and a background thread does not keep the test process alive.
            MethodInfo main = typeof(Form1).Assembly.GetType("crawler.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            var thread = new Thread(() => main.Invoke(null, null)) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Polls until the window exists and has a handle, because Invoke on a control without
            // a handle throws.
            while (Application.OpenForms.Count == 0 || !Application.OpenForms[0].IsHandleCreated)
            {
                Thread.Sleep(50);
            }
            return (Form1)Application.OpenForms[0];
        }

        static T Find<T>(string name) where T : Control
        {
            // Searches nested containers too. Single throws unless exactly one control has the
            // name.
            return (T)form.Controls.Find(name, true).Single();
        }

        static string[][] Rows(string grid)
        {
            // Runs on the window's thread and skips the new-row placeholder. Each cell value is
            // cast to string.
            return (string[][])form.Invoke((Func<string[][]>)(() => Find<DataGridView>(grid).Rows.Cast<DataGridViewRow>()
                .Where(r => !r.IsNewRow).Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray()).ToArray()));
        }

        static void Click(string button, string address = null)
        {
            // Setting the address and clicking happen in one synchronous Invoke, so whatever the
            // handler adds on the UI thread is in the grids when Click returns.
            form.Invoke((Action)(() =>
            {
                if (address != null)
                {
                    Find<ComboBox>("pageUri").Text = address;
                }
                Find<Button>(button).PerformClick();
            }));
        }

        /// <summary>
        /// Starts a crawl of the site as a fresh program would, and waits until its results show it done.
        /// Results are cleared first, so that an earlier crawl's counts are not taken for this one's.
        /// </summary>
        static void CrawlSite()
        {
            // These collections are static and still hold the previous test's pages.
            Form1.frontier.Clear();
            Form1.visited.Clear();
            form.Invoke((Action)(() => Find<DataGridView>("resultsGrid").Rows.Clear()));
            Click("crawlButton", site);
            // Polls at most 300 times at 100 ms, about 30 s. A timeout is not reported here; the
            // caller's assertions on the results grid catch it.
            for (int wait = 0; wait < 300 && !Rows("resultsGrid").Select(r => r[1]).SequenceEqual(new[] { "4", "0" }); ++wait)
            {
                Thread.Sleep(100);
            }
        }

        static string[] NewThreadLines(int before)
        {
            // Skips the rows counted before the action and returns each new row's second column.
            return Rows("threadsGrid").Skip(before).Select(r => r[1]).ToArray();
        }

        [Fact]
        public void CrawlVisitsEveryPageOfTheSiteOnce()
        {
            int threads = Rows("threadsGrid").Length;
            int requests = Rows("requestsGrid").Length;
            // An empty box, an address without its scheme and a file address start no crawl.
            foreach (string address in new[] { "", site.Substring("http://".Length), "file:///etc/hostname" })
            {
                Click("crawlButton", address);
                Assert.Empty(NewThreadLines(threads));
                Assert.True(Find<Button>("crawlButton").Enabled);
            }

            CrawlSite();

            // Exactly ten workers must be logged, numbered 0 to 9 in order.
            Assert.Equal(Enumerable.Range(0, 10).Select(i => "Uruchomiono " + i + " wątek."), NewThreadLines(threads));
            string[] pages = { site, site + "page2.html", site + "page3.html", site + "page4.html" };
            string[][] sent = Rows("requestsGrid").Skip(requests).ToArray();
            // Sorting makes the order irrelevant, but a duplicate request would still fail the
            // test. notes.txt, served as plain text, must be requested; the mailto and javascript
            // links must not be.
            Assert.Equal(pages.Concat(new[] { site + "notes.txt" }).OrderBy(p => p), sent.Select(r => r[1]).OrderBy(p => p));
            Assert.All(sent, r => Assert.StartsWith("Mozilla/5.0", r[2]));
            // notes.txt must not be among the visited pages.
            Assert.Equal(pages.OrderBy(p => p), Rows("visitedGrid").Select(r => r[1]).OrderBy(p => p));
            Assert.Empty(Rows("frontierGrid"));
            Assert.Equal(new[] { "4", "0" }, Rows("resultsGrid").Select(r => r[1]));
        }

        /// <summary>
        /// Presses the button, and checks that it logs one line a worker and enables Crawl.
        /// </summary>
        static void Press(string button, string logged)
        {
            int threads = Rows("threadsGrid").Length;
            Click(button);
            // Read right after Click, so all ten lines must already have been written during the
            // click handler.
            Assert.Equal(Enumerable.Range(0, 10).Select(i => logged + " " + i + " wątek."), NewThreadLines(threads));
            Assert.True(Find<Button>("crawlButton").Enabled);
        }

        [Fact]
        public void StopEndsTheCrawlAndCrawlStartsAgain()
        {
            string endless = Programs.LocalAddress();
            int served = 0;
            // Each response links to a new numbered page, so this crawl never runs out of pages
            // and only Stop ends it.
            Programs.Serve(endless, path => "<a href=\"" + Interlocked.Increment(ref served) + ".html\">next</a>");
            Form1.frontier.Clear();
            Form1.visited.Clear();
            Click("crawlButton", endless);
            // Waits up to 100 × 50 ms, about 5 s, for three visited pages.
            for (int wait = 0; wait < 100 && Form1.visited.Count < 3; ++wait)
            {
                Thread.Sleep(50);
            }
            Press("stopButton", "Zatrzymano");
            // The first pause lets requests that were in flight at Stop settle. The count must
            // then hold steady for two more seconds.
            Thread.Sleep(2000);
            int visited = Form1.visited.Count;
            Thread.Sleep(2000);
            Assert.True(visited >= 3);
            Assert.Equal(visited, Form1.visited.Count);

            // After Stop, the same window must still run a complete crawl of the four-page site.
            CrawlSite();
            Assert.Equal(new[] { "4", "0" }, Rows("resultsGrid").Select(r => r[1]));
        }

        [Fact]
        public void ResetLogsEachWorkerAndEnablesCrawl()
        {
            // With Form1.ewh emptied, Reset must log no worker line; after a crawl it must log one
            // line for each of the ten workers.
            Form1.ewh.Clear();
            int threads = Rows("threadsGrid").Length;
            Click("resetButton");
            Assert.Empty(NewThreadLines(threads));

            CrawlSite();
            Press("resetButton", "Zresetowano");
        }
    }
}
