// Stand-in for SQL Server: starts the TDS listener. Settings (App.config appSettings, or -port/-data/-schemas):
// Port (0: any free port), DataDirectory (the database files), SchemaDirectory (<database>.sql run when a database is new).
using System;
using System.Configuration;
using System.Threading;

namespace SqlServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = int.Parse(ConfigurationManager.AppSettings["Port"] ?? "14330");
            string data = ConfigurationManager.AppSettings["DataDirectory"] ?? "data";
            string schemas = ConfigurationManager.AppSettings["SchemaDirectory"];
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i].TrimStart('-', '/').ToLowerInvariant())
                {
                    case "port": port = int.Parse(args[i + 1]); break;
                    case "data": data = args[i + 1]; break;
                    case "schemas": schemas = args[i + 1]; break;
                    default: Console.Error.WriteLine("usage: SqlServer.exe [-port N] [-data DIR] [-schemas DIR]"); return 2;
                }
            }
            var server = new TdsServer(port, data, schemas);
            server.Start();
            Console.WriteLine("listening on 127.0.0.1," + server.Port + " data " + server.DataDirectory);
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
