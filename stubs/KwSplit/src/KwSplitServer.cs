// Stand-in for the outside keyword splitter that 020 WordGroup calls (FormMain.SegWord): it takes a
// form POST "keyword=<tab-joined keywords, UTF-8 url-encoded>&submit=OK&type=1" and answers, in
// UTF-8, one comma-joined term list per keyword, the lists joined by tabs in the same order.
// Segmentation is jieba.NET's, through the PanGu stand-in (the same segmenter as 019's).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace KwSplit
{
    public static class KwSplitServer
    {
        /// <summary>Listens on the prefix (e.g. http://127.0.0.1:8100/) and serves requests on a background thread.</summary>
        public static HttpListener Start(string prefix)
        {
            PanGu.Segment.Init();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            System.Threading.Thread t = new System.Threading.Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); }
                    catch (Exception) { break; }
                    Handle(ctx);
                }
            });
            t.IsBackground = true;
            t.Start();
            return listener;
        }

        private static void Handle(HttpListenerContext ctx)
        {
            try
            {
                string body;
                using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.ASCII))
                    body = r.ReadToEnd();
                string keyword = HttpUtility.ParseQueryString(body, Encoding.UTF8)["keyword"];
                if (!ctx.Request.Url.AbsolutePath.EndsWith("/baidusplit") || keyword == null)
                {
                    ctx.Response.StatusCode = 400;
                }
                else
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(Split(keyword));
                    ctx.Response.ContentType = "text/plain; charset=utf-8";
                    ctx.Response.ContentLength64 = bytes.Length;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                ctx.Response.StatusCode = 500;
            }
            ctx.Response.Close();
        }

        /// <summary>Segments each tab-separated keyword into comma-joined terms, blanks dropped.</summary>
        public static string Split(string keywords)
        {
            string[] lines = keywords.Split('\t');
            List<string> answers = new List<string>();
            PanGu.Segment seg = new PanGu.Segment();
            foreach (string line in lines)
            {
                List<string> terms = new List<string>();
                foreach (PanGu.WordInfo w in seg.DoSegment(line))
                {
                    string term = w.Word.Trim();
                    if (term.Length > 0 && term != ",")
                        terms.Add(term);
                }
                answers.Add(string.Join(",", terms));
            }
            return string.Join("\t", answers);
        }
    }

    internal static class Program
    {
        /// <summary>KwSplit.exe [prefix], default http://127.0.0.1:8100/ ; runs until Enter or the process ends.</summary>
        private static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8100/";
            HttpListener listener = KwSplitServer.Start(prefix);
            Console.WriteLine("KwSplit listening on " + prefix + "baidusplit");
            if (Console.IsInputRedirected)
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            Console.ReadLine();
            listener.Stop();
        }
    }
}
