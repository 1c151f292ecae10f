// Stand-in for a Solr server: `mono Solr.exe <port> <docs.json>` listens on 127.0.0.1:<port> and answers
// /solr/select (GET or form POST) from the documents in docs.json (a JSON array of Solr documents).
// Supported: q=<field>:<terms>, q.op=AND|OR (default OR), sort=<field> asc|desc, rows (default 10),
// wt=json, indent. A term matches a document when a value of the field contains it.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolrStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: mono Solr.exe <port> <docs.json>");
                return 2;
            }
            JArray docs = JArray.Parse(File.ReadAllText(args[1]));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("Solr stand-in on 127.0.0.1:" + args[0] + " with " + docs.Count + " documents");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    Handle(ctx, docs);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    try { Reply(ctx.Response, 500, Error(500, e.Message), false); } catch { }
                }
            }
        }

        private static void Handle(HttpListenerContext ctx, JArray docs)
        {
            string path = ctx.Request.Url.AbsolutePath.TrimEnd('/');
            if (!path.EndsWith("/select"))
            {
                Reply(ctx.Response, 404, Error(404, "unknown path " + path), false);
                return;
            }
            NameValueCollection p = HttpUtility.ParseQueryString(ctx.Request.Url.Query, Encoding.UTF8);
            if (ctx.Request.HttpMethod == "POST")
            {
                string body;
                using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    body = r.ReadToEnd();
                p.Add(HttpUtility.ParseQueryString(body, Encoding.UTF8));
            }
            bool indent = p["indent"] == "true" || p["indent"] == "on";
            string wt = p["wt"] ?? "json";
            if (wt != "json")
            {
                Reply(ctx.Response, 400, Error(400, "only wt=json is served"), indent);
                return;
            }
            string q = p["q"];
            if (string.IsNullOrEmpty(q))
            {
                Reply(ctx.Response, 400, Error(400, "missing q"), indent);
                return;
            }
            List<JObject> hits = Search(docs, q, p["q.op"], p["sort"]);
            int rows = p["rows"] == null ? 10 : int.Parse(p["rows"]);
            // The start parameter is never read, and start and QTime are always reported as 0.
            // Solr skips the first start hits and reports how long the query took.
            JObject result = new JObject(
                new JProperty("responseHeader", new JObject(new JProperty("status", 0), new JProperty("QTime", 0))),
                new JProperty("response", new JObject(
                    new JProperty("numFound", hits.Count),
                    new JProperty("start", 0),
                    new JProperty("docs", new JArray(hits.Take(rows))))));
            Reply(ctx.Response, 200, result, indent);
        }

        internal static List<JObject> Search(JArray docs, string q, string op, string sort)
        {
            int colon = q.IndexOf(':');
            // A q without a field name throws here and ends in a 500. A q of *:* looks up a field
            // literally named *, which no document has, so it finds nothing. Solr answers *:* with
            // every document.
            if (colon <= 0) throw new ArgumentException("q must be <field>:<terms>");
            string field = q.Substring(0, colon);
            string[] terms = q.Substring(colon + 1).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            bool and = string.Equals(op, "AND", StringComparison.OrdinalIgnoreCase);
            List<JObject> list = docs.OfType<JObject>().Where(d =>
            {
                List<string> values = FieldValues(d[field]);
                Func<string, bool> has = t => values.Any(v => v.IndexOf(t, StringComparison.OrdinalIgnoreCase) >= 0);
                return and ? terms.All(has) : terms.Any(has);
            }).ToList();
            if (!string.IsNullOrEmpty(sort))
            {
                string[] s = sort.Split(new[] { ' ', '+' }, StringSplitOptions.RemoveEmptyEntries);
                string key = s[0];
                bool desc = s.Length > 1 && s[1].Equals("desc", StringComparison.OrdinalIgnoreCase);
                // Only numeric sort values work here: a string value fails to convert to double
                // and the request ends in a 500. Solr also sorts string fields.
                Func<JObject, double> value = d => d[key] == null ? double.MinValue : d[key].Value<double>();
                list = desc ? list.OrderByDescending(value).ToList() : list.OrderBy(value).ToList();
            }
            return list;
        }

        private static List<string> FieldValues(JToken token)
        {
            if (token == null) return new List<string>();
            if (token is JArray) return token.Select(t => t.ToString()).ToList();
            return new List<string> { token.ToString() };
        }

        private static JObject Error(int code, string msg)
        {
            return new JObject(new JProperty("responseHeader", new JObject(new JProperty("status", code))),
                new JProperty("error", new JObject(new JProperty("msg", msg), new JProperty("code", code))));
        }

        private static void Reply(HttpListenerResponse resp, int status, JObject body, bool indent)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body.ToString(indent ? Formatting.Indented : Formatting.None));
            resp.StatusCode = status;
            resp.ContentType = "application/json; charset=UTF-8";
            resp.ContentLength64 = bytes.Length;
            resp.OutputStream.Write(bytes, 0, bytes.Length);
            resp.OutputStream.Close();
        }
    }
}
