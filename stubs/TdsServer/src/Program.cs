// Stand-in for Microsoft SQL Server: listens on 127.0.0.1 (port from TdsServer.exe.config,
// ListenPort, or the first argument) and serves each TDS connection on its own thread.
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TdsServer
{
    public static class Program
    {
        /// <summary>
        /// MariaDB 10.6+ names its 3-byte UTF-8 "utf8mb3" (e.g. in SHOW WARNINGS columns), which
        /// MySql.Data 6.9 does not know; map it to the connector's "utf8" character set.
        /// </summary>
        static void TeachUtf8mb3()
        {
            Type map = typeof(MySql.Data.MySqlClient.MySqlConnection).Assembly.GetType("MySql.Data.MySqlClient.CharSetMap");
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(map.TypeHandle);
            System.Reflection.FieldInfo field = map.GetField("mapping", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            System.Collections.IDictionary mapping = (System.Collections.IDictionary)field.GetValue(null);
            if (mapping != null && mapping.Contains("utf8") && !mapping.Contains("utf8mb3")) mapping["utf8mb3"] = mapping["utf8"];
        }

        public static int Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : (ConfigurationManager.AppSettings["ListenPort"] ?? "14330"));
            string mariaHost = ConfigurationManager.AppSettings["MariaDbHost"] ?? "127.0.0.1";
            int mariaPort = int.Parse(ConfigurationManager.AppSettings["MariaDbPort"] ?? "3306");
            TeachUtf8mb3();
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("TdsServer listening on 127.0.0.1:" + port + ", MariaDB at " + mariaHost + ":" + mariaPort);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                TdsSession session = new TdsSession(client, mariaHost, mariaPort);
                Thread t = new Thread(session.Run);
                t.IsBackground = true;
                t.Start();
            }
        }
    }
}
