// Stand-in for SQL Server: one client connection. Speaks TDS 7.4 as System.Data.SqlClient does (pre-login without
// encryption, LOGIN7 with SQL authentication, SQL batches, RPC sp_executesql/sp_prepexec/sp_execute with typed
// parameters and output parameters, transaction manager requests, attention) and answers with result sets,
// row counts, errors and environment changes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
    /// <summary>
    /// Reads one client's TDS messages by joining packets until the end-of-message bit and
    /// dispatches them by packet type. Pre-login and login answer directly. Batches, RPCs,
    /// transaction manager requests and bulk loads run through Respond, which ends each with a DONE
    /// token, or with an ERROR and an error DONE, and then flushes the shared writer. Statements
    /// run against a SQLite database that the session opens at login. Transaction nesting is kept
    /// in TransactionCount, and any open transaction is rolled back when the connection closes.
    /// </summary>
    internal sealed class TdsSession
    {
        private const byte TokenDone = 0xFD, TokenDoneProc = 0xFE, TokenDoneInProc = 0xFF;
        private const int DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttention = 0x20;
        private static int _lastSpid = 50;

        private readonly TcpClient _client;
        private readonly TdsServer _server;
        private readonly Stream _stream;
        private readonly TdsWriter _w = new TdsWriter();
        private int _packetSize = 4096;
        private string _loginDatabase = "master";
        private bool _inProc;
        private long _transactionId;
        private readonly Dictionary<int, KeyValuePair<string, string>> _prepared = new Dictionary<int, KeyValuePair<string, string>>();

        public static readonly bool Trace = Environment.GetEnvironmentVariable("SQLSERVER_TRACE") == "1";
        public int Spid { get; }
        /// <summary>The client's application name (LOGIN7), sysprocesses.program_name.</summary>
        public string ProgramName { get; private set; } = string.Empty;
        public TdsServer Server => _server;
        public SqliteDatabase Database { get; private set; }
        public HashSet<string> Schemas => Database.Schemas;
        public int TransactionCount { get; private set; }
        public bool NoCount { get; set; }

        /// <summary>SET FMTONLY ON: result sets carry their columns only.</summary>
        public bool FormatOnly { get; set; }

        /// <summary>The table an "insert bulk" named; the next bulk load message fills it.</summary>
        public string BulkTable { get; set; }

        /// <summary>"insert bulk ... with (KEEP_IDENTITY)": the rows' identity values are kept, else the table numbers them.</summary>
        public bool BulkKeepIdentity { get; set; }

        /// <summary>The XML documents sp_xml_preparedocument read, by handle.</summary>
        public readonly Dictionary<long, System.Xml.XmlDocument> XmlDocuments = new Dictionary<long, System.Xml.XmlDocument>();

        public TdsSession(TcpClient client, TdsServer server)
        {
            _client = client;
            _server = server;
            _stream = client.GetStream();
            Spid = Interlocked.Increment(ref _lastSpid);
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var message = ReadMessage(out byte type, out byte status);
                    if (message == null) break;
                    if (Trace) Console.Error.WriteLine("spid " + Spid + " request type " + type + " status " + status + " length " + message.Length);
                    // 0x08: reset of a pooled connection (its transaction ends); 0x10: reset keeping the transaction.
                    if ((status & 0x18) != 0 && Database != null) ResetConnection((status & 0x08) != 0);
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: Login(message); break;
                        case 0x01: Respond(() => Batch(message)); break;
                        case 0x03: Respond(() => Rpc(message)); break;
                        case 0x0E: Respond(() => TransactionRequest(message)); break;
                        case 0x07: Respond(() => BulkLoad(message)); break;
                        case 0x06: DoneToken(TokenDone, DoneAttention, 0, 0); Send(); break;
                        default: throw new InvalidDataException("TDS packet type " + type + " is not handled.");
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException)
            {
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("session " + Spid + ": " + e);
            }
            finally
            {
                try { if (TransactionCount > 0) Database.Run("ROLLBACK", null, null, null); } catch (Exception) { }
                Database?.Dispose();
                _server.Sessions.TryRemove(Spid, out _);
                _client.Close();
            }
        }

        private byte[] ReadMessage(out byte type, out byte status)
        {
            var data = new MemoryStream();
            type = 0; status = 0;
            var header = new byte[8];
            while (true)
            {
                if (!ReadExactly(header, 8)) return null;
                type = header[0];
                status |= header[1];
                int length = (header[2] << 8) | header[3];
                var body = new byte[length - 8];
                if (!ReadExactly(body, body.Length)) return null;
                data.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0) return data.ToArray();
            }
        }

        private bool ReadExactly(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        private void Send() => _w.Send(_stream, 0x04, _packetSize);

        private void PreLogin()
        {
            // Options: VERSION, ENCRYPTION (not supported), INSTOPT (accepted), THREADID, MARS (off).
            var options = new[] { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, BitConverter.GetBytes(Spid), new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                _w.Byte(i); _w.UInt16BigEndian(offset); _w.UInt16BigEndian(options[i].Length);
                offset += options[i].Length;
            }
            _w.Byte(0xFF);
            foreach (var o in options) _w.Bytes(o);
            Send();
        }

        private void Login(byte[] message)
        {
            var r = new TdsReader(message);
            int requested = BitConverter.ToInt32(message, 8);
            if (requested >= 512 && requested <= 32767) _packetSize = requested;
            string database = r.OffsetString(68);
            ProgramName = r.OffsetString(48) ?? string.Empty;
            string attach = r.OffsetString(82);
            bool integrated = (message[25] & 0x80) != 0;
            // Integrated (Windows) authentication is refused with error 18452 here, unlike SQL
            // Server, which can accept it; only SQL logins get through.
            if (integrated)
            {
                Error(new TsqlException(18452, "Login failed. The login is from an untrusted domain and cannot be used with Integrated authentication (this server takes SQL Server logins only).", 14));
                DoneToken(TokenDone, DoneError, 0, 0);
                Send();
                return;
            }
            try
            {
                _loginDatabase = _server.DatabaseName(string.IsNullOrEmpty(attach) ? database : attach);
                Open(_loginDatabase);
            }
            catch (TsqlException e)
            {
                Error(e);
                DoneToken(TokenDone, DoneError, 0, 0);
                Send();
                return;
            }
            EnvChange(1, _loginDatabase, "master");
            _w.Byte(0xE3); _w.UInt16(1 + 1 + 5 + 1); _w.Byte(7); _w.Byte(5); _w.Bytes(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); _w.Byte(0);
            EnvChange(2, "us_english", "");
            string program = "Microsoft SQL Server";
            _w.Byte(0xAD); _w.UInt16(1 + 4 + 1 + program.Length * 2 + 4);
            _w.Byte(1); _w.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); _w.BVarChar(program); _w.Bytes(new byte[] { 11, 0, 0x0C, 0x38 });
            EnvChange(4, _packetSize.ToString(), "4096");
            DoneToken(TokenDone, 0, 0, 0);
            Send();
        }

        private void Open(string name)
        {
            lock (_server.CreateLock)
            {
                var database = _server.Open(name);
                Database?.Dispose();
                Database = database;
                string script = database.IsNew ? _server.SchemaScript(name) : null;
                if (script != null) new TsqlExecutor(this, NewVariables()) { Silent = true }.Execute(script);
            }
            RegisterFunctions();
        }

        /// <summary>Fills this connection's table sysprocesses (spid, dbid, program_name) with the open sessions.</summary>
        public void RefreshSysProcesses()
        {
            Database.Run("CREATE TEMP TABLE IF NOT EXISTS sysprocesses (spid INTEGER, dbid INTEGER, program_name TEXT); DELETE FROM temp.sysprocesses", null, null, null);
            foreach (var session in _server.Sessions.Values.ToList())
            {
                var database = session.Database;
                if (database == null) continue;
                Database.Run("INSERT INTO temp.sysprocesses (spid, dbid, program_name) VALUES (@spid, @dbid, @program)",
                    new Dictionary<string, object> { { "@spid", (long)session.Spid }, { "@dbid", (long)_server.DatabaseId(database.Name) }, { "@program", session.ProgramName } }, null, null);
            }
        }

        /// <summary>Makes the database's T-SQL functions (CREATE FUNCTION) callable in this session's statements.</summary>
        public void RegisterFunctions()
        {
            var current = Database;
            Database.RegisterFunction("db_id", 0, a => (long)_server.DatabaseId(current.Name));
            foreach (var routine in Database.Routines().Where(r => r[1] == "FUNCTION"))
            {
                var names = TsqlExecutor.ParameterNames(routine[2]);
                Database.RegisterFunction(routine[0], names.Count, args =>
                    new TsqlExecutor(this, NewVariables()) { Silent = true }.CallRoutine(routine, names.Select(n => (string)null).ToList(), args, out _));
            }
        }

        public void UseDatabase(string name)
        {
            string old = Database.Name;
            Open(_server.DatabaseName(name));
            EnvChange(1, Database.Name, old);
            Done(null, false);
        }

        private void ResetConnection(bool endTransaction)
        {
            // Of the session's own state, this reset only ends the transaction, returns to the
            // login database and clears NOCOUNT. FormatOnly, prepared handles and XML documents
            // stay as they were, whereas SQL Server's connection reset also restores the other SET
            // options and drops temporary tables.
            if (endTransaction && TransactionCount > 0) { Database.Run("ROLLBACK", null, null, null); TransactionCount = 0; }
            if (!string.Equals(Database.Name, _loginDatabase, StringComparison.OrdinalIgnoreCase)) Open(_loginDatabase);
            NoCount = false;
        }

        private void EnvChange(int type, string newValue, string oldValue)
        {
            _w.Byte(0xE3); _w.UInt16(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2);
            _w.Byte(type); _w.BVarChar(newValue); _w.BVarChar(oldValue);
        }

        private void TransactionEnvChange(int type, long descriptor)
        {
            _w.Byte(0xE3); _w.UInt16(1 + 1 + 8 + 1);
            _w.Byte(type);
            if (type == 8) { _w.Byte(8); _w.Int64(descriptor); _w.Byte(0); }
            else { _w.Byte(0); _w.Byte(8); _w.Int64(descriptor); }
        }

        private void DoneToken(byte token, int status, int command, long count)
        {
            _w.Byte(token); _w.UInt16(status); _w.UInt16(command); _w.Int64(count);
        }

        private void Error(TsqlException e)
        {
            string message = e.Message;
            long start = _w.Position;
            _w.Byte(0xAA); _w.UInt16(0);
            _w.Int32(e.Number); _w.Byte(1); _w.Byte(e.Class);
            _w.UsVarChar(message); _w.BVarChar("SQLSTANDIN"); _w.BVarChar(""); _w.Int32(1);
            _w.PatchUInt16(start + 1, (int)(_w.Position - start - 3));
        }

        /// <summary>Runs one request; a T-SQL error ends it with an ERROR token and an error DONE.</summary>
        private void Respond(Action request)
        {
            try
            {
                request();
                DoneToken(TokenDone, 0, 0, 0);
            }
            catch (TsqlException e)
            {
                Error(e);
                DoneToken(TokenDone, DoneError, 0, 0);
            }
            catch (Exception e) when (!(e is IOException))
            {
                Console.Error.WriteLine("session " + Spid + ": " + e);
                Error(new TsqlException(50000, e.Message));
                DoneToken(TokenDone, DoneError, 0, 0);
            }
            _inProc = false;
            Send();
        }

        // ---- what the executor reports ----

        public void Result(ResultSet rs)
        {
            var types = rs.Types;
            _w.Byte(0x81); _w.UInt16(rs.Names.Count);
            for (int i = 0; i < rs.Names.Count; i++)
            {
                _w.UInt32(0); _w.UInt16(0x0001 | 0x0008);
                types[i].WriteTypeInfo(_w);
                _w.BVarChar(rs.Names[i]);
            }
            foreach (var row in rs.Rows)
            {
                _w.Byte(0xD1);
                for (int i = 0; i < row.Length; i++) types[i].WriteValue(_w, row[i]);
            }
        }

        public void Done(long? count, bool select)
        {
            int status = DoneMore | (count.HasValue && !NoCount ? DoneCount : 0);
            DoneToken(_inProc ? TokenDoneInProc : TokenDone, status, select ? 0xC1 : 0xC3, count ?? 0);
        }

        public void BeginTransaction()
        {
            if (TransactionCount++ > 0) return;
            Database.Run("BEGIN IMMEDIATE", null, null, null);
            _transactionId = Interlocked.Increment(ref _server.LastTransaction);
            TransactionEnvChange(8, _transactionId);
        }

        public void CommitTransaction()
        {
            if (TransactionCount == 0) throw new TsqlException(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (--TransactionCount > 0) return;
            Database.Run("COMMIT", null, null, null);
            TransactionEnvChange(9, _transactionId);
        }

        public void RollbackTransaction()
        {
            if (TransactionCount == 0) throw new TsqlException(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            TransactionCount = 0;
            Database.Run("ROLLBACK", null, null, null);
            TransactionEnvChange(10, _transactionId);
        }

        public void RememberSchema(string schema) => Database.RememberSchema(schema);

        // ---- requests ----

        private static int SkipAllHeaders(byte[] message)
        {
            int total = BitConverter.ToInt32(message, 0);
            return total >= 4 && total <= message.Length ? total : 0;
        }

        private void Batch(byte[] message)
        {
            int start = SkipAllHeaders(message);
            string sql = Encoding.Unicode.GetString(message, start, message.Length - start);
            Execute(sql, NewVariables());
        }

        public void Execute(string sql, IDictionary<string, object> variables) => new TsqlExecutor(this, variables).Execute(sql);

        private static Dictionary<string, object> NewVariables() => new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        private sealed class RpcParameter
        {
            public string Name;
            public bool Output;
            public TdsType Type;
            public object Value;
        }

        private void Rpc(byte[] message)
        {
            var r = new TdsReader(message, SkipAllHeaders(message));
            while (!r.AtEnd)
            {
                int nameLength = r.UInt16();
                string name = nameLength == 0xFFFF ? "#" + r.UInt16() : r.Unicode(nameLength);
                r.UInt16();
                var parameters = new List<RpcParameter>();
                while (!r.AtEnd && r.Peek() != 0x80 && r.Peek() != 0xFF)
                {
                    var p = new RpcParameter { Name = r.BVarChar() };
                    p.Output = (r.Byte() & 0x01) != 0;
                    p.Value = TdsType.ReadValue(r, out p.Type);
                    parameters.Add(p);
                }
                if (!r.AtEnd) r.Byte();
                RunProcedure(name, parameters);
            }
        }

        private void RunProcedure(string name, List<RpcParameter> parameters)
        {
            _inProc = true;
            string proc = name.ToLowerInvariant().Replace("[", "").Replace("]", "");
            if (proc.StartsWith("sys.") || proc.StartsWith("dbo.")) proc = proc.Substring(4);
            var variables = NewVariables();
            int first;
            string sql;
            int handle = 0;
            switch (proc)
            {
                case "#10": case "sp_executesql":
                    sql = TdsType.ToText(parameters[0].Value);
                    first = 2;
                    break;
                case "#13": case "sp_prepexec":
                    handle = _prepared.Count == 0 ? 1 : _prepared.Keys.Max() + 1;
                    sql = TdsType.ToText(parameters[2].Value);
                    _prepared[handle] = new KeyValuePair<string, string>(sql, TdsType.ToText(parameters[1].Value));
                    parameters[0].Value = (long)handle;
                    first = 3;
                    break;
                case "#12": case "sp_execute":
                    handle = (int)TdsType.ToLong(parameters[0].Value);
                    if (!_prepared.TryGetValue(handle, out var statement)) throw new TsqlException(8179, "Could not find prepared statement with handle " + handle + ".");
                    sql = statement.Key;
                    first = 1;
                    break;
                case "#15": case "sp_unprepare":
                    _prepared.Remove((int)TdsType.ToLong(parameters[0].Value));
                    sql = "";
                    first = parameters.Count;
                    break;
                // System procedures sent by id that are not listed above land here and fail with
                // 2812, for example "#11" (sp_prepare) or the cursor procedures. SQL Server runs
                // these.
                default:
                    {
                        string bare = proc.Substring(proc.LastIndexOf('.') + 1);
                        var routine = Database.Routines(bare).FirstOrDefault(x => x[1] == "PROCEDURE");
                        if (routine == null) throw new TsqlException(2812, "Could not find stored procedure '" + name + "'.");
                        object status = new TsqlExecutor(this, NewVariables()).CallRoutine(routine, parameters.Select(x => x.Name).ToList(), parameters.Select(x => x.Value).ToList(), out var final);
                        _w.Byte(0x79); _w.Int32((int)TdsType.ToLong(status ?? 0L));
                        for (int i = 0; i < parameters.Count; i++)
                        {
                            var p = parameters[i];
                            if (!p.Output || p.Type == null) continue;
                            final.TryGetValue(p.Name.StartsWith("@") ? p.Name : "@" + p.Name, out object value);
                            ReturnValue(i, p, value);
                        }
                        DoneToken(TokenDoneProc, DoneMore, 0xE0, 0);
                        _inProc = false;
                        return;
                    }
            }
            for (int i = first; i < parameters.Count; i++)
            {
                string key = parameters[i].Name.StartsWith("@") ? parameters[i].Name : "@" + parameters[i].Name;
                variables[key] = parameters[i].Value;
            }
            if (!string.IsNullOrWhiteSpace(sql)) Execute(sql, variables);
            _w.Byte(0x79); _w.Int32(0);
            for (int i = 0; i < parameters.Count; i++)
            {
                var p = parameters[i];
                if (!p.Output || p.Type == null) continue;
                object value = i < first ? p.Value : variables[p.Name.StartsWith("@") ? p.Name : "@" + p.Name];
                ReturnValue(i, p, value);
            }
            DoneToken(TokenDoneProc, DoneMore, 0xE0, 0);
            _inProc = false;
        }

        private void ReturnValue(int ordinal, RpcParameter p, object value)
        {
            _w.Byte(0xAC); _w.UInt16(ordinal); _w.BVarChar(p.Name); _w.Byte(1); _w.UInt32(0); _w.UInt16(0x0001);
            p.Type.WriteTypeInfo(_w);
            p.Type.WriteValue(_w, value);
        }

        /// <summary>The rows of SqlBulkCopy: COLMETADATA, ROW tokens and DONE, inserted into the table "insert bulk" named.</summary>
        private void BulkLoad(byte[] message)
        {
            string table = BulkTable ?? throw new TsqlException(4804, "While reading current row from host, a premature end-of-message was encountered.");
            BulkTable = null;
            var r = new TdsReader(message);
            if (Trace) Console.Error.WriteLine("bulk load " + BitConverter.ToString(message));
            var columns = new List<TdsWireType>();
            var names = new List<string>();
            long count = 0;
            string insert = null;
            string identity = null;
            if (!BulkKeepIdentity)
                Database.Run("SELECT name FROM pragma_table_info(@t) WHERE pk = 1 AND upper(type) = 'INTEGER'", new Dictionary<string, object> { { "@t", table } },
                    rs => { if (rs.Rows.Count == 1) identity = (string)rs.Rows[0][0]; }, null);
            var skip = new List<bool>();
            while (!r.AtEnd)
            {
                byte token = r.Byte();
                if (token == 0x81)
                {
                    int n = r.UInt16();
                    for (int i = 0; i < n && n != 0xFFFF; i++)
                    {
                        r.UInt32(); r.UInt16();
                        var wire = TdsWireType.Read(r);
                        if (wire.Token == 0x22 || wire.Token == 0x23 || wire.Token == 0x63) { int parts = r.Byte(); for (int k = 0; k < parts; k++) r.UsVarChar(); }
                        columns.Add(wire);
                        names.Add(r.BVarChar());
                        skip.Add(string.Equals(names[i], identity, StringComparison.OrdinalIgnoreCase));
                    }
                    var kept = Enumerable.Range(0, names.Count).Where(k => !skip[k]).ToList();
                    insert = "INSERT INTO \"" + table.Replace("\"", "\"\"") + "\" (" + string.Join(", ", kept.Select(k => "\"" + names[k].Replace("\"", "\"\"") + "\"")) +
                        ") VALUES (" + string.Join(", ", kept.Select(k => "@c" + k)) + ")";
                }
                else if (token == 0xD1)
                {
                    var values = new Dictionary<string, object>();
                    for (int k = 0; k < columns.Count; k++)
                    {
                        if ((columns[k].Token == 0x22 || columns[k].Token == 0x23 || columns[k].Token == 0x63) && r.Byte() == 0x10) r.Bytes(24);
                        object value = columns[k].ReadData(r);
                        if (!skip[k]) values["@c" + k] = value;
                    }
                    Database.Run(insert, values, null, null);
                    count++;
                }
                else if (token == 0xFD) break;
                else throw new TsqlException(4804, "The bulk load stream has token 0x" + token.ToString("X2") + " that this server does not take.");
            }
            DoneToken(TokenDone, DoneMore | DoneCount, 0xC3, count);
        }

        private void TransactionRequest(byte[] message)
        {
            var r = new TdsReader(message, SkipAllHeaders(message));
            int request = r.UInt16();
            switch (request)
            {
                case 5: BeginTransaction(); break;
                case 7: CommitTransaction(); if (r.Length - r.Position > 2) { r.BVarChar(); if ((r.Byte() & 0x01) != 0) BeginTransaction(); } break;
                // The transaction name is read and then ignored, so the whole transaction is
                // rolled back. In SQL Server, a named rollback only returns to that savepoint.
                case 8: if (TransactionCount > 0) RollbackTransaction(); if (r.Length - r.Position > 2) { r.BVarChar(); if ((r.Byte() & 0x01) != 0) BeginTransaction(); } break;
                // A save-transaction request does nothing here, and no savepoint is made, unlike
                // SQL Server.
                case 9: break;
                default: throw new TsqlException(8509, "Distributed transactions are not supported by this server.");
            }
        }
    }
}
