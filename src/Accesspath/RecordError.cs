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
        public static void Record(string filepath, Exception ex, Status status)
        {
            Console.WriteLine("錯誤印出:" + filepath);
            Console.WriteLine(ex.Message);
            try
            {
                if (File.Exists("test.txt"))
                {
                    // An existing file is appended to with StreamWriter's default UTF-8 without
                    // BOM; a new file is created with a UTF-8 encoder that writes a BOM.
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
                // Any write failure calls this method again before sleeping, with no retry limit,
                // so a failure that persists recurses until the stack overflows.
                Record(filepath, ex, status);
                Thread.Sleep(500);
            }
        }

        //Record_2是POST的錯誤輸出
        public static void Record_2(string filepath, Exception ex, Status status)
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
                // Retries the same way as Record, without a retry limit.
                Record_2(filepath, ex, status);
                Thread.Sleep(500);
            }
        }



    }
}
