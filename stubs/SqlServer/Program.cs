// Stand-in for SQL Server: starts the TDS listener. Settings (App.config appSettings, or -port/-data/-schemas):
// Port (0: any free port), DataDirectory (the database files), SchemaDirectory (<database>.sql run when a database is new),
// BrowserPort (UDP port of the SQL Browser answer for named instances; 0: none, 1434: the one clients ask).
using System;
using System.Configuration;
using System.IO;
using System.Threading;

namespace SqlServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = int.Parse(ConfigurationManager.AppSettings["Port"] ?? "1433");
            // Folders set in the config file are taken relative to the program's folder, those given as arguments relative to the current one.
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DataDirectory"] ?? "data");
            string schemas = ConfigurationManager.AppSettings["SchemaDirectory"];
            if (!string.IsNullOrEmpty(schemas)) schemas = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, schemas);
            int browser = int.Parse(ConfigurationManager.AppSettings["BrowserPort"] ?? "0");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i].TrimStart('-', '/').ToLowerInvariant())
                {
                    case "port": port = int.Parse(args[i + 1]); break;
                    case "data": data = args[i + 1]; break;
                    case "schemas": schemas = args[i + 1]; break;
                    case "browser": browser = int.Parse(args[i + 1]); break;
                    default: Console.Error.WriteLine("usage: SqlServer.exe [-port N] [-data DIR] [-schemas DIR] [-browser UDPPORT]"); return 2;
                }
            }
            var server = new TdsServer(port, data, schemas);
            server.Start();
            if (browser > 0) new SqlBrowser(browser, server.Port).Start();
            Console.WriteLine("listening on 127.0.0.1," + server.Port + " data " + server.DataDirectory);
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
