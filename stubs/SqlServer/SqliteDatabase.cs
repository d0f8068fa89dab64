// Stand-in for SQL Server: one database, kept in a SQLite file, with the T-SQL functions SQLite lacks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SQLitePCL;

namespace SqlServer
{
    /// <summary>
    /// Opens or creates one SQLite file and lets the T-SQL layer run SQLite text against it. Run
    /// prepares the statements of the text one after another, binds @ variables, and hands result
    /// sets or change counts to callbacks. SQLite errors become SQL Server error numbers. The
    /// constructor registers functions named after T-SQL ones, reloads schema names from __schemas,
    /// creates __routines to hold procedure and function text, and adds temporary views that
    /// imitate the sys and INFORMATION_SCHEMA catalog views.
    /// </summary>
    internal sealed class SqliteDatabase : IDisposable
    {
        private static readonly object InitLock = new object();
        private static readonly char[] ExpressionChars = { '(', ' ', '\'', '*', '+', '-', '/', '|', '@' };
        private static bool _initialized;
        private readonly sqlite3 _db;

        public string Name { get; }
        public string Path { get; }
        public bool IsNew { get; }

        public SqliteDatabase(string name, string path)
        {
            lock (InitLock)
            {
                if (!_initialized) { raw.SetProvider(new SQLite3Provider_e_sqlite3()); _initialized = true; }
            }
            Name = name;
            Path = path;
            IsNew = !System.IO.File.Exists(path);
            int rc = raw.sqlite3_open_v2(path, out _db, raw.SQLITE_OPEN_READWRITE | raw.SQLITE_OPEN_CREATE | raw.SQLITE_OPEN_FULLMUTEX, null);
            if (rc != raw.SQLITE_OK) throw new TsqlException(4060, "Cannot open database \"" + name + "\" requested by the login. The login failed.", 11);
            raw.sqlite3_busy_timeout(_db, 30000);
            Register();
            Run("PRAGMA journal_mode=WAL", null, null, null);
            Run("CREATE TABLE IF NOT EXISTS __schemas (name TEXT PRIMARY KEY COLLATE NOCASE)", null, null, null);
            Run("SELECT name FROM __schemas", null, rs => { foreach (var row in rs.Rows) Schemas.Add((string)row[0]); }, null);
            Run("CREATE TABLE IF NOT EXISTS __routines (name TEXT PRIMARY KEY COLLATE NOCASE, kind TEXT, parameters TEXT, body TEXT)", null, null, null);
            // In these views schema_id is always 1 and TABLE_SCHEMA always 'dbo', where SQL Server
            // reports each object's real schema. Procedures and functions saved through
            // SaveRoutine live in __routines, so they never appear in sys.objects.
            Run(SystemViews, null, null, null);
        }

        /// <summary>The schema names (dbo, torderel, smartfix, ...) that prefix table names; SQLite keeps the tables without them.</summary>
        public readonly HashSet<string> Schemas = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "dbo" };

        /// <summary>Keeps a procedure's or function's T-SQL (parameter list and body) under its name without schema.</summary>
        public void SaveRoutine(string name, string kind, string parameters, string body)
        {
            Run("INSERT OR REPLACE INTO __routines (name, kind, parameters, body) VALUES (@n, @k, @p, @b)",
                new Dictionary<string, object> { { "@n", name }, { "@k", kind }, { "@p", parameters }, { "@b", body } }, null, null);
        }

        /// <summary>The stored routines: name, kind (PROCEDURE or FUNCTION), parameter list, body.</summary>
        public List<string[]> Routines(string name = null)
        {
            var list = new List<string[]>();
            Run("SELECT name, kind, parameters, body FROM __routines WHERE @n IS NULL OR name = @n", new Dictionary<string, object> { { "@n", name } },
                rs => { foreach (var row in rs.Rows) list.Add(row.Select(v => (string)v).ToArray()); }, null);
            return list;
        }

