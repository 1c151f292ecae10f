// Command line of the preview/result-page stand-in (see Server.cs):
//   mono PreviewServer.exe [--prefix http://127.0.0.1:8090/] [--pages DIR] [--user name:password:quota]...
// Defaults come from PreviewServer.exe.config (appSettings prefix, pages, users "a:b:1000;c:d").
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Threading;

namespace PreviewServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string prefix = ConfigurationManager.AppSettings["prefix"] ?? "http://127.0.0.1:8090/";
            string pages = ConfigurationManager.AppSettings["pages"] ?? "pages";
            List<string> users = new List<string>((ConfigurationManager.AppSettings["users"] ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            bool usersGiven = false;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--prefix": prefix = args[i + 1]; break;
                    case "--pages": pages = args[i + 1]; break;
                    case "--user":
                        if (!usersGiven) { users.Clear(); usersGiven = true; }
                        users.Add(args[i + 1]);
                        break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        return 2;
                }
            }
            if (!Path.IsPathRooted(pages))
            {
                pages = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pages);
            }
            using (Server server = new Server(prefix, pages, users))
            {
                server.Start();
                Console.WriteLine("PreviewServer listening on " + prefix + ", pages in " + pages);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
