using System;
using System.Net;
using System.Net.Sockets;

namespace NorraTor.Common
{
    /// <summary>
    /// One line of the client's operation log (Function.SaveLog): a new GUID, the customer, this
    /// machine's IP address, the operation, its text and its result.
    /// </summary>
    public class LogData
    {
        public LogData(string opName, int cid, string text, string opResult)
        {
            GUID = Guid.NewGuid().ToString();
            CID = cid;
            IP = GetLocalIP();
            OpName = opName;
            Text = text;
            OpResult = opResult;
        }

        public string GUID { get; set; }
        public int CID { get; set; }
        public string IP { get; set; }
        public string OpName { get; set; }
        public string Text { get; set; }
        public string OpResult { get; set; }

        private static string GetLocalIP()
        {
            try
            {
                foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
                {
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                        return address.ToString();
                }
            }
            catch (Exception)
            {
            }
            return IPAddress.Loopback.ToString();
        }
    }
}
