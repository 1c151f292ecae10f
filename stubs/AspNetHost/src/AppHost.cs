// Stand-in for IIS / xsp4: the part of the host that lives inside the application's AppDomain.
// Only strings, ints and byte arrays come in, and a serializable ResponseData goes out.
using System;
using System.Web;

namespace AspNetHost
{
    public class AppHost : MarshalByRefObject
    {
        // The host is used for the life of the process: no remoting lease may expire it.
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public ResponseData Process(string verb, string path, string query, string[] headerNames, string[] headerValues,
            byte[] body, string remoteAddress, int remotePort, string localAddress, int localPort)
        {
            WorkerRequest wr = new WorkerRequest(verb, path, query, headerNames, headerValues, body,
                remoteAddress, remotePort, localAddress, localPort);
            HttpRuntime.ProcessRequest(wr);
            return wr.WaitForResponse();
        }
    }

    [Serializable]
    public class ResponseData
    {
        public int Status;
        public string StatusText;
        public string[] HeaderNames;
        public string[] HeaderValues;
        public byte[] Body;
    }
}