        /// <summary>
        /// The SQLite expression of a column of a view that selects one row without FROM (TORDEREL.v_dms_GetNewGUID: SELECT
        /// NEWID() AS new_id), else null. SQLite runs an uncorrelated scalar subquery once per statement; SQL Server
        /// evaluates NEWID() in it for each row, so the translator puts the expression in place of such a subquery.
        /// </summary>
        public List<SqlToken> RowViewColumn(string view, string column)
        {
            var sql = Scalar("SELECT sql FROM sqlite_master WHERE type = 'view' AND name = @n COLLATE NOCASE", new Dictionary<string, object> { { "@n", view } }) as string;
            var t = sql == null ? new List<SqlToken>() : SqlLexer.Tokenize(sql);
            int at = t.FindIndex(k => k.Is("SELECT")) + 1;
            if (at == 0 || t.Any(k => k.Is("FROM"))) return null;
            for (int depth = 0, start = at; at <= t.Count; at++)
            {
                if (at < t.Count && t[at].Kind == SqlTokenKind.Open) depth++;
                else if (at < t.Count && t[at].Kind == SqlTokenKind.Close) depth--;
                else if (at == t.Count || (depth == 0 && t[at].Kind == SqlTokenKind.Comma))
                {
                    if (at - start > 2 && t[at - 2].Is("AS") && string.Equals(t[at - 1].Text, column, StringComparison.OrdinalIgnoreCase)) return t.GetRange(start, at - start - 2);
                    start = at + 1;
                }
            }

            return null;
        }

        /// <summary>Makes a T-SQL function callable from SQLite statements on this connection.</summary>
        public void RegisterFunction(string name, int args, Func<object[], object> body) => Function(name, args, body, false);

        public void RememberSchema(string schema)
        {
            Run("INSERT OR IGNORE INTO __schemas (name) VALUES (@name)", new Dictionary<string, object> { { "@name", schema } }, null, null);
        }

        /// <summary>The catalog views the code asks (sys.objects, sys.tables, sys.columns, INFORMATION_SCHEMA.TABLES/COLUMNS).</summary>
        private const string SystemViews =
            "CREATE TEMP VIEW IF NOT EXISTS \"sys.objects\" AS SELECT rowid AS object_id, name, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS type, " +
            "CASE type WHEN 'table' THEN 'USER_TABLE' ELSE 'VIEW' END AS type_desc, 1 AS schema_id FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE '\\_\\_%' ESCAPE '\\' AND name NOT LIKE 'sqlite%';" +
            "CREATE TEMP VIEW IF NOT EXISTS \"sys.tables\" AS SELECT rowid AS object_id, name, 'U' AS type, 1 AS schema_id FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE '\\_\\_%' ESCAPE '\\' AND name NOT LIKE 'sqlite%';" +
            "CREATE TEMP VIEW IF NOT EXISTS \"sys.columns\" AS SELECT m.rowid AS object_id, p.name AS name, p.cid + 1 AS column_id, 1 - p.\"notnull\" AS is_nullable FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type IN ('table','view');" +
            "CREATE TEMP VIEW IF NOT EXISTS \"INFORMATION_SCHEMA.TABLES\" AS SELECT 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, CASE type WHEN 'table' THEN 'BASE TABLE' ELSE 'VIEW' END AS TABLE_TYPE FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE '\\_\\_%' ESCAPE '\\' AND name NOT LIKE 'sqlite%';" +
            "CREATE TEMP VIEW IF NOT EXISTS \"INFORMATION_SCHEMA.COLUMNS\" AS SELECT 'dbo' AS TABLE_SCHEMA, m.name AS TABLE_NAME, p.name AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION, lower(p.type) AS DATA_TYPE, CASE p.\"notnull\" WHEN 1 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type IN ('table','view');";

        public long LastInsertRowId => raw.sqlite3_last_insert_rowid(_db);

