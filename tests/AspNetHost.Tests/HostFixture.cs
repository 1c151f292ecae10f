using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace AspNetHost.Tests
{
    // Starts `mono stubs/AspNetHost/bin/AspNetHost.exe <folder> <port>` on a free port for a copy of
    // the user-centre application folder (stubs/UserCenter), and stops it at the end.
    public class HostFixture : IDisposable
    {
        public readonly string BaseUrl;
        public readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
        readonly Process process;
        readonly string folder;

        public HostFixture()
        {
            string root = RepoRoot();
            folder = Path.Combine(Path.GetTempPath(), "usercenter-" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(root, "stubs", "UserCenter");
            Directory.CreateDirectory(Path.Combine(folder, "bin"));
            foreach (string f in Directory.GetFiles(source))
                if (f.EndsWith(".asmx") || f.EndsWith(".asax") || f.EndsWith(".config"))
                    File.Copy(f, Path.Combine(folder, Path.GetFileName(f)));
            foreach (string f in Directory.GetFiles(Path.Combine(source, "bin"), "*.dll"))
                File.Copy(f, Path.Combine(folder, "bin", Path.GetFileName(f)));

            int port = FreePort();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            string exe = Path.Combine(root, "stubs", "AspNetHost", "bin", "AspNetHost.exe");
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + folder + "\" " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            // Both streams are drained for the life of the host so that its output never blocks it.
            ManualResetEvent ready = new ManualResetEvent(false);
            process.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("listening on ")) ready.Set(); };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            DateTime deadline = DateTime.UtcNow.AddSeconds(120);
            while (!ready.WaitOne(200))
            {
                if (process.HasExited || DateTime.UtcNow > deadline)
                {
                    Dispose();
                    throw new InvalidOperationException("AspNetHost did not start listening on " + BaseUrl);
                }
            }
        }

        static string RepoRoot()
        {
            DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (d != null && !Directory.Exists(Path.Combine(d.FullName, "stubs", "AspNetHost")))
                d = d.Parent;
            return d.FullName;
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // A SOAP 1.1 call; returns the status and the parsed answer.
        public XDocument Soap(string asmx, string method, string header, string body, out HttpStatusCode status)
        {
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                + (header == null ? "" : "<soap:Header>" + header + "</soap:Header>")
                + "<soap:Body><" + method + " xmlns=\"http://tempuri.org/\">" + body + "</" + method + "></soap:Body></soap:Envelope>";
            HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, BaseUrl + asmx);
            req.Content = new StringContent(envelope, Encoding.UTF8, "text/xml");
            req.Headers.Add("SOAPAction", "\"http://tempuri.org/" + method + "\"");
            HttpResponseMessage resp = Http.SendAsync(req).Result;
            status = resp.StatusCode;
            return XDocument.Parse(resp.Content.ReadAsStringAsync().Result);
        }

        public void Dispose()
        {
            try
            {
                if (!process.HasExited)
                    process.Kill();
                process.WaitForExit(10000);
            }
            catch (InvalidOperationException)
            {
            }
            Http.Dispose();
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }
    }
}
