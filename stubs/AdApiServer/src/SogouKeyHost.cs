// Stand-in for Sogou's agent key host (http://api.agent.sogou.com:80/getkey.do?username=<agent>),
// which the client reaches with a form POST that carries no body. Mono's HttpWebRequest sends such a
// POST without Content-Length and HttpListener refuses it (411), so this host reads the request
// itself from a TcpListener on 127.0.0.1 and answers with the key that Sogou.GetKey hands out.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AdApiServer
{
    public class SogouKeyHost : IDisposable
    {
        private readonly Server server;
        private readonly TcpListener listener;
        public readonly string Url;

        public SogouKeyHost(Server server, int port)
        {
            this.server = server;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/getkey.do";
            new Thread(Loop) { IsBackground = true }.Start();
        }

        private void Loop()
        {
            while (true)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); } catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(c));
            }
        }

        private void Handle(TcpClient c)
        {
            using (c)
            using (NetworkStream s = c.GetStream())
            {
                StreamReader r = new StreamReader(s, Encoding.ASCII);
                string first = r.ReadLine() ?? "";
                while (!string.IsNullOrEmpty(r.ReadLine())) { }
                // "POST /getkey.do?username=x HTTP/1.1"
                string[] parts = first.Split(' ');
                Uri uri = new Uri("http://127.0.0.1" + (parts.Length > 1 ? parts[1] : "/"));
                string user = System.Web.HttpUtility.ParseQueryString(uri.Query)["username"];
                Reply reply;
                lock (server) reply = new Sogou(server).GetKey(user);
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + reply.Data.Length + "\r\nConnection: close\r\n\r\n");
                s.Write(head, 0, head.Length);
                s.Write(reply.Data, 0, reply.Data.Length);
            }
        }

        public void Dispose() { try { listener.Stop(); } catch { } }
    }
}
