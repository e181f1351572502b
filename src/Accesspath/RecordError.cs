/*
 * Reports a parser or post failure on the console and appends a line of status, path and exception
 * to test.txt in the working directory, creating the file when it is absent. Record and
 * RecordPostError write the same line and differ only in their console prefix.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Crawler
{
    public static class RecordError
    {
        //ParserError 是解析器錯誤
        //PostError是POST端錯誤
        public enum Status
        {
            ParserError,
            PostError
        }
        //Record是 解析器的錯誤輸出
        public static void Record(string filepath, Exception ex, Status status, int retries = 3)
        {
            Console.WriteLine("錯誤印出:" + filepath);
            Console.WriteLine(ex.Message);
            try
            {
                if (File.Exists("test.txt"))
                {
                    // This constructor's default share mode shuts out other writers, so when two
                    // threads log at once one of them gets an IOException, and the catch retries
                    // it.
                    using (var fileStream = new FileStream("test.txt", FileMode.Append))
                    {
                        using (StreamWriter sw = new StreamWriter(fileStream))
                        {
                            // For example "ParserError,C:\a.doc:" followed by the exception text;
                            // the added \n plus WriteLine's own line end leaves a blank line
                            // between entries.
                            sw.WriteLine(status.ToString() + "," + filepath + ":" + ex + "\n");
                        }
                    }

                }
                else
                {
                    // Only a new file gets Encoding.UTF8, which writes a byte order mark first;
                    // appends use the writer's default UTF-8 without a mark.
                    using (var fileStream = new FileStream("test.txt", FileMode.Create))
                    {
                        using (StreamWriter sw = new StreamWriter(fileStream, Encoding.UTF8))
                        {
                            sw.WriteLine(status.ToString() + "," + filepath + ":" + ex + "\n");
                        }

                    }
                }

            }
            catch
            {
                // A write failure is tried again half a second later, a few times at most, so a
                // failure that persists does not recurse until the stack overflows.
                if (retries > 0)
                {
                    // With the default of 3 a write is tried at most four times, 1.5 seconds of
                    // waiting in all; if the last try fails, the entry is dropped silently.
                    Thread.Sleep(500);
                    Record(filepath, ex, status, retries - 1);
                }
            }
        }

        //RecordPostError是POST的錯誤輸出
        public static void RecordPostError(string filepath, Exception ex, Status status, int retries = 3)
        {
            Console.WriteLine("錯誤印出_2:" + filepath);
            Console.WriteLine(ex.Message);
            try
            {
                if (File.Exists("test.txt"))
                {
                    using (var fileStream = new FileStream("test.txt", FileMode.Append))
                    {
                        using (StreamWriter sw = new StreamWriter(fileStream))
                        {
                            sw.WriteLine(status.ToString() + "," + filepath + ":" + ex + "\n");
                        }
                    }

                }
                else
                {
                    using (var fileStream = new FileStream("test.txt", FileMode.Create))
                    {
                        using (StreamWriter sw = new StreamWriter(fileStream, Encoding.UTF8))
                        {
                            sw.WriteLine(status.ToString() + "," + filepath + ":" + ex + "\n");
                        }

                    }
                }

            }
            catch
            {
                // Retries the same way as Record.
                if (retries > 0)
                {
                    Thread.Sleep(500);
                    RecordPostError(filepath, ex, status, retries - 1);
                }
            }
        }



    }
}
