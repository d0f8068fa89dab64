// Stand-in for SQL Server: listens on 127.0.0.1 and keeps each database as <DataDirectory>/<name>.db
// (the name from Initial Catalog, or the file name of an attached .mdf without folder and extension; a file of that
// name in another folder than the first one met is a database of its own, <name>~2, <name>~3, ..., kept in
// <DataDirectory>/mdfpaths.txt).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServer
{
    internal sealed class TdsServer
    {
        private readonly TcpListener _listener;
        private readonly string _dataDirectory;
        private readonly string _schemaDirectory;
        public long LastTransaction;

        public TdsServer(int port, string dataDirectory, string schemaDirectory)
        {
            _dataDirectory = Path.GetFullPath(dataDirectory);
            _schemaDirectory = string.IsNullOrEmpty(schemaDirectory) ? null : Path.GetFullPath(schemaDirectory);
            Directory.CreateDirectory(_dataDirectory);
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        /// <summary>The open sessions (master..sysprocesses).</summary>
        public readonly System.Collections.Concurrent.ConcurrentDictionary<int, TdsSession> Sessions = new System.Collections.Concurrent.ConcurrentDictionary<int, TdsSession>();
        private readonly System.Collections.Concurrent.ConcurrentDictionary<string, int> _databaseIds = new System.Collections.Concurrent.ConcurrentDictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The id of a database (DB_ID, sysprocesses.dbid): numbered as the databases are first met, from 5.</summary>
        public int DatabaseId(string name) => _databaseIds.GetOrAdd(name ?? "master", n => _databaseIds.Count + 5);

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;
        public string DataDirectory => _dataDirectory;

        public void Start()
        {
            _listener.Start();
            var thread = new Thread(Accept) { IsBackground = true, Name = "accept" };
            thread.Start();
        }

        private void Accept()
        {
            while (true)
            {
                var client = _listener.AcceptTcpClient();
                client.NoDelay = true;
                var session = new TdsSession(client, this);
                Sessions[session.Spid] = session;
                new Thread(session.Run) { IsBackground = true, Name = "session " + session.Spid }.Start();
            }
        }

        /// <summary>The database a login or USE names: a plain name, or the path of a database file (its name without folder and extension).</summary>
        public string DatabaseName(string catalog)
        {
            string full = (catalog ?? "").Trim().Trim('[', ']'), name = full;
            int slash = Math.Max(name.LastIndexOf('\\'), name.LastIndexOf('/'));
            if (slash >= 0) name = name.Substring(slash + 1);
            if (name.EndsWith(".mdf", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".ldf", StringComparison.OrdinalIgnoreCase)) name = name.Substring(0, name.Length - 4);
            name = new string(name.Where(c => char.IsLetterOrDigit(c) || c == '_' || c == '-' || c == '.' || c == ' ' || c == '~').ToArray()).Trim();
            if (name.Length == 0) return "master";
            return slash < 0 ? name : NameOfFolder(name, full.Substring(0, slash));
        }

        /// <summary>The database of a file name in a folder: the name itself in the first folder met, else name~N.</summary>
        private string NameOfFolder(string name, string folder)
        {
            // \\host\C$\x, host\C$\x and C:\x are one folder.
            folder = System.Text.RegularExpressions.Regex.Replace(folder.Replace('\\', '/'), @"^/*[^/:]+/([A-Za-z])\$/", "$1:/").TrimEnd('/').ToLowerInvariant();
            string file = Path.Combine(_dataDirectory, "mdfpaths.txt");
            lock (CreateLock)
            {
                var folders = (File.Exists(file) ? File.ReadAllLines(file) : new string[0]).Select(l => l.Split('\t'))
                    .Where(p => p.Length == 2 && string.Equals(p[0], name, StringComparison.OrdinalIgnoreCase)).Select(p => p[1]).ToList();
                int index = folders.IndexOf(folder);
                if (index < 0)
                {
                    File.AppendAllText(file, name + "\t" + folder + Environment.NewLine);
                    index = folders.Count;
                }
                return index == 0 ? name : name + "~" + (index + 1);
            }
        }

        /// <summary>Serializes the opening of databases, so that a new one's schema script runs once.</summary>
        public readonly object CreateLock = new object();

        /// <summary>The database file of a name: &lt;DataDirectory&gt;/&lt;name&gt;.db.</summary>
        public SqliteDatabase Open(string name) => new SqliteDatabase(name, Path.Combine(_dataDirectory, name.ToLowerInvariant() + ".db"));

        /// <summary>The T-SQL script a new database runs first: &lt;SchemaDirectory&gt;/&lt;name&gt;.sql, or null.</summary>
        public string SchemaScript(string name)
        {
            if (_schemaDirectory == null || !Directory.Exists(_schemaDirectory)) return null;
            if (name.Contains("~")) name = name.Substring(0, name.IndexOf('~'));
            var script = Directory.GetFiles(_schemaDirectory, "*.sql").FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
            return script == null ? null : File.ReadAllText(script);
        }
    }
}
