// Stand-in for a Solr server, which can't be had here: it stores each JSON document POSTed under the address it is
// given as one line of a file, prints the document's id and answers 200.
using System;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Solr
{
    static class Program
    {
        /// <summary>
        /// Arguments: the address to listen on, ending in /, and the file that stores the documents.
        /// </summary>
        static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine("Listening on " + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    JObject document = JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
                    File.AppendAllText(args[1], document.ToString(Formatting.None) + "\n");
                    Console.WriteLine(document["id"]);
                }
                catch (JsonException ex)
                {
                    Console.WriteLine(ex.Message);
                    context.Response.StatusCode = 400;
                }
                context.Response.Close();
            }
        }
    }
}