        /// <summary>
        /// Runs SQLite text of one or more statements. Each @name is bound from <paramref name="variables"/>;
        /// each statement that returns columns hands on a result set, each other one its changed row count.
        /// </summary>
        public void Run(string sql, IDictionary<string, object> variables, Action<ResultSet> onResult, Action<int> onCount)
        {
            string rest = sql;
            while (!string.IsNullOrWhiteSpace(rest))
            {
                int rc = raw.sqlite3_prepare_v2(_db, rest, out sqlite3_stmt stmt, out string tail);
                if (rc != raw.SQLITE_OK) throw Error(rc, sql);
                rest = tail;
                if (stmt == null || stmt.IsInvalid) continue;
                using (stmt)
                {
                    Bind(stmt, variables);
                    int columns = raw.sqlite3_column_count(stmt);
                    ResultSet result = null;
                    if (columns > 0)
                    {
                        result = new ResultSet();
                        for (int i = 0; i < columns; i++)
                        {
                            string name = raw.sqlite3_column_name(stmt, i).utf8_to_string() ?? "";
                            // T-SQL names no column for an expression without alias; SQLite names it by its text.
                            if (raw.sqlite3_column_origin_name(stmt, i).utf8_to_string() == null && name.IndexOfAny(ExpressionChars) >= 0) name = "";
                            result.Names.Add(name);
                            result.Declared.Add(raw.sqlite3_column_decltype(stmt, i).utf8_to_string());
                        }
                    }
                    while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
                    {
                        if (result == null) continue;
                        var row = new object[columns];
                        for (int i = 0; i < columns; i++) row[i] = Column(stmt, i);
                        result.Rows.Add(row);
                    }
                    if (rc != raw.SQLITE_DONE) throw Error(rc, sql);
                    if (result != null) onResult?.Invoke(result);
                    else if (raw.sqlite3_stmt_readonly(stmt) == 0) onCount?.Invoke(raw.sqlite3_changes(_db));
                }
            }
        }

        /// <summary>Runs SQLite text and returns the first column of its first row (null when none).</summary>
        public object Scalar(string sql, IDictionary<string, object> variables)
        {
            object value = null;
            bool found = false;
            Run(sql, variables, rs => { if (!found && rs.Rows.Count > 0) { value = rs.Rows[0][0]; found = true; } }, null);
            return value;
        }

        private static object Column(sqlite3_stmt stmt, int i)
        {
            switch (raw.sqlite3_column_type(stmt, i))
            {
                case raw.SQLITE_INTEGER: return raw.sqlite3_column_int64(stmt, i);
                case raw.SQLITE_FLOAT: return raw.sqlite3_column_double(stmt, i);
                case raw.SQLITE_TEXT: return raw.sqlite3_column_text(stmt, i).utf8_to_string();
                case raw.SQLITE_BLOB: return raw.sqlite3_column_blob(stmt, i).ToArray();
                default: return null;
            }
        }

        private static void Bind(sqlite3_stmt stmt, IDictionary<string, object> variables)
        {
            int count = raw.sqlite3_bind_parameter_count(stmt);
            for (int i = 1; i <= count; i++)
            {
                string name = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string();
                if (name == null || variables == null || !variables.TryGetValue(name, out object value))
                    throw new TsqlException(137, "Must declare the scalar variable \"" + name + "\".", 15);
                Bind(stmt, i, value);
            }
        }

        private static void Bind(sqlite3_stmt stmt, int i, object value)
        {
            switch (value)
            {
                case null: raw.sqlite3_bind_null(stmt, i); break;
                case long l: raw.sqlite3_bind_int64(stmt, i, l); break;
                case double d: raw.sqlite3_bind_double(stmt, i, d); break;
                case string s: raw.sqlite3_bind_text(stmt, i, s); break;
                case byte[] b: raw.sqlite3_bind_blob(stmt, i, b); break;
                default: raw.sqlite3_bind_text(stmt, i, TdsType.ToText(value)); break;
            }
        }

