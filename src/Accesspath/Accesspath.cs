using System;
using System.Configuration;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
namespace Crawler
{
    public class Accesspath
    {
        public static bool searchEnded = false;
        public static bool parseEnded = false;
        public static int endedParserCount = 0;
        public static int endedPostCount = 0;
        static List<string> skipfile;
        /// <summary>
        /// Starts the folder walk, a set number of post and parser workers, and one status watcher,
        /// then waits for a key.
        /// </summary>
        static void Main(string[] args)
        {
            string filepath = ConfigurationManager.AppSettings["PowerboxPath"];
            //Parser執行緒數量
            int parserThreadnum = Convert.ToInt32(ConfigurationManager.AppSettings["ParserThreadnum"]);
            //Post執行緒數量
            int postThreadnum = Convert.ToInt32(ConfigurationManager.AppSettings["PostThreadnum"]);
            Stopwatch time = new Stopwatch();

            //將建置檔要跳過的檔案存成字串陣列
            skipfile = ConfigurationManager.AppSettings["SkipFile"].Split(';').ToList();
            TimeSpan pathtime = new TimeSpan();
            TimeSpan metaDatatime = new TimeSpan();
            time.Start();
            // When the walk ends, searchEnded is set to true and the path time is saved.
            var task = new Task[]
            {
                //Task task是  路徑搜尋工作,完成路徑搜尋後告知
                Task.Factory.StartNew(()=>DirSearch(filepath)).ContinueWith(x =>
                 {
                     pathtime = time.Elapsed;
                     Console.WriteLine("======路徑結束======");
                     searchEnded = true;
                 })
            };
            //執行緒列表   開啟兩種執行緒
            //第一種是 開啟可調整的ParserThread
            //第二種是 開啟可調整的PostThread,跟 PostStatus執行緒
            System.Action[] actions = new System.Action[postThreadnum + parserThreadnum + 1];
            int increase = 0;
            for (int i = 0; i < postThreadnum; i++)
            {
                actions[increase] = PostThread.PostData;
                increase++;
            }
            // x starts at 3 and grows by 5 per thread, so the sleeps are 3, 8, 13 ms and so on.
            for (int y = 0,x=3; y < parserThreadnum; y++,x=x+5)
            {
                actions[increase] = new System.Action( () =>
                {
                    GetMetadata.Instance.Get(Thread.CurrentThread.ManagedThreadId);
                    Thread.Sleep(x);
                    // Counts parser threads that have finished; the watcher waits for all of them.
                    Interlocked.Increment(ref endedParserCount);
                });
                increase++;
            }
            actions[actions.Length - 1]= new System.Action(() =>
                {
                    while (true)
                    {
                        // Checks once a second; the loop ends only when every post thread has
                        // finished.
                        System.Threading.Thread.Sleep(1000);
                        //當parseEnded=true時代表GET 結束
                        if (endedParserCount == parserThreadnum && !parseEnded)
                        {
                            metaDatatime = time.Elapsed;
                            System.Console.WriteLine("======MetaData Parser 結束======");
                            parseEnded = true;
                        }
                       
                        // Each post thread adds one to endedPostCount just before it returns, so this
                        // equals postThreadnum only after all have stopped.
                        if (endedPostCount == postThreadnum)
                        {
                            time.Stop();
                            System.Console.WriteLine(pathtime + ", PATHTIME ");
                            System.Console.WriteLine(metaDatatime + ", METADATATIME ");
                            System.Console.WriteLine(time.Elapsed + ", POST TIME ");
                            break;
                        }
                    }
                });

            // Blocks until every action returns, including the watcher.
            Parallel.Invoke(actions);
            Console.ReadLine();
        }

        /// <summary>
        /// Pushes each file that is not hidden and not skipped, then walks each non-hidden
        /// subfolder the same way.
        /// </summary>
        public static void DirSearch(object str)
        {
            
            string path = Convert.ToString(str);

            try
            {
                // Files in one folder are checked in parallel; a file that cannot be read is skipped, and
                // a folder that cannot be listed still has its subfolders walked.
                Parallel.ForEach(System.IO.Directory.GetFiles(path), (f, loopstatus) =>
                {
                    try
                    {
                        FileInfo fileinfos = new FileInfo(f);

                        // Extensions from GetExtension include the leading dot, so SkipFile entries
                        // have to match that form, e.g. ".tmp".
                        if (skipfile.Contains(System.IO.Path.GetExtension(f)))
                        {
                            Console.WriteLine("PASS:" + f);
                        }
                        else if (fileinfos.Attributes.ToString().IndexOf("Hidden") == -1)
                        {
                            using (SHA1 enc = new SHA1CryptoServiceProvider())
                            using (var stream = File.OpenRead(f))
                            {
                                // The hash is computed but never used, so each file is read in full
                                // once more.
                                enc.ComputeHash(stream);
                            }
                            lock (GetMetadata.files) GetMetadata.files.Push(f);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }


            // The recursion has no depth limit; a folder whose subfolders cannot be listed is left,
            // and the walk goes on with the rest of the tree.
            try
            {
                foreach (string d in Directory.GetDirectories(path))
                {
                    FileInfo fileinfo = new FileInfo(d);
                    if (fileinfo.Attributes.ToString().IndexOf("Hidden") == -1)
                    {
                        DirSearch(d);
                    }
               
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }
    }
}
