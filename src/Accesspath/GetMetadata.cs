/*
 * Takes file paths off the shared stack that the folder walk fills, runs each through a Tika
 * auto-detect parser, and builds a record holding the path as id, the file's metadata fields and
 * its text. Each record is pushed onto PostThread's stack for the post threads to send. Every
 * parser thread calls Get on the single Instance and returns once it finds the path stack empty. A
 * file that fails to parse is logged through RecordError and skipped.
 */
using org.apache.tika.metadata;
using org.apache.tika.parser;
using org.apache.tika.sax;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Configuration;

namespace Crawler
{
    class GetMetadata
    {
        /// <summary>
        /// Made once in the private constructor and reused by every PostData call on this instance.
        /// </summary>
        private readonly HttpClient httpClient;
        private readonly string solrConnection = ConfigurationManager.AppSettings["SolrConnection"];
        /// <summary>
        /// Filled by the folder walk and drained by parser threads; Stack is not synchronized, so
        /// each Push and Pop holds the stack's lock.
        /// </summary>
        public static Stack<string> files = new Stack<string>();
        /// <summary>
        /// The one instance that every parser thread runs.
        /// </summary>
        public static readonly GetMetadata Instance = new GetMetadata();
        /// <summary>
        /// Private, so Instance is the only object, and all parser threads share its client.
        /// </summary>
        private GetMetadata()
        {
            httpClient = new HttpClient();
        }

        /// <summary>
        /// 抽取 metadata的函式
        /// </summary>
        /// <param name="threadname"></param>
        public void Get(object threadname)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            Console.WriteLine("Wait for file path 3 second ..");
            // Gives the folder walk a head start, because the loop ends as soon as it finds the
            // path stack empty.
            Thread.Sleep(3000);
            while (true)
            {

                // These objects are made fresh for each file so no fields or text carry over from
                // the one before; -1 removes the handler's limit on collected text.
                Parser parse = new AutoDetectParser();
                Metadata metadata = new Metadata();
                ParseContext context = new ParseContext();
                BodyContentHandler handler = new BodyContentHandler(-1);
                var postData = new Dictionary<string, string>();
                System.Console.WriteLine();
          
                string file = "";
                try
                {
                    // Pop on an empty stack throws InvalidOperationException, and the catch below
                    // treats it as the end of work; any other InvalidOperationException in this
                    // try ends the loop the same way.
                    lock (GetMetadata.files) file = GetMetadata.files.Pop();

                    java.io.File file1 = new java.io.File(file);
                    java.io.InputStream stream = new java.io.BufferedInputStream(new java.io.FileInputStream(file1));
                    try
                    {
                        parse.parse(stream, handler, metadata, context);
                    }
                    finally
                    {
                        stream.close();
                    }
                }
                //堆疊為空
                catch (InvalidOperationException)
                {
                    System.Console.WriteLine("堆疊為空");
                    break;
                }
                //parser錯誤
                catch (Exception e)
                {
                    System.Console.WriteLine(file + ": parser error!!!" + e);
                    RecordError.Record(file, e, RecordError.Status.ParserError);
                    continue;
                }


                postData.Add("id", file);
              
              
                //Metadata 的擷取
                foreach (var name in metadata.names())
                {
                    if (name.Contains("TRC") || name.Contains("Byte"))
                        continue;

                    postData.Add(name, metadata.get(name).ToString());
                }

                //content的擷取
                if (handler.toString() != "")
                {
                    // Removes every whitespace character, so "a b\nc" becomes "abc"; text of 65535
                    // characters or more is dropped, and the record goes out without content.
                    var content = Regex.Replace(handler.toString(), @"\s", "");
                    if (content.Length < 65535)
                        postData.Add("content", content);
                }
              
                // The post threads send the record.
                lock (PostThread.postDatas) PostThread.postDatas.Push(postData);
            }

            // The elapsed time includes the three-second wait.
            Console.WriteLine(threadname.ToString() + ",TOTAL TIME :" + sw.Elapsed.ToString());
        }

        /// <summary>
        /// Sends one record as a JSON object of its pairs to the configured address; a failure is
        /// only printed, not written through RecordError.
        /// </summary>
        public void PostData(string filename,Dictionary<string, string> postData)
        {
            //將list物件化成json格是做POST
            string postContent =Newtonsoft.Json.JsonConvert.SerializeObject(postData);
            try
            {
                using (StringContent httpContent = new StringContent(postContent, Encoding.UTF8, "application/json"))
                {
                    // Waits for the answer, so a failed send or a rejected post reaches the catch.
                    httpClient.PostAsync(solrConnection, httpContent).GetAwaiter().GetResult().EnsureSuccessStatusCode();
                }
                    
            }

            catch (Exception ex)
            {
                Console.WriteLine("Error : " + filename +" "+ ex);
             
            }
        }
        
    }
}
