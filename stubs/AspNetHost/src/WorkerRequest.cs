// Stand-in for IIS / xsp4: one request as ASP.NET sees it (verb, path, query, headers and body in;
// status, headers and body out), built from plain values inside the application's AppDomain.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace AspNetHost
{
    public class WorkerRequest : SimpleWorkerRequest
    {
        readonly string verb;
        readonly string filePath;
        readonly string pathInfo;
        readonly string query;
        readonly byte[] body;
        readonly string remoteAddress;
        readonly int remotePort;
        readonly string localAddress;
        readonly int localPort;
        readonly string[] knownHeaders = new string[RequestHeaderMaximum];
        readonly string[][] unknownHeaders;

        int status = 200;
        string statusText = "OK";
        readonly List<string> responseNames = new List<string>();
        readonly List<string> responseValues = new List<string>();
        readonly MemoryStream responseBody = new MemoryStream();
        readonly ManualResetEvent ended = new ManualResetEvent(false);

        public WorkerRequest(string verb, string path, string query, string[] headerNames, string[] headerValues,
            byte[] body, string remoteAddress, int remotePort, string localAddress, int localPort)
            : base(SplitPath(path)[0].TrimStart('/'), query, TextWriter.Null)
        {
            string[] parts = SplitPath(path);
            this.verb = verb;
            this.filePath = parts[0];
            this.pathInfo = parts[1];
            this.query = query ?? "";
            this.body = body ?? new byte[0];
            this.remoteAddress = remoteAddress;
            this.remotePort = remotePort;
            this.localAddress = localAddress;
            this.localPort = localPort;
            List<string[]> unknown = new List<string[]>();
            for (int i = 0; i < headerNames.Length; i++)
            {
                int index = GetKnownRequestHeaderIndex(headerNames[i]);
                if (index >= 0)
                    knownHeaders[index] = headerValues[i];
                else
                    unknown.Add(new[] { headerNames[i], headerValues[i] });
            }
            unknownHeaders = unknown.ToArray();
        }

        // "/Service.asmx/Method" -> file "/Service.asmx", path info "/Method": the file part ends at
        // the first segment that is a file in the application folder.
        static string[] SplitPath(string rawPath)
        {
            string path = Uri.UnescapeDataString(string.IsNullOrEmpty(rawPath) ? "/" : rawPath);
            string root = HttpRuntime.AppDomainAppPath;
            int start = 1;
            while (start < path.Length)
            {
                int slash = path.IndexOf('/', start);
                string prefix = slash < 0 ? path : path.Substring(0, slash);
                if (File.Exists(Path.Combine(root, prefix.TrimStart('/'))))
                    return new[] { prefix, slash < 0 ? "" : path.Substring(slash) };
                if (slash < 0)
                    break;
                start = slash + 1;
            }
            return new[] { path, "" };
        }

        public ResponseData WaitForResponse()
        {
            ended.WaitOne(TimeSpan.FromMinutes(10));
            lock (responseBody)
            {
                return new ResponseData
                {
                    Status = status,
                    StatusText = statusText,
                    HeaderNames = responseNames.ToArray(),
                    HeaderValues = responseValues.ToArray(),
                    Body = responseBody.ToArray(),
                };
            }
        }

        public override string GetHttpVerbName() { return verb; }
        /// <summary>
        /// The version is fixed at HTTP/1.1 whatever the request line said, unlike IIS, which
        /// reports the version the client sent.
        /// </summary>
        public override string GetHttpVersion() { return "HTTP/1.1"; }
        public override string GetUriPath() { return filePath + pathInfo; }
        public override string GetFilePath() { return filePath; }
        public override string GetPathInfo() { return pathInfo; }
        public override string GetQueryString() { return query; }
        public override string GetRawUrl() { return query.Length > 0 ? filePath + pathInfo + "?" + query : filePath + pathInfo; }
        public override string GetRemoteAddress() { return remoteAddress; }
        public override int GetRemotePort() { return remotePort; }
        public override string GetLocalAddress() { return localAddress; }
        public override int GetLocalPort() { return localPort; }
        public override string GetServerName() { return localAddress; }
        public override string GetKnownRequestHeader(int index) { return knownHeaders[index]; }

        public override string GetUnknownRequestHeader(string name)
        {
            foreach (string[] h in unknownHeaders)
                if (string.Equals(h[0], name, StringComparison.OrdinalIgnoreCase))
                    return h[1];
            return null;
        }

        public override string[][] GetUnknownRequestHeaders() { return unknownHeaders; }
        public override byte[] GetPreloadedEntityBody() { return body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        /// <summary>
        /// The whole body comes in up front through GetPreloadedEntityBody, so this always returns
        /// 0 and nothing further is ever read, unlike IIS, which reads any body not yet received
        /// from the connection.
        /// </summary>
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            status = statusCode;
            statusText = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            lock (responseBody)
            {
                responseNames.Add(name);
                responseValues.Add(value);
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            lock (responseBody)
                responseBody.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream fs = File.OpenRead(filename))
            {
                if (length < 0)
                    length = fs.Length - offset;
                fs.Seek(offset, SeekOrigin.Begin);
                byte[] buffer = new byte[length];
                int read = 0;
                while (read < length)
                {
                    int n = fs.Read(buffer, read, (int)(length - read));
                    if (n <= 0) break;
                    read += n;
                }
                SendResponseFromMemory(buffer, read);
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            using (FileStream fs = new FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(handle, false), FileAccess.Read))
            {
                if (length < 0)
                    length = fs.Length - offset;
                fs.Seek(offset, SeekOrigin.Begin);
                byte[] buffer = new byte[length];
                int read = fs.Read(buffer, 0, (int)length);
                SendResponseFromMemory(buffer, read);
            }
        }

        /// <summary>
        /// Flushing does nothing in this stub: output only collects in memory and leaves through
        /// WaitForResponse after the request ends, whereas IIS sends flushed output to the client
        /// straight away.
        /// </summary>
        public override void FlushResponse(bool finalFlush) { }

        public override void EndOfRequest()
        {
            ended.Set();
        }
    }
}
