// Stand-in for the search engines' ad API servers that 022_SEAPICommons calls (Baidu JSON v4,
// Baidu v3 and network-ads SOAP, 360/Qihoo dianjing REST, Sogou JSON and report SOAP, Shenma JSON,
// Google AdWords v201402 SOAP and report download under /google/api/adwords/..., see Google.cs):
// an HttpListener on 127.0.0.1 that keeps accounts, plans, units, keywords, creatives and folders
// in memory per engine and account, gives new ids, answers in each engine's envelope, rejects a
// bad token with the engine's error, and builds report and whole-account files from what it holds.
// Paths: /baidu/json/sms/service/<Service>/<method>, /baidu/sem/sms/v3/<Service> (SOAP: folders,
// preview), /baidu/sem/nms/v2/<Service> (SOAP: codes, group config), /qihoo/account/clientLogin,
// /qihoo/dianjing/..., /sogou/api/..., /sogou/sem/ReportService (SOAP), /shenma/api/...,
// /shenma/auth/OAuth2/..., /files/<name> (the files built); Sogou's agent key host listens on the
// next port (SogouKeyHost.cs). Accounts: lines "engine user password
// token" (accounts.txt beside the program, or the file named after the port).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace AdApiServer
{
    /// <summary>One account of one engine and what it holds.</summary>
    public class Account
    {
        public string Engine, User, Password, Token;
        public JObject Info = new JObject();
        public readonly Dictionary<string, List<JObject>> Tables = new Dictionary<string, List<JObject>>();

        public List<JObject> Table(string kind)
        {
            List<JObject> t;
            if (!Tables.TryGetValue(kind, out t)) Tables[kind] = t = new List<JObject>();
            return t;
        }

        public JObject Find(string kind, string idField, long id)
        {
            return Table(kind).FirstOrDefault(o => (long?)o[idField] == id);
        }
    }

    public class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<Account> accounts = new List<Account>();
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        private long nextId = 1000;
        public readonly string Prefix;
        /// <summary>How many logins (Qihoo clientLogin, Shenma OAuth) each user made.</summary>
        public readonly Dictionary<string, int> Logins = new Dictionary<string, int>();

        public Server(string prefix, IEnumerable<string> accountLines)
        {
            Prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            foreach (string line in accountLines)
            {
                string l = line.Trim();
                if (l.Length == 0 || l.StartsWith("#")) continue;
                string[] p = l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                Account a = new Account { Engine = p[0], User = p[1], Password = p[2], Token = p.Length > 3 ? p[3] : "" };
                a.Info["userId"] = NewId();
                a.Info["userName"] = a.User;
                a.Info["balance"] = 10000.0; a.Info["pcBalance"] = 6000.0; a.Info["mobileBalance"] = 4000.0;
                a.Info["cost"] = 0.0; a.Info["payment"] = 10000.0; a.Info["budgetType"] = 0; a.Info["budget"] = 0.0;
                a.Info["regionTarget"] = new JArray(); a.Info["excludeIp"] = new JArray(); a.Info["openDomains"] = new JArray(a.User + ".example.com");
                a.Info["regDomain"] = a.User + ".example.com"; a.Info["userStat"] = 2; a.Info["userLevel"] = 1;
                accounts.Add(a);
            }
            listener.Prefixes.Add(Prefix);
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18100;
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt");
            using (Server s = new Server("http://127.0.0.1:" + port + "/", System.IO.File.ReadAllLines(file)))
            {
                s.Start();
                Console.WriteLine("AdApiServer listening on " + s.Prefix);
                // Sogou's agent key host (appSetting SogouKeyAddr of the client) on the next port
                SogouKeyHost keys = new SogouKeyHost(s, port + 1);
                Console.WriteLine("Sogou key host at " + keys.Url);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch { }
        }

        public long NewId() { return Interlocked.Increment(ref nextId); }

        public Account Find(string engine, string user)
        {
            lock (accounts) return accounts.FirstOrDefault(a => a.Engine == engine && a.User == user);
        }

        public List<Account> AllAccounts(string engine)
        {
            lock (accounts) return accounts.Where(a => a.Engine == engine).ToList();
        }

        /// <summary>Keeps a file and returns the URL it is served at.</summary>
        public string SaveFile(string name, byte[] data)
        {
            lock (files) files[name] = data;
            return Prefix + "files/" + name;
        }

        /// <summary>A file kept by SaveFile.</summary>
        public byte[] File(string name)
        {
            lock (files) { byte[] d; return files.TryGetValue(name, out d) ? d : null; }
        }

        public void CountLogin(string user)
        {
            lock (Logins) { int n; Logins.TryGetValue(user, out n); Logins[user] = n + 1; }
        }

        private void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            string body;
            using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            Reply reply;
            try
            {
                string[] seg = path.Trim('/').Split('/');
                lock (this)
                {
                    switch (seg[0])
                    {
                        case "baidu": reply = new Baidu(this).Handle(seg, body, ctx.Request); break;
                        case "qihoo": reply = new Qihoo(this).Handle(seg, body, ctx.Request); break;
                        case "sogou": reply = new Sogou(this).Handle(seg, body, ctx.Request); break;
                        case "shenma": reply = new Shenma(this).Handle(seg, body, ctx.Request); break;
                        case "google": reply = new Google(this).Handle(seg, body, ctx.Request); break;
                        case "files":
                            byte[] data;
                            lock (files) files.TryGetValue(seg[1], out data);
                            reply = data == null ? new Reply(404, "text/plain", "no such file") : new Reply(data, "application/octet-stream");
                            break;
                        default: reply = new Reply(404, "text/plain", "unknown path " + path); break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(path + ": " + ex);
                reply = new Reply(500, "text/plain", ex.Message);
            }
            try
            {
                ctx.Response.StatusCode = reply.Status;
                ctx.Response.ContentType = reply.ContentType;
                foreach (KeyValuePair<string, string> h in reply.Headers) ctx.Response.Headers[h.Key] = h.Value;
                ctx.Response.ContentLength64 = reply.Data.Length;
                ctx.Response.OutputStream.Write(reply.Data, 0, reply.Data.Length);
                ctx.Response.Close();
            }
            catch { }
        }

        /// <summary>Gzip of a text (Baidu's whole-account files).</summary>
        public static byte[] Gzip(string text)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (System.IO.Compression.GZipStream gz = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Compress))
                {
                    byte[] b = Encoding.UTF8.GetBytes(text);
                    gz.Write(b, 0, b.Length);
                }
                return ms.ToArray();
            }
        }

        /// <summary>Tab-separated rows of the objects held, one column per field.</summary>
        public static string Tsv(IEnumerable<JObject> rows, string[] fields)
        {
            StringBuilder sb = new StringBuilder(string.Join("\t", fields)).Append('\n');
            foreach (JObject o in rows)
                sb.Append(string.Join("\t", fields.Select(f => o[f] == null ? "" : (o[f] is JArray ? string.Join(",", o[f].Select(x => x.ToString())) : o[f].ToString())))).Append('\n');
            return sb.ToString();
        }

        /// <summary>Copies the members sent over the stored object (the id stays).</summary>
        public static void Merge(JObject target, JObject sent, string idField)
        {
            foreach (JProperty p in sent.Properties())
                if (p.Name != idField && p.Value.Type != JTokenType.Null) target[p.Name] = p.Value.DeepClone();
        }
    }

    public class Reply
    {
        public int Status = 200;
        public string ContentType;
        public byte[] Data;
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>();

        public Reply(int status, string contentType, string text) { Status = status; ContentType = contentType; Data = Encoding.UTF8.GetBytes(text); }
        public Reply(byte[] data, string contentType) { ContentType = contentType; Data = data; }
        public static Reply Json(JToken j) { return new Reply(200, "application/json; charset=utf-8", j.ToString(Newtonsoft.Json.Formatting.None)); }
        public static Reply Xml(string xml) { return new Reply(200, "text/xml; charset=utf-8", xml); }
    }
}