        private TsqlException Error(int rc, string sql)
        {
            string message = raw.sqlite3_errmsg(_db).utf8_to_string() ?? ("SQLite error " + rc);
            int extended = raw.sqlite3_extended_errcode(_db);
            if (message.StartsWith("no such table:", StringComparison.Ordinal))
                return new TsqlException(208, "Invalid object name '" + message.Substring(14).Trim() + "'.");
            if (message.StartsWith("no such column:", StringComparison.Ordinal))
                return new TsqlException(207, "Invalid column name '" + message.Substring(15).Trim() + "'.");
            if (message.StartsWith("table ", StringComparison.Ordinal) && message.EndsWith("already exists", StringComparison.Ordinal))
                return new TsqlException(2714, "There is already an object named '" + message.Substring(6, message.Length - 21).Trim().Trim('"') + "' in the database.");
            if (extended == raw.SQLITE_CONSTRAINT_PRIMARYKEY)
                return new TsqlException(2627, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key. (" + message + ")", 14);
            if (extended == raw.SQLITE_CONSTRAINT_UNIQUE)
                return new TsqlException(2601, "Cannot insert duplicate key row. (" + message + ")", 14);
            if (extended == raw.SQLITE_CONSTRAINT_NOTNULL)
                return new TsqlException(515, "Cannot insert the value NULL into a column that does not allow nulls. (" + message + ")");
            if (message.Contains("syntax error"))
                return new TsqlException(102, "Incorrect syntax: " + message + " in: " + sql, 15);
            return new TsqlException(50000, message + " in: " + sql);
        }

        private void Register()
        {
            // These results are text, not datetime values. Being registered as non-deterministic,
            // they are evaluated on every call, so two rows of one statement can get different
            // times; SQL Server evaluates GETDATE once per query.
            Function("tsql_getdate", 0, a => DateTime.Now.ToString(TdsType.DateFormat, CultureInfo.InvariantCulture), false);
            Function("tsql_getutcdate", 0, a => DateTime.UtcNow.ToString(TdsType.DateFormat, CultureInfo.InvariantCulture), false);
            Function("newid", 0, a => Guid.NewGuid().ToString("D").ToUpperInvariant(), false);
            Function("db_name", 0, a => Name);
            Function("len", 1, a => a[0] == null ? null : (object)(long)TdsType.ToText(a[0]).TrimEnd(' ').Length);
            // A negative length gives an empty string here, where SQL Server raises an
            // invalid-length error for LEFT and RIGHT.
            Function("tsql_left", 2, a => a[0] == null || a[1] == null ? null : Left(TdsType.ToText(a[0]), (int)TdsType.ToLong(a[1])));
            Function("tsql_right", 2, a => a[0] == null || a[1] == null ? null : Right(TdsType.ToText(a[0]), (int)TdsType.ToLong(a[1])));
            // A negative count gives an empty string here, where SQL Server returns NULL for both
            // SPACE and REPLICATE.
            Function("space", 1, a => a[0] == null ? null : new string(' ', (int)Math.Max(0, TdsType.ToLong(a[0]))));
            Function("replicate", 2, a => a[0] == null || a[1] == null ? null : string.Concat(Enumerable.Repeat(TdsType.ToText(a[0]), (int)Math.Max(0, TdsType.ToLong(a[1])))));
            Function("charindex", 2, a => CharIndex(a[0], a[1], 1));
            Function("charindex", 3, a => CharIndex(a[0], a[1], a[2] == null ? 1 : TdsType.ToLong(a[2])));
            Function("isnumeric", 1, a => a[0] is long || a[0] is double || (a[0] is string s && double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out _)) ? 1L : 0L);
            Function("tsql_datetime", 1, a => a[0] == null ? null : (a[0] is long || a[0] is double ? new DateTime(1900, 1, 1).AddDays(TdsType.ToDouble(a[0])) : TdsType.ToDateTime(a[0])).ToString(TdsType.DateFormat, CultureInfo.InvariantCulture));
            Function("tsql_date", 1, a => a[0] == null ? null : TdsType.ToDateTime(a[0]).Date.ToString(TdsType.DateFormat, CultureInfo.InvariantCulture));
            // The time is written with three fractional digits; SQL Server's default time type
            // shows seven.
            Function("tsql_time", 1, a => a[0] == null ? null : TdsType.ToDateTime(a[0]).TimeOfDay.ToString("hh\\:mm\\:ss\\.fff", CultureInfo.InvariantCulture));
            Function("tsql_dateplus", 2, a => a[0] == null || a[1] == null ? null : DatePlus(TdsType.ToDateTime(a[0]), a[1]).ToString(TdsType.DateFormat, CultureInfo.InvariantCulture));
            Function("tsql_write", 4, a => Write(a[0], a[1], a[2], a[3]));
            Function("tsql_guid", 1, a => a[0] == null ? null : TdsType.ToGuid(a[0]).ToString("D").ToUpperInvariant());
            Function("tsql_text", 2, a => a[0] == null ? null : ConvertText(a[0], a[1] == null ? -1 : TdsType.ToLong(a[1])));
            Function("tsql_dateadd", 3, a => a[1] == null || a[2] == null ? null : DateAdd(TdsType.ToText(a[0]), TdsType.ToDouble(a[1]), TdsType.ToDateTime(a[2])).ToString(TdsType.DateFormat, CultureInfo.InvariantCulture));
            Function("tsql_datediff", 3, a => a[1] == null || a[2] == null ? null : (object)DateDiff(TdsType.ToText(a[0]), TdsType.ToDateTime(a[1]), TdsType.ToDateTime(a[2])));
            Function("tsql_datepart", 2, a => a[1] == null ? null : (object)DatePart(TdsType.ToText(a[0]), TdsType.ToDateTime(a[1])));
            // PARSENAME(name, part): part 1 is the last of at most four dot-separated parts.
            Function("parsename", 2, a => a[0] == null || a[1] == null ? null : ParseName(TdsType.ToText(a[0]), (int)TdsType.ToLong(a[1])));
            // x LIKE p [ESCAPE e] as T-SQL has it: SQLite calls like(p, x[, e]); T-SQL adds the classes [a-f] and [^a].
            Function("like", 2, a => a[0] == null || a[1] == null ? null : (object)(TsqlLike(TdsType.ToText(a[1]), TdsType.ToText(a[0]), null) ? 1L : 0L));
            Function("like", 3, a => a[0] == null || a[1] == null ? null : (object)(TsqlLike(TdsType.ToText(a[1]), TdsType.ToText(a[0]), a[2] == null ? null : TdsType.ToText(a[2])) ? 1L : 0L));
        }

