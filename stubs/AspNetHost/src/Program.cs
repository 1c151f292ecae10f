// Stand-in for IIS / xsp4 (Debian's xsp4 4.2 does not start under Mono 6.8 here).
// Serves one ASP.NET application folder (.asmx markup, Global.asax, Web.config, bin/) on
// http://127.0.0.1:PORT/ :  mono AspNetHost.exe <folder> <port>
// The application runs in its own AppDomain made by ApplicationHost.CreateApplicationHost; an
// HttpListener in this domain hands each request over as plain serializable values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Web.Hosting;

namespace AspNetHost
{
    /// <summary>
    /// Starts the host by checking its arguments (exit code 2 when they are bad), copying its own
    /// assembly into the application's bin/, creating the application domain and warming it with
    /// one GET. It then hands every HttpListener request to AppHost.Process on its own thread and
    /// copies the returned status, headers and body back. A request that finds the domain unloaded
    /// creates a new host under hostLock, but only if no other thread has already replaced it, and
    /// is then retried once. Any other failure is logged to stderr and answered with 500.
    /// </summary>
    public static class Program
    {
        static readonly object hostLock = new object();
        static string appFolder;
        static AppHost host;
        static int port;

        public static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[1], out port))
            {
                Console.Error.WriteLine("usage: mono AspNetHost.exe <application folder> <port>");
                return 2;
            }
            appFolder = Path.GetFullPath(args[0]);
            if (!Directory.Exists(appFolder))
            {
                Console.Error.WriteLine("no such folder: " + appFolder);
                return 2;
            }
            CopyHostIntoBin();
            host = CreateHost();
            // The first request starts the application (Global.asax Application_Start) before the
            // ready line is printed, so a caller that waits for the line gets a warm application.
            host.Process("GET", "/", "", new string[0], new string[0], new byte[0], "127.0.0.1", 0, "127.0.0.1", port);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:" + port + "/");
            Console.Out.Flush();
            while (listener.IsListening)
            {
                HttpListenerContext ctx = listener.GetContext();
                // A thread per request: waiting here must not hold thread-pool threads that the
                // application's own pipeline needs.
                new Thread(Handle) { IsBackground = true }.Start(ctx);
            }
            return 0;
        }

        // CreateApplicationHost loads the host type inside the application's domain, whose probing
        // path is the folder's bin/, so this assembly has to be there.
        static void CopyHostIntoBin()
        {
            string self = Assembly.GetExecutingAssembly().Location;
            string bin = Path.Combine(appFolder, "bin");
            Directory.CreateDirectory(bin);
            string target = Path.Combine(bin, Path.GetFileName(self));
            if (string.Equals(Path.GetFullPath(self), Path.GetFullPath(target), StringComparison.Ordinal))
                return;
            byte[] mine = File.ReadAllBytes(self);
            if (File.Exists(target) && SameBytes(mine, File.ReadAllBytes(target)))
                return;
            File.WriteAllBytes(target, mine);
        }

        static bool SameBytes(byte[] a, byte[] b)
        {
            if (a.Length != b.Length) return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i]) return false;
            return true;
        }

        static AppHost CreateHost()
        {
            return (AppHost)ApplicationHost.CreateApplicationHost(typeof(AppHost), "/", appFolder);
        }

        static void Handle(object state)
        {
            HttpListenerContext ctx = (HttpListenerContext)state;
            try
            {
                HttpListenerRequest req = ctx.Request;
                byte[] body;
                using (MemoryStream ms = new MemoryStream())
                {
                    if (req.HasEntityBody)
                        req.InputStream.CopyTo(ms);
                    body = ms.ToArray();
                }
                string[] names = req.Headers.AllKeys;
                string[] values = new string[names.Length];
                for (int i = 0; i < names.Length; i++)
                    values[i] = req.Headers[names[i]];
                string query = req.Url.Query.Length > 0 ? req.Url.Query.Substring(1) : "";

                ResponseData resp;
                AppHost current = host;
                try
                {
                    resp = current.Process(req.HttpMethod, req.Url.AbsolutePath, query, names, values, body,
                        req.RemoteEndPoint.Address.ToString(), req.RemoteEndPoint.Port,
                        req.LocalEndPoint.Address.ToString(), req.LocalEndPoint.Port);
                }
                catch (AppDomainUnloadedException)
                {
                    // ASP.NET unloads the application when its bin/ or Web.config changes; start it again.
                    lock (hostLock)
                    {
                        if (host == current)
                            host = CreateHost();
                        current = host;
                    }
                    resp = current.Process(req.HttpMethod, req.Url.AbsolutePath, query, names, values, body,
                        req.RemoteEndPoint.Address.ToString(), req.RemoteEndPoint.Port,
                        req.LocalEndPoint.Address.ToString(), req.LocalEndPoint.Port);
                }
                Write(ctx.Response, resp, req.HttpMethod == "HEAD");
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try
                {
                    ctx.Response.StatusCode = 500;
                    ctx.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        static void Write(HttpListenerResponse response, ResponseData resp, bool head)
        {
            response.StatusCode = resp.Status;
            if (!string.IsNullOrEmpty(resp.StatusText))
                response.StatusDescription = resp.StatusText;
            for (int i = 0; i < resp.HeaderNames.Length; i++)
            {
                string name = resp.HeaderNames[i];
                string value = resp.HeaderValues[i];
                // Framing and server headers from the application are not copied: Content-Length
                // is set from the body length below, and a header that Headers.Add refuses is
                // skipped without notice.
                switch (name.ToLowerInvariant())
                {
                    case "content-length":
                    case "transfer-encoding":
                    case "connection":
                    case "keep-alive":
                    case "date":
                    case "server":
                        break;
                    case "content-type":
                        response.ContentType = value;
                        break;
                    default:
                        try
                        {
                            response.Headers.Add(name, value);
                        }
                        catch (ArgumentException)
                        {
                        }
                        break;
                }
            }
            response.ContentLength64 = resp.Body.Length;
            if (!head && resp.Body.Length > 0)
                response.OutputStream.Write(resp.Body, 0, resp.Body.Length);
            response.Close();
        }
    }
}
