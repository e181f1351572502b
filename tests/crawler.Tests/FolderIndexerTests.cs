using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace crawler.Tests
{
    /// <summary>
    /// Runs the built folder indexer as its user does, in a folder of its own, with its shipped settings but for the
    /// folder to index and the Solr address.
    /// </summary>
    public class FolderIndexerTests : IDisposable
    {
        readonly string work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        readonly string box;

        public FolderIndexerTests()
        {
            // box lies inside work, so Dispose removes it along with everything else.
            box = Directory.CreateDirectory(Path.Combine(work, "box")).FullName;
        }

        public void Dispose()
        {
            Directory.Delete(work, true);
        }

        string Write(string name, string text)
        {
            string path = Path.Combine(box, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        Process StartIndexer(string solrConnection, string user = null)
        {
            foreach (string file in Directory.GetFiles(Programs.bin))
            {
                File.Copy(file, Path.Combine(work, Path.GetFileName(file)));
            }
            XDocument config = XDocument.Load(Path.Combine(Programs.bin, "Accesspath.exe.config"));
            // Single throws unless the shipped config holds exactly one entry for each key.
            config.Descendants("add").Single(a => (string)a.Attribute("key") == "PowerboxPath").SetAttributeValue("value", box);
            config.Descendants("add").Single(a => (string)a.Attribute("key") == "SolrConnection").SetAttributeValue("value", solrConnection);
            config.Save(Path.Combine(work, "Accesspath.exe.config"));
            // With a user given, runuser switches to that user before starting mono, which needs
            // the tests to run as root.
            return user == null ? Programs.Start(work, "mono", "Accesspath.exe") : Programs.Start(work, "runuser", "-u " + user + " -- mono Accesspath.exe");
        }

        [Fact]
        public void IndexingPostsARecordForEachParsedFile()
        {
            string text = Write("a.txt", "hello world\n  again");
            string page = Write("b.html", "<html><head><title>Greeting</title></head><body><p>Hi there</p></body></html>");
            string skipped = Write("c.tmp", "skipped");
            Write(".hidden", "hidden");
            string inner = Write(Path.Combine("sub", "d.txt"), "inner file");
            string solr = Programs.LocalAddress() + "solr/";
            Process server = Programs.Start(work, "mono", Path.Combine(Programs.bin, "Solr.exe") + " " + solr + " docs.jsonl");
            try
            {
                Assert.StartsWith("Listening", server.StandardOutput.ReadLine());
                string printed = Programs.Finish(StartIndexer(solr + "update/json/docs"));

                // c.tmp must be reported as passed over. The key comparison below shows that
                // .hidden was not posted.
                Assert.Contains("PASS:" + skipped, printed);
                Assert.Contains("PATHTIME", printed);
                Assert.Contains("METADATATIME", printed);
                Assert.Contains("POST TIME", printed);
                // ToDictionary throws on a repeated id, so a file posted twice fails the test.
                var records = File.ReadAllLines(Path.Combine(work, "docs.jsonl")).Select(JObject.Parse).ToDictionary(r => (string)r["id"]);
                Assert.Equal(new[] { text, page, inner }.OrderBy(p => p), records.Keys.OrderBy(p => p));
                Assert.Equal("text/plain", (string)records[text]["Content-Type"]);
                // The expected content has all whitespace removed: "hello world\n  again" gives
                // helloworldagain.
                Assert.Equal("helloworldagain", (string)records[text]["content"]);
                Assert.Equal("text/html", (string)records[page]["Content-Type"]);
                Assert.Equal("Greeting", (string)records[page]["title"]);
                Assert.Equal("Hithere", (string)records[page]["content"]);
            }
            finally
            {
                server.Kill();
            }
        }

        [Fact]
        public void ParseAndPostFailuresAreRecorded()
        {
            string kept = Write("kept.txt", "kept");
            string gone = Write("gone.txt", "gone");
            // Nothing listens at this address, so each post fails.
            Process indexer = StartIndexer(Programs.LocalAddress() + "solr/update");
            // The walk ends, printing a line of = signs, while the parser threads still wait their three seconds.
            while (!indexer.StandardOutput.ReadLine().StartsWith("======"))
            {
            }
            // The walk has already listed this file, so the parser's open fails with
            // FileNotFoundException. kept.txt still parses, but its post fails.
            File.Delete(gone);
            Programs.Finish(indexer);

            // The indexer writes test.txt into its working folder, one failure per line: kind,
            // path, a colon, then the exception.
            string[] errors = File.ReadAllLines(Path.Combine(work, "test.txt"));
            Assert.Contains(errors, e => e.StartsWith("ParserError," + gone + ":System.IO.FileNotFoundException"));
            Assert.Contains(errors, e => e.StartsWith("PostError," + kept + ":"));
        }

        [Fact]
        public void UnreadableEntriesAndAnUnwritableLogDoNotStopTheRun()
        {
            string[] readable = Enumerable.Range(0, 8).Select(i => Write("t" + i + ".txt", "top"))
                .Concat(Enumerable.Range(0, 4).Select(i => Write(Path.Combine("s" + i, "f.txt"), "inner"))).ToArray();
            Write(Path.Combine("locked", "x.txt"), "x");
            Write("locked.txt", "locked");
            // Removes every permission from the folder and the file; Finish waits for chmod to
            // end.
            Programs.Finish(Programs.Start(box, "chmod", "000 locked locked.txt"));
            // Root reads every file, so the indexer runs as nobody, who can read neither locked entry nor write test.txt.
            string printed = Programs.Finish(StartIndexer(Programs.LocalAddress() + "solr/update", "nobody"));

            // All twelve readable files, eight top-level and four in subfolders, must be sent, and
            // POST TIME must print, even though the locked entries cannot be read and every post
            // fails.
            Assert.All(readable, f => Assert.Contains("File : " + f + " SEND", printed));
            Assert.DoesNotContain("locked.txt SEND", printed);
            Assert.Contains("POST TIME", printed);
        }
    }
}