        /// <summary>
        /// Brackets and quotes are neither removed nor honoured, so '[a.b].c' splits into three
        /// parts, where SQL Server's PARSENAME treats a delimited part as one name and strips its
        /// delimiters.
        /// </summary>
        private static string ParseName(string name, int part)
        {
            var parts = name.Split('.');
            return parts.Length > 4 || part < 1 || part > parts.Length ? null : parts[parts.Length - part];
        }

        /// <summary>T-SQL LIKE without case: % any text, _ one character, [abc] [a-f] one of, [^a] none of, escape character.</summary>
        private static bool TsqlLike(string value, string pattern, string escape)
        {
            // Case is always ignored here, whatever the collation; in SQL Server, LIKE follows the
            // collation of its operands.
            var regex = new System.Text.StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (escape != null && escape.Length == 1 && c == escape[0] && i + 1 < pattern.Length) regex.Append(System.Text.RegularExpressions.Regex.Escape(pattern[++i].ToString()));
                else if (c == '%') regex.Append(".*");
                else if (c == '_') regex.Append('.');
                else if (c == '[' && pattern.IndexOf(']', i + 1) > i + 1)
                {
                    int end = pattern.IndexOf(']', i + 1);
                    string set = pattern.Substring(i + 1, end - i - 1);
                    regex.Append('[').Append(set.Replace("\\", "\\\\")).Append(']');
                    i = end;
                }
                else regex.Append(System.Text.RegularExpressions.Regex.Escape(c.ToString()));
            }

            return System.Text.RegularExpressions.Regex.IsMatch(value, regex.Append('$').ToString(),
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        }

