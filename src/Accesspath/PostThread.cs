using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace Crawler
{
    public class PostThread
    {
        /// <summary>
        /// Shared static stack of records to post; Stack is not synchronized, so each Push and Pop holds its lock.
        /// </summary>
        public static Stack<Dictionary<string, string>> postDatas = new Stack<Dictionary<string, string>>();
        private static readonly string SolrConnection = ConfigurationManager.AppSettings["SolrConnection"];
        private static readonly int SleepTime = Convert.ToInt32(ConfigurationManager.AppSettings["PostSleepTime"]);
        /// <summary>
        /// Takes records off the stack and posts each as JSON until the stack is empty and parsing
        /// is marked finished.
        /// </summary>
        public static void PostData()
        {
            var postData = new Dictionary<string, string>();

            string postContent = "";
            while (true)
            { 
                try
                {
                    lock (postDatas) postData = postDatas.Pop();
                }

                catch (InvalidOperationException)
                {
                   
                    // An empty stack ends this thread only once parseEnded is true; until then it
                    // waits and tries again.
                    if (Accesspath.parseEnded)
                    {
                        Interlocked.Increment(ref Accesspath.endedPostCount);
                        return; 
                    }
                    else
                    {
                        Console.WriteLine("Parser 是否結束 : " + Accesspath.parseEnded.ToString() + ",post 結束數量" + Accesspath.endedPostCount + ",pasrser 結束數量" + Accesspath.endedParserCount);
                        Console.WriteLine("POST 堆疊為空 等待1秒");
                        // The wait is 1.5 seconds, longer than the one second the message says.
                        Thread.Sleep(1500);
                        continue;
                    }
                }

                //將list物件化成json格是做POST
                postContent = Newtonsoft.Json.JsonConvert.SerializeObject(postData);
                try
                {
                    using (StringContent httpContent = new StringContent(postContent, Encoding.UTF8, "application/json"))
                    // A new client is made for every record, and disposed once it is sent.
                    using (HttpClient httpClient = new HttpClient())
                    {
                        Console.WriteLine("File : "+postData["id"]+ " SEND");
                        // Waits for the answer, so a failed send or a rejected post reaches the catch below.
                        httpClient.PostAsync(SolrConnection, httpContent).GetAwaiter().GetResult().EnsureSuccessStatusCode();
                        Thread.Sleep(SleepTime);
                    }
                }
                
                catch (Exception ex)
                {
                    try
                    {
                        // Indexing by "id" throws KeyNotFoundException when the key is absent,
                        // which sends control to the inner catch.
                        RecordError.RecordPostError(postData["id"], ex, RecordError.Status.PostError);
                        Console.WriteLine("Error : " + postData["id"] + " " + ex);
                        
                        
                    }
                    catch
                    {
                        RecordError.RecordPostError("缺少路徑", ex, RecordError.Status.PostError);
                        Console.WriteLine("缺少路徑" + ex);
                        
                    }
                }
            }
        }
    }

}
