// Stands in for the Baidu "cloud preview" JSON server that GarraVia's AgResetService and
// CrawlerLibrary's BaiduCloud*Crawler call (/getPreview, /customerInfo, /keywordsCount), and for
// the search sites the other crawlers fetch result pages from. It serves HTML files it is given:
//   POST /getPreview     -> <pages>/getPreview/<keyword>.html, else <pages>/getPreview/device<N>.html,
//                           as base64(gzip(UTF-8)) in {"ret":200,"msg":"<JSON text of {header,body}>"}
//   POST /customerInfo   -> {"ret":0,"keywordQuota":n,"kwUsed":n} for a known user
//   POST /keywordsCount  -> adds "count" to the user's kwUsed, answers like /customerInfo
//   GET  /any/path?query -> <pages>/any/path.html (text/html; charset=utf-8)
// Users (name, password, keyword quota) come from the command line or the config.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace PreviewServer
{
    public class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string pagesDir;
        private readonly Dictionary<string, string> passwords = new Dictionary<string, string>();
        private readonly Dictionary<string, int> quotas = new Dictionary<string, int>();
        private readonly Dictionary<string, int> used = new Dictionary<string, int>();
        private Thread thread;

        /// <param name="prefix">e.g. http://127.0.0.1:8090/</param>
        /// <param name="pagesDir">folder of the HTML files served</param>
        /// <param name="users">entries "name:password:quota" (quota defaults to 1000)</param>
        public Server(string prefix, string pagesDir, IEnumerable<string> users)
        {
            this.pagesDir = pagesDir;
            foreach (string u in users)
            {
                string[] p = u.Split(':');
                passwords[p[0]] = p.Length > 1 ? p[1] : "";
                quotas[p[0]] = p.Length > 2 ? int.Parse(p[2]) : 1000;
                used[p[0]] = 0;
            }
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(ctx);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    Write(ctx, 500, "text/plain", e.Message);
                }
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            if (ctx.Request.HttpMethod == "POST")
            {
                string body;
                using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                {
                    body = r.ReadToEnd();
                }
                JObject req = JObject.Parse(body);
                if (path.EndsWith("/getPreview"))
                {
                    Write(ctx, 200, "application/json", GetPreview(req).ToString());
                    return;
                }
                if (path.EndsWith("/customerInfo") || path.EndsWith("/keywordsCount"))
                {
                    Write(ctx, 200, "application/json", Quota(req, path.EndsWith("/keywordsCount")).ToString());
                    return;
                }
                Write(ctx, 404, "text/plain", "unknown service " + path);
                return;
            }
            // The query string plays no part here, so every query for one path gets the same file.
            // The search sites this stands in for answer each query with its own result page.
            string file = Path.Combine(pagesDir, path.Trim('/').Replace('/', Path.DirectorySeparatorChar) + ".html");
            if (!File.Exists(file))
            {
                Write(ctx, 404, "text/plain", "no page " + path);
                return;
            }
            Write(ctx, 200, "text/html; charset=utf-8", File.ReadAllText(file, Encoding.UTF8));
        }

        private bool Known(string name, string password)
        {
            return name != null && passwords.ContainsKey(name) && passwords[name] == (password ?? "").Trim();
        }

        private JObject GetPreview(JObject req)
        {
            JObject header = (JObject)req["header"];
            bool mcc = (int?)req["mcc"] == 1;
            bool ok = mcc ? Known((string)header["mccName"], (string)header["mccPass"])
                          : Known((string)header["username"], (string)header["password"]);
            if (!ok)
            {
                return new JObject { ["ret"] = 401, ["msg"] = "用户名或密码错误" };
            }
            JToken b = req["body"];
            int device = (int)b["device"];
            JArray failures = new JArray();
            JArray infos = new JArray();
            JArray keywords = (JArray)b["keyWords"];
            for (int i = 0; i < keywords.Count; i++)
            {
                string kw = (string)keywords[i];
                string file = Path.Combine(pagesDir, "getPreview", kw + ".html");
                if (!File.Exists(file))
                {
                    file = Path.Combine(pagesDir, "getPreview", "device" + device + ".html");
                }
                if (File.Exists(file))
                {
                    infos.Add(new JObject { ["keyword"] = kw, ["data"] = Zip(File.ReadAllText(file, Encoding.UTF8)) });
                }
                else
                {
                    failures.Add(new JObject { ["code"] = 404, ["message"] = "no preview page", ["position"] = "_sys.getPreviewRequest.keyWords[" + i + "]", ["content"] = kw });
                }
            }
            // msg is the JSON text of the result (the client reads it as a string, then parses it).
            JObject msg = new JObject
            {
                ["header"] = new JObject
                {
                    ["desc"] = failures.Count == 0 ? "success" : "partial",
                    ["oprs"] = keywords.Count,
                    ["succ"] = infos.Count,
                    ["oprtime"] = 0,
                    ["status"] = failures.Count == 0 ? 0 : 1,
                    ["failures"] = failures
                },
                ["body"] = new JObject { ["data"] = new JArray { new JObject { ["previewInfos"] = infos } } }
            };
            return new JObject { ["ret"] = 200, ["msg"] = msg.ToString(Newtonsoft.Json.Formatting.None) };
        }

        private JObject Quota(JObject req, bool count)
        {
            string name = (string)req["accname"];
            if (!Known(name, (string)req["password"]))
            {
                return new JObject { ["ret"] = 1, ["msg"] = "用户名或密码错误" };
            }
            lock (used)
            {
                if (count)
                {
                    used[name] += (int?)req["count"] ?? 0;
                }
                return new JObject { ["ret"] = 0, ["keywordQuota"] = quotas[name], ["kwUsed"] = used[name] };
            }
        }

        private static string Zip(string html)
        {
            MemoryStream ms = new MemoryStream();
            using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(html);
                gz.Write(bytes, 0, bytes.Length);
            }
            return Convert.ToBase64String(ms.ToArray());
        }

        private static void Write(HttpListenerContext ctx, int status, string type, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type.Contains("charset") ? type : type + "; charset=utf-8";
            ctx.Response.KeepAlive = false;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }
}