        private void Function(string name, int args, Func<object[], object> body, bool deterministic = true)
        {
            int flags = raw.SQLITE_UTF8 | (deterministic ? raw.SQLITE_DETERMINISTIC : 0);
            raw.sqlite3_create_function(_db, name, args, flags, null, (ctx, user, values) =>
            {
                try
                {
                    var a = new object[values.Length];
                    for (int i = 0; i < values.Length; i++) a[i] = Value(values[i]);
                    Result(ctx, body(a));
                }
                catch (Exception e)
                {
                    raw.sqlite3_result_error(ctx, e.Message);
                }
            });
        }

        private static object Value(sqlite3_value v)
        {
            switch (raw.sqlite3_value_type(v))
            {
                case raw.SQLITE_INTEGER: return raw.sqlite3_value_int64(v);
                case raw.SQLITE_FLOAT: return raw.sqlite3_value_double(v);
                case raw.SQLITE_TEXT: return raw.sqlite3_value_text(v).utf8_to_string();
                case raw.SQLITE_BLOB: return raw.sqlite3_value_blob(v).ToArray();
                default: return null;
            }
        }

        private static void Result(sqlite3_context ctx, object value)
        {
            switch (value)
            {
                case null: raw.sqlite3_result_null(ctx); break;
                case long l: raw.sqlite3_result_int64(ctx, l); break;
                case int i: raw.sqlite3_result_int64(ctx, i); break;
                case double d: raw.sqlite3_result_double(ctx, d); break;
                case byte[] b: raw.sqlite3_result_blob(ctx, b); break;
                default: raw.sqlite3_result_text(ctx, TdsType.ToText(value)); break;
            }
        }

        /// <summary>datetime + days, + a time of day, or + a datetime (counted from 1900-01-01).</summary>
        private static DateTime DatePlus(DateTime t, object add)
        {
            if (add is long || add is double) return t.AddDays(TdsType.ToDouble(add));
            string s = TdsType.ToText(add);
            if (TimeSpan.TryParse(s, CultureInfo.InvariantCulture, out TimeSpan span)) return t + span;
            return t + (TdsType.ToDateTime(add) - new DateTime(1900, 1, 1));
        }

        /// <summary>column.WRITE(chunk, offset, length): replaces length bytes at offset (offset NULL: appends).</summary>
        private static object Write(object column, object chunk, object offset, object length)
        {
            byte[] old = column as byte[] ?? (column == null ? new byte[0] : System.Text.Encoding.UTF8.GetBytes(TdsType.ToText(column)));
            byte[] add = chunk as byte[] ?? (chunk == null ? new byte[0] : System.Text.Encoding.UTF8.GetBytes(TdsType.ToText(chunk)));
            int at = offset == null ? old.Length : (int)Math.Min(old.Length, TdsType.ToLong(offset));
            int cut = length == null ? old.Length - at : (int)Math.Min(old.Length - at, TdsType.ToLong(length));
            var result = new byte[old.Length - cut + add.Length];
            Array.Copy(old, 0, result, 0, at);
            Array.Copy(add, 0, result, at, add.Length);
            Array.Copy(old, at + cut, result, at + add.Length, old.Length - at - cut);
            return result;
        }

        private static string Left(string s, int n) => n >= s.Length ? s : s.Substring(0, Math.Max(0, n));
        private static string Right(string s, int n) => n >= s.Length ? s : s.Substring(s.Length - Math.Max(0, n));

        private static object CharIndex(object find, object text, long start)
        {
            if (find == null || text == null) return null;
            string s = TdsType.ToText(text);
            int from = (int)Math.Max(0, start - 1);
            if (from > s.Length) return 0L;
            return (long)(s.IndexOf(TdsType.ToText(find), from, StringComparison.OrdinalIgnoreCase) + 1);
        }

