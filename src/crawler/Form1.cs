/*
 * Runs a multi-threaded breadth-first web crawler behind a Windows Forms window. Crawl validates
 * the address in the combo box, queues it in the shared static frontier and starts threadsCount
 * pool workers, each paired by index with a ManualResetEvent in ewh. Each worker takes a page from
 * the frontier and fetches it. When the page is HTML, the worker records it in visited and queues
 * its new http or https links, then redraws the visited, frontier and totals grids through Invoke
 * and signals its handle. Stop closes and clears the handles, which ends each worker after its
 * current page. The frontier and visited lists are static and outlive a crawl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using HtmlAgilityPack;
using System.Threading;
using System.ComponentModel;

namespace crawler
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Generator liczb pseudolosowych.
        /// </summary>
        public static Random random = new Random();

        /// <summary>
        /// Ilość wątków.
        /// </summary>
        public static int threadsCount = 10;

        /// <summary>
        /// Handles synchronizujące wątki.
        /// </summary>
        public static List<EventWaitHandle> ewh = new List<EventWaitHandle>();
        
        /// <summary>
        /// Ilość linków przechowywanych w kolejce.
        /// </summary>
        public static int frontierSize = 100;

        /// <summary>
        /// Frontier.
        /// </summary>
        public static Queue<String> frontier = new Queue<string>(frontierSize);

        /// <summary>
        /// Tablica odwiedzonych stron.
        /// </summary>
        public static BindingList<String> visited = new BindingList<string>();

        /// <summary>
        /// Builds the designer controls, then keeps Stop off until a crawl starts.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            stopButton.Enabled = false;
            // Mono answers InvokeRequired false for a control with no handle, so the grids on tabs
            // never shown get theirs now.
            foreach (Control grid in new Control[] { requestsGrid, resultsGrid, frontierGrid, visitedGrid })
            {
                // threadsGrid is not in this list; in this form it is only written from the UI
                // thread.
                IntPtr handle = grid.Handle;
            }
        }

        /// <summary>
        /// A rejected address, such as a relative path or an ftp link, leaves the form unchanged
        /// and shows no message.
        /// </summary>
        private void crawlButton_Click(object sender, EventArgs e)
        {
            string uri = pageUri.Text;
            Uri page;
            // Only an absolute http or https address starts a crawl, as only those are fetched.
            if (Uri.TryCreate(uri, UriKind.Absolute, out page) && (page.Scheme == Uri.UriSchemeHttp || page.Scheme == Uri.UriSchemeHttps))
            {
                Page p = new Page();
                p.Uri = page;
                Form1.frontier.Enqueue(p.Uri.ToString());
                // Each click adds one more address to whatever the frontier still holds from
                // earlier crawls.
                startThreads();
            }
        }

        /// <summary>
        /// Starts one pool worker for each index from 0 to threadsCount-1. Each worker gets its
        /// index as the work item state, so it can find its own handle in ewh.
        /// </summary>
        private void startThreads()
        {
            crawlButton.Enabled = false;
            stopButton.Enabled = true;
            for (int i = 0; i < Form1.threadsCount; ++i)
            {
                EventWaitHandle ewhHandle = new ManualResetEvent(false);
                // The handle is added before the worker is queued, so ewh[i] already exists when
                // that worker first reads it.
                Form1.ewh.Add(ewhHandle);

                lock (threadsGrid)
                {
                    // Invoke runs synchronously here on the UI thread, so the captured loop
                    // variable i still holds this iteration's value when the row is written.
                    threadsGrid.Invoke((Action)(() =>
                    {
                        string[] row = { "Operacja", string.Format("Uruchomiono {0} wątek.", i) };
                        threadsGrid.Rows.Add(row);
                        threadsGrid.Update();
                    }
                    ));
                }
        
                // The int is boxed as the state object and unboxed at the top of crawl.
                ThreadPool.QueueUserWorkItem(crawl, i);
            }
        }

        /// <summary>
        /// Expects ewh to hold threadsCount handles, which startThreads provides. A worker notices
        /// its closed handle only when it next signals, so it first finishes its current page and
        /// grid refresh.
        /// </summary>
        private void stopButton_Click(object sender, EventArgs e)
        {
            crawlButton.Enabled = true;
            stopButton.Enabled = false;
            for (int i = 0; i < Form1.threadsCount; ++i)
            {
                EventWaitHandle ewhHandle = Form1.ewh[i];
                // Close disposes the handle, and that is what makes the worker's next Set throw.
                ewhHandle.Close();

                lock (threadsGrid)
                {
                    threadsGrid.Invoke((Action)(() =>
                    {
                        string[] row = { "Wątek", string.Format("Zatrzymano {0} wątek.", i) };
                        threadsGrid.Rows.Add(row);
                        threadsGrid.Update();
                    }
                    ));
                }
            }
            // A new crawl adds fresh handles at the indexes its workers use.
            Form1.ewh.Clear();
        }

        /// <summary>
        /// Only returns each held handle to the unsignaled state and re-enables Crawl; it neither
        /// stops workers nor empties the frontier or visited lists.
        /// </summary>
        private void resetButton_Click(object sender, EventArgs e)
        {
            crawlButton.Enabled = true;
            stopButton.Enabled = false;
            // No handles are held before a crawl starts or after Stop.
            for (int i = 0; i < Form1.ewh.Count; ++i)
            {
                EventWaitHandle ewhHandle = Form1.ewh[i];
                ewhHandle.Reset();

                lock (threadsGrid)
                {
                    threadsGrid.Invoke((Action)(() =>
                    {
                        string[] row = { "Wątek", string.Format("Zresetowano {0} wątek.", i) };
                        threadsGrid.Rows.Add(row);
                        threadsGrid.Update();
                    }
                    ));
                }
            }
        }

        /// <summary>
        /// Wykonuje proces crawlowania.
        /// </summary>
        private void crawl(Object o = null)
        {
            // The index given by startThreads; it selects this worker's handle in ewh.
            int i = (int)o;

            // Fails before any work when the handle list holds fewer than i entries.
            if(Form1.ewh.Count < i)
            {
                throw new Exception();
            }

            // The unlocked count is only a hint and is checked again under the lock below. A
            // worker that finds the queue empty ends. With a single start address, any worker that
            // checks after the first page is taken but before its links are queued stops at once.
            while (Form1.frontier.Count > 0)
            {
                // The frontier lock is held through the whole fetch and parse. Pages are therefore
                // fetched one at a time across all workers, and the Contains and Enqueue calls
                // below cannot interleave.
                lock (Form1.frontier)
                {
                    if (Form1.frontier.Count == 0)
                    {
                        break;
                    }

                    String currentPage = Form1.frontier.Dequeue();
                    // Only http and https strings reach the frontier, so this cast yields an HTTP
                    // request.
                    HttpWebRequest request = WebRequest.Create(currentPage) as HttpWebRequest;
                    request.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 6.1; en-US; rv:1.9.1.5) Gecko/20091102 Firefox/3.5.5";
                    // Timeout is in milliseconds. A page slower than one second throws, lands in
                    // the catch, and is dropped without being marked visited.
                    request.Timeout = 1000;

                    lock (requestsGrid)
                    {
                        // True on a pool thread once the grid has a handle; Invoke then blocks
                        // this worker until the UI thread has added the row.
                        if (requestsGrid.InvokeRequired)
                            requestsGrid.Invoke((Action)(() =>
                            {
                                string[] row = { "Wysłanie zapytania", currentPage, request.UserAgent };
                                requestsGrid.Rows.Add(row);
                                requestsGrid.Update();
                            }
                            ));
                    }

                    // Any failure while fetching or parsing, such as a timeout or an HTTP error
                    // status raised as WebException, is swallowed. The page was already dequeued,
                    // so it is not retried.
                    try
                    {
                        // The response is closed once read, freeing the host's connection.
                        using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                        if (response.ContentType.StartsWith("text/html", StringComparison.InvariantCultureIgnoreCase))
                        {
                            lock (Form1.visited)
                            {
                                // Recorded before parsing, so a page that fails while parsing
                                // still counts as visited.
                                Form1.visited.Add(currentPage);
                            }

                            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                            doc.Load(response.GetResponseStream());
                            // HtmlAgilityPack returns null rather than an empty collection when no
                            // anchor matches. The foreach then throws, and the catch ends this
                            // page with no links added.
                            HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes("//a[@href]");

                            foreach (HtmlNode node in nodes)
                            {
                                HtmlAttribute att = node.Attributes["href"];
                                if (att == null)
                                {
                                    continue;
                                }

                                string url = att.Value;

                                // The prefix test ignores case, so "JavaScript:void(0)" is skipped
                                // too.
                                if (url.StartsWith("javascript", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    continue;
                                }

                                Uri uri;
                                if (!Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uri))
                                {
                                    continue;
                                }
                                if (!uri.IsAbsoluteUri)
                                {
                                    Uri baseUri = new Uri(currentPage);
                                    uri = new Uri(baseUri, uri);
                                }

                                // Checked after resolving, so absolute links like "mailto:x@y" are
                                // dropped while relative ones take the page's scheme.
                                if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                                {
                                    continue;
                                }
                                
                                Page p = new Page();
                                p.Uri = uri;

                                // Duplicates are found by exact match on the canonical string,
                                // using linear scans of both collections. Links to any host are
                                // accepted.
                                bool inFrontier = Form1.frontier.Contains(p.Uri.ToString());
                                bool inVisited = Form1.visited.Contains(p.Uri.ToString());

                                if (!inFrontier && !inVisited)
                                {
                                    Form1.frontier.Enqueue(p.Uri.ToString());
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }

                // After each page the visited, frontier and totals grids are rebuilt from scratch
                // on the UI thread.
                // Workers add to visited and frontier under their locks, which are held here too, so
                // that the UI thread does not list them while they change.
                lock (visitedGrid)
                lock (Form1.visited)
                {
                    if (visitedGrid.InvokeRequired)
                        visitedGrid.Invoke((Action)(() =>
                        {
                            // Each refresh rebuilds every row, so its cost grows with the visited
                            // list.
                            visitedGrid.Rows.Clear();

                            foreach (string v in Form1.visited)
                            {
                                string[] row = { "", v };
                                visitedGrid.Rows.Add(row);
                            }

                            visitedGrid.Update();
                        }
                        ));
                }

                // Rows follow queue order, so the top row is the next page a worker will take.
                lock (frontierGrid)
                lock (Form1.frontier)
                {
                    if (frontierGrid.InvokeRequired)
                        frontierGrid.Invoke((Action)(() =>
                        {
                            frontierGrid.Rows.Clear();

                            foreach (string f in Form1.frontier)
                            {
                                string[] row = { "", f };
                                frontierGrid.Rows.Add(row);
                            }

                            frontierGrid.Update();
                        }
                        ));
                }

                lock (resultsGrid)
                {
                    if (resultsGrid.InvokeRequired)
                        resultsGrid.Invoke((Action)(() =>
                        {
                            // Shows two summary rows: the visited count and the frontier length.
                            // If no other worker has dequeued yet, a first page yielding 12 new
                            // links shows 1 and 12.
                            resultsGrid.Rows.Clear();

                            string[] visitedRow = { "Ilość odwiedzonych", Form1.visited.Count.ToString() };
                            string[] frontierRow = { "Rozmiar frontier'u", Form1.frontier.Count.ToString() };

                            resultsGrid.Rows.Add(visitedRow);
                            resultsGrid.Rows.Add(frontierRow);
                            resultsGrid.Update();
                        }
                        ));
                }

                // Signals this thread's handle after each page; Set on a handle closed by Stop
                // throws, which ends this thread.
                try
                {
                    // Once Stop has cleared the list, ewh[i] itself throws out of range, and the
                    // same catch ends the thread.
                    EventWaitHandle ewhHandle = Form1.ewh[i];
                    ewhHandle.Set();
                }
                catch (Exception ex)
                {
                    break;
                }
            }
        }
    }
}
