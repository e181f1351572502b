// Stand-in for Apache Tika, which no registry serves here: only the members that the folder indexer calls. Its parser
// detects a file's type from the file's bytes, and reads the text of plain text and HTML files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using java.io;
using org.apache.tika.metadata;
using org.xml.sax;

namespace java.io
{
    public class File
    {
        internal readonly string path;

        public File(string path)
        {
            this.path = path;
        }
    }

    public abstract class InputStream
    {
        internal Stream stream;

        public void close()
        {
            stream.Dispose();
        }
    }

    public class FileInputStream : InputStream
    {
        /// <summary>
        /// Throws FileNotFoundException when the file is missing.
        /// </summary>
        public FileInputStream(File file)
        {
            stream = System.IO.File.OpenRead(file.path);
        }
    }

    public class BufferedInputStream : InputStream
    {
        public BufferedInputStream(InputStream input)
        {
            stream = new BufferedStream(input.stream);
        }
    }
}

namespace org.xml.sax
{
    /// <summary>
    /// Takes the text that a parser reads.
    /// </summary>
    public interface ContentHandler
    {
        void characters(char[] ch, int start, int length);
    }
}

namespace org.apache.tika.sax
{
    public class BodyContentHandler : ContentHandler
    {
        private readonly StringBuilder text = new StringBuilder();
        private readonly int writeLimit;

        /// <summary>
        /// Keeps at most writeLimit characters of the body text; -1 keeps all of it.
        /// </summary>
        public BodyContentHandler(int writeLimit)
        {
            this.writeLimit = writeLimit;
        }

        public void characters(char[] ch, int start, int length)
        {
            // Text past the limit is dropped silently in this stub, while Tika's
            // BodyContentHandler throws a SAXException once the write limit is reached.
            text.Append(ch, start, writeLimit < 0 ? length : Math.Min(length, writeLimit - text.Length));
        }

        public string toString()
        {
            return text.ToString();
        }
    }
}

namespace org.apache.tika.metadata
{
    public class Metadata
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public string[] names()
        {
            return values.Keys.ToArray();
        }

        public string get(string name)
        {
            string value;
            values.TryGetValue(name, out value);
            return value;
        }

        internal void set(string name, string value)
        {
            values[name] = value;
        }
    }
}

namespace org.apache.tika.parser
{
    public interface Parser
    {
        void parse(InputStream stream, ContentHandler handler, Metadata metadata, ParseContext context);
    }

    public class ParseContext
    {
    }

    /// <summary>
    /// Sets "Content-Type" from the leading bytes; HTML also gives its "title", and text and HTML give their text.
    /// </summary>
    public class AutoDetectParser : Parser
    {
        private static readonly Dictionary<string, byte[]> signatures = new Dictionary<string, byte[]>
        {
            { "application/pdf", Encoding.ASCII.GetBytes("%PDF-") },
            { "image/png", new byte[] { 0x89, 0x50, 0x4E, 0x47 } },
            { "image/jpeg", new byte[] { 0xFF, 0xD8, 0xFF } },
            { "image/gif", Encoding.ASCII.GetBytes("GIF8") },
            { "application/zip", new byte[] { 0x50, 0x4B, 0x03, 0x04 } },
        };

        public void parse(InputStream stream, ContentHandler handler, Metadata metadata, ParseContext context)
        {
            var bytes = new MemoryStream();
            stream.stream.CopyTo(bytes);
            byte[] content = bytes.ToArray();
            string type = signatures.Where(s => content.Take(s.Value.Length).SequenceEqual(s.Value)).Select(s => s.Key).FirstOrDefault()
                ?? (content.Contains((byte)0) ? "application/octet-stream" : "text/plain");
            // PDF, zip, image and binary files get no text in this stub, while Tika's
            // AutoDetectParser extracts text from PDF and many other formats.
            string text = "";
            if (type == "text/plain")
            {
                text = new StreamReader(new MemoryStream(content), Encoding.UTF8, true).ReadToEnd();
                if (Regex.IsMatch(text, @"^\s*<(!doctype html|html|head|title|body)\b", RegexOptions.IgnoreCase))
                {
                    type = "text/html";
                    var document = new HtmlDocument();
                    document.LoadHtml(text);
                    HtmlNode title = document.DocumentNode.SelectSingleNode("//title");
                    if (title != null)
                    {
                        metadata.set("title", HtmlEntity.DeEntitize(title.InnerText).Trim());
                    }
                    foreach (HtmlNode hidden in document.DocumentNode.Descendants().Where(n => n.Name == "script" || n.Name == "style" || n.Name == "title").ToList())
                    {
                        hidden.Remove();
                    }
                    text = HtmlEntity.DeEntitize(document.DocumentNode.InnerText);
                }
            }
            metadata.set("Content-Type", type);
            // Stub Content-Type is the bare type, as in text/plain, while Tika's text and HTML
            // parsers add a charset parameter, as in text/plain; charset=UTF-8.
            handler.characters(text.ToCharArray(), 0, text.Length);
        }
    }
}