        /// <summary>CONVERT(varchar, value, style) for the date styles T-SQL code uses.</summary>
        private static string ConvertText(object value, long style)
        {
            if (style < 0 || value is long || value is double || value is byte[]) return TdsType.ToText(value);
            DateTime t;
            try { t = TdsType.ToDateTime(value); } catch (TsqlException) { return TdsType.ToText(value); }
            string format;
            switch (style)
            {
                case 104: format = "dd.MM.yyyy"; break;
                case 4: format = "dd.MM.yy"; break;
                case 103: format = "dd/MM/yyyy"; break;
                case 101: format = "MM/dd/yyyy"; break;
                case 112: format = "yyyyMMdd"; break;
                case 108: case 8: format = "HH:mm:ss"; break;
                case 23: format = "yyyy-MM-dd"; break;
                case 120: case 20: format = "yyyy-MM-dd HH:mm:ss"; break;
                case 121: case 21: format = "yyyy-MM-dd HH:mm:ss.fff"; break;
                case 126: case 127: format = "yyyy-MM-ddTHH:mm:ss.fff"; break;
                // An unlisted style falls back to this format, where SQL Server rejects a style
                // number it does not know when converting a datetime to text.
                default: format = "MMM d yyyy h:mmtt"; break;
            }
            return t.ToString(format, CultureInfo.InvariantCulture);
        }

        private static string Part(string part)
        {
            switch (part.ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "dy": case "y": case "dayofyear": return "dayofyear";
                case "dd": case "d": case "day": return "day";
                case "wk": case "ww": case "week": return "week";
                case "dw": case "w": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                case "ms": case "millisecond": return "millisecond";
                default: throw new TsqlException(155, "'" + part + "' is not a recognized datepart option.", 15);
            }
        }

        private static DateTime DateAdd(string part, double n, DateTime t)
        {
            int k = (int)n;
            switch (Part(part))
            {
                case "year": return t.AddYears(k);
                case "quarter": return t.AddMonths(3 * k);
                case "month": return t.AddMonths(k);
                case "week": return t.AddDays(7 * k);
                case "hour": return t.AddHours(k);
                case "minute": return t.AddMinutes(k);
                case "second": return t.AddSeconds(k);
                case "millisecond": return t.AddMilliseconds(k);
                default: return t.AddDays(k);
            }
        }

        private static long DateDiff(string part, DateTime a, DateTime b)
        {
            switch (Part(part))
            {
                case "year": return b.Year - a.Year;
                case "quarter": return (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3;
                case "month": return (b.Year - a.Year) * 12 + b.Month - a.Month;
                case "week": return ((b.Date - a.Date).Days + (int)a.DayOfWeek - (int)b.DayOfWeek) / 7;
                case "hour": return (long)Math.Floor((b - a).TotalHours + (a.TimeOfDay.TotalHours % 1) - (b.TimeOfDay.TotalHours % 1) + 1e-9);
                case "minute": return (long)(new DateTime(b.Ticks - b.Ticks % TimeSpan.TicksPerMinute) - new DateTime(a.Ticks - a.Ticks % TimeSpan.TicksPerMinute)).TotalMinutes;
                case "second": return (long)(new DateTime(b.Ticks - b.Ticks % TimeSpan.TicksPerSecond) - new DateTime(a.Ticks - a.Ticks % TimeSpan.TicksPerSecond)).TotalSeconds;
                case "millisecond": return (long)(b - a).TotalMilliseconds;
                default: return (b.Date - a.Date).Days;
            }
        }

        private static long DatePart(string part, DateTime t)
        {
            switch (Part(part))
            {
                case "year": return t.Year;
                case "quarter": return (t.Month - 1) / 3 + 1;
                case "month": return t.Month;
                case "dayofyear": return t.DayOfYear;
                // Week and weekday always treat Sunday as the first day (weekday Sunday = 1),
                // whatever SET DATEFIRST holds; SQL Server follows DATEFIRST for both.
                case "week": return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(t, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                case "weekday": return (int)t.DayOfWeek + 1;
                case "hour": return t.Hour;
                case "minute": return t.Minute;
                case "second": return t.Second;
                case "millisecond": return t.Millisecond;
                default: return t.Day;
            }
        }

        public void Dispose() => _db.Dispose();
    }
}
