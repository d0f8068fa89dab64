// Stand-in for SQL Server: rewrites one T-SQL statement (as tokens) into SQLite's dialect: [names], schema
// prefixes, TOP, OFFSET/FETCH, table hints, INSERT without INTO, CREATE TABLE types and IDENTITY, CAST/CONVERT,
// the date, string and system functions, and + between strings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServer
{
    internal sealed class SqlTranslator
    {
        private static readonly HashSet<string> TablePositions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "FROM", "JOIN", "INTO", "UPDATE", "TABLE", "MERGE", "USING", "DELETE", "INSERT", "REFERENCES", "VIEW" };
        private static readonly HashSet<string> Hints = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "NOLOCK", "UPDLOCK", "ROWLOCK", "HOLDLOCK", "READPAST", "TABLOCK", "TABLOCKX", "XLOCK", "READUNCOMMITTED", "READCOMMITTED", "PAGLOCK", "NOWAIT", "SERIALIZABLE", "REPEATABLEREAD", "INDEX" };
        private static readonly HashSet<string> TextFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "ltrim", "rtrim", "trim", "upper", "lower", "substr", "substring", "replace", "tsql_left", "tsql_right", "left", "right", "concat", "tsql_text", "space", "replicate", "char", "nchar", "newid" };

        private readonly HashSet<string> _schemas;
        private readonly IDictionary<string, object> _variables;
        private readonly Func<string, string, List<SqlToken>> _rowViewColumn;

        public SqlTranslator(HashSet<string> schemas, IDictionary<string, object> variables, Func<string, string, List<SqlToken>> rowViewColumn = null)
        {
            _schemas = schemas;
            _variables = variables;
            _rowViewColumn = rowViewColumn;
        }

        /// <summary>The schema names this translation met in table positions (CREATE TABLE and others).</summary>
        public readonly List<string> NewSchemas = new List<string>();

        private bool _inCreateTable;

        /// <summary>
        /// A text literal or a variable holding text compares as T-SQL's case-insensitive default collation does, also
        /// against computed columns (which SQLite would compare binary).
        /// </summary>
        private void AddWithCollation(List<SqlToken> o, SqlToken k)
        {
            o.Add(k);
            if (_inCreateTable) return;
            // NOCASE folds only ASCII letters, so 'é' and 'É' still differ. An explicit COLLATE on
            // the literal also outranks a column's own collation in SQLite, so even a
            // case-sensitive column compares case-insensitively here. SQL Server would compare
            // with the column's collation.
            o.Add(W("COLLATE"));
            o.Add(W("NOCASE"));
        }

        public string Translate(List<SqlToken> input)
        {
            var t = new List<SqlToken>(input);
            if (t.Count == 0) return "";
            LearnSchemas(t);
            if (t[0].Is("CREATE") && t.Count > 2 && t[1].Is("TABLE")) return TranslateCreateTable(t);
            // CLUSTERED is dropped, so the result is an ordinary SQLite index and the table's rows
            // are not stored in its order, as a SQL Server clustered index would store them.
            if (t[0].Is("CREATE") && (t.Skip(1).Take(3).Any(x => x.Is("INDEX")))) t.RemoveAll(x => x.Is("CLUSTERED") || x.Is("NONCLUSTERED"));
            // CREATE DATABASE becomes an empty statement, so nothing is created and an existing
            // name raises no error, unlike SQL Server.
            if (t[0].Is("CREATE") && t.Count > 1 && t[1].Is("DATABASE")) return "";
            if (t[0].Is("ALTER") && t.Count > 3 && t[1].Is("TABLE")) { string alterTable = TranslateAlterTable(t); if (alterTable != null) return alterTable; }
            // DELETE keeps SQLite's AUTOINCREMENT counter, so unlike SQL Server's TRUNCATE TABLE
            // the IDENTITY column does not restart at its seed.
            if (t[0].Is("TRUNCATE") && t.Count > 1 && t[1].Is("TABLE")) { t[0] = W("DELETE"); t[1] = W("FROM"); }
            if (t[0].Is("UPDATE")) t = UpdateFrom(t);
            if (t[0].Is("DELETE")) t = DeleteFrom(t);
            if (t[0].Is("SELECT")) t = SelectAliases(ValuesColumns(t));
            return Render(InlineRowViews(Rewrite(t)));
        }

        /// <summary>"(SELECT c FROM v)" over a view of one row without FROM: v's expression for c, evaluated for each row.</summary>
        private List<SqlToken> InlineRowViews(List<SqlToken> t)
        {
            for (int i = 0; _rowViewColumn != null && i + 5 < t.Count; i++)
            {
                if (t[i].Kind != SqlTokenKind.Open || !t[i + 1].Is("SELECT") || !t[i + 2].IsName || !t[i + 3].Is("FROM") || !t[i + 4].IsName || t[i + 5].Kind != SqlTokenKind.Close) continue;
                var expression = _rowViewColumn(t[i + 4].Text, t[i + 2].Text);
                if (expression == null) continue;
                t.RemoveRange(i + 1, 4);
                t.InsertRange(i + 1, expression);
            }

            return t;
        }

        private static SqlToken W(string text) => new SqlToken(SqlTokenKind.Word, text);

        private static readonly HashSet<string> Clauses = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "JOIN", "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "OUTER", "WHERE", "ON", "SET", "FROM", "GROUP", "ORDER", "OPTION", "WITH" };

        /// <summary>The index after the names a.b.c at i, and the last name.</summary>
        private static int ChainEnd(List<SqlToken> t, int i, out string last)
        {
            last = t[i].Text;
            while (i + 2 < t.Count && t[i + 1].Kind == SqlTokenKind.Dot && t[i + 2].IsName) { i += 2; last = t[i].Text; }
            return i + 1;
        }

        private static int FindTop(List<SqlToken> t, int from, Func<SqlToken, bool> match)
        {
            int depth = 0;
            for (int i = from; i < t.Count; i++)
            {
                if (t[i].Kind == SqlTokenKind.Open) depth++;
                else if (t[i].Kind == SqlTokenKind.Close) depth--;
                else if (depth == 0 && match(t[i])) return i;
            }
            return -1;
        }

        /// <summary>
        /// The T-SQL column alias "alias = expression" in the statement's select list, as "expression AS alias" (a
        /// "@v = expression" stays: that assigns the variable).
        /// </summary>
        private static List<SqlToken> SelectAliases(List<SqlToken> t)
        {
            int from = FindTop(t, 1, x => x.Is("FROM") || x.Is("WHERE") || x.Is("UNION") || x.Is("ORDER") || x.Is("GROUP") || x.Kind == SqlTokenKind.Semicolon);
            int end = from < 0 ? t.Count : from;
            var r = new List<SqlToken> { t[0] };
            for (int i = 1; i < end; )
            {
                int comma = FindTop(t, i, x => x.Kind == SqlTokenKind.Comma);
                int next = comma < 0 || comma > end ? end : comma;
                var item = t.GetRange(i, next - i);
                if (item.Count > 2 && item[0].IsName && !item[0].Is("DISTINCT") && !item[0].Is("TOP") && item[1].Kind == SqlTokenKind.Operator && item[1].Text == "=")
                {
                    r.AddRange(item.Skip(2));
                    r.Add(W("AS"));
                    r.Add(item[0]);
                }
                else
                {
                    r.AddRange(item);
                }

                if (next < end) r.Add(t[next]);
                i = next + 1;
            }

            r.AddRange(t.Skip(end));
            return r;
        }

        /// <summary>
        /// UPDATE t SET ... FROM t [alias] [INNER] JOIN x ON c ... WHERE w, where FROM names the target again (T-SQL), as
        /// SQLite's UPDATE t AS alias SET ... FROM x ... WHERE c AND w.
        /// </summary>
        private static List<SqlToken> UpdateFrom(List<SqlToken> t)
        {
            if (t.Count < 4 || !t[1].IsName) return t;
            int set = ChainEnd(t, 1, out string target);
            if (set >= t.Count || !t[set].Is("SET")) return t;
            int from = FindTop(t, set, k => k.Is("FROM"));
            if (from < 0 || from + 1 >= t.Count || !t[from + 1].IsName) return t;
            int where = FindTop(t, from, k => k.Is("WHERE"));
            int end = where < 0 ? t.Count : where;
            int j = ChainEnd(t, from + 1, out string first);
            var table = t.GetRange(from + 1, j - from - 1);
            if (j < end && t[j].Is("AS")) j++;
            SqlToken alias = j < end && t[j].IsName && !Clauses.Contains(t[j].Text) ? t[j++] : null;
            bool same = string.Equals(first, target, StringComparison.OrdinalIgnoreCase) || (alias != null && string.Equals(alias.Text, target, StringComparison.OrdinalIgnoreCase));
            if (!same) return t;
            var rest = new List<SqlToken>();
            var condition = new List<SqlToken>();
            if (j < end && t[j].Kind == SqlTokenKind.Comma) rest = t.GetRange(j + 1, end - j - 1);
            else if (j < end && (t[j].Is("JOIN") || (t[j].Is("INNER") && j + 1 < end && t[j + 1].Is("JOIN"))))
            {
                int k = t[j].Is("JOIN") ? j + 1 : j + 2;
                int on = FindTop(t, k, x => x.Is("ON"));
                if (on < 0 || on > end) return t;
                int next = FindTop(t, on + 1, x => x.Is("JOIN") || x.Is("INNER") || x.Is("LEFT") || x.Is("RIGHT") || x.Is("CROSS") || x.Is("FULL") || x.Is("WHERE"));
                if (next < 0 || next > end) next = end;
                rest = t.GetRange(k, on - k);
                condition = t.GetRange(on + 1, next - on - 1);
                rest.AddRange(t.GetRange(next, end - next));
            }
            else if (j < end) return t;
            var r = new List<SqlToken> { W("UPDATE") };
            r.AddRange(table);
            if (alias != null) { r.Add(W("AS")); r.Add(alias); }
            r.AddRange(t.GetRange(set, from - set));
            if (rest.Count > 0) { r.Add(W("FROM")); r.AddRange(rest); }
            var conditions = new List<List<SqlToken>>();
            if (condition.Count > 0) conditions.Add(condition);
            if (where >= 0) conditions.Add(t.GetRange(where + 1, t.Count - where - 1));
            for (int c = 0; c < conditions.Count; c++)
            {
                r.Add(W(c == 0 ? "WHERE" : "AND"));
                r.Add(new SqlToken(SqlTokenKind.Open, "("));
                r.AddRange(conditions[c]);
                r.Add(new SqlToken(SqlTokenKind.Close, ")"));
            }
            return r;
        }
        /// <summary>(VALUES ...) AS v(a, b) in a query as (SELECT column1 AS a, column2 AS b FROM (VALUES ...)) AS v.</summary>
        private static List<SqlToken> ValuesColumns(List<SqlToken> t)
        {
            for (int i = 0; i + 1 < t.Count; i++)
            {
                if (t[i].Kind != SqlTokenKind.Open || !t[i + 1].Is("VALUES")) continue;
                int close = -1;
                for (int k = i, depth = 0; k < t.Count && close < 0; k++)
                {
                    depth += t[k].Kind == SqlTokenKind.Open ? 1 : t[k].Kind == SqlTokenKind.Close ? -1 : 0;
                    if (depth == 0) close = k;
                }

                if (close < 0 || close + 3 >= t.Count || !t[close + 1].Is("AS") || t[close + 3].Kind != SqlTokenKind.Open) continue;
                int end = t.FindIndex(close + 3, x => x.Kind == SqlTokenKind.Close);
                var columns = t.GetRange(close + 4, end - close - 4).Where(x => x.IsName).ToList();
                var values = new List<SqlToken> { t[i], W("SELECT") };
                for (int c = 0; c < columns.Count; c++)
                {
                    if (c > 0) values.Add(new SqlToken(SqlTokenKind.Comma, ","));
                    values.AddRange(new[] { W("column" + (c + 1)), W("AS"), columns[c] });
                }

                values.Add(W("FROM"));
                values.AddRange(t.GetRange(i, close - i + 1));
                values.AddRange(new[] { new SqlToken(SqlTokenKind.Close, ")"), W("AS"), t[close + 2] });
                t = t.Take(i).Concat(values).Concat(t.Skip(end + 1)).ToList();
            }

            return t;
        }

        /// <summary>
        /// DELETE t FROM t [alias] [INNER] JOIN x ON c [WHERE w] (the target named again in FROM) as DELETE FROM t [AS
        /// alias] WHERE EXISTS (SELECT 1 FROM x WHERE (c) AND (w)); a joined (VALUES ...) AS v(a, b) becomes
        /// (SELECT column1 AS a, column2 AS b FROM (VALUES ...)) AS v.
        /// </summary>
        private static List<SqlToken> DeleteFrom(List<SqlToken> t)
        {
            if (t.Count < 4 || !t[1].IsName || t[1].Is("FROM") || t[1].Is("TOP")) return t;
            int from = ChainEnd(t, 1, out string target);
            if (from + 1 >= t.Count || !t[from].Is("FROM") || !t[from + 1].IsName) return t;
            int j = ChainEnd(t, from + 1, out string first);
            var table = t.GetRange(from + 1, j - from - 1);
            if (j < t.Count && t[j].Is("AS")) j++;
            SqlToken alias = j < t.Count && t[j].IsName && !Clauses.Contains(t[j].Text) ? t[j++] : null;
            if (!string.Equals(first, target, StringComparison.OrdinalIgnoreCase) && !(alias != null && string.Equals(alias.Text, target, StringComparison.OrdinalIgnoreCase))) return t;
            if (j < t.Count && t[j].Is("INNER")) j++;
            if (j >= t.Count || !t[j].Is("JOIN")) return t;
            int on = FindTop(t, j + 1, x => x.Is("ON"));
            if (on < 0) return t;
            int where = FindTop(t, on + 1, x => x.Is("WHERE"));
            var source = t.GetRange(j + 1, on - j - 1);
            int close = -1;
            for (int i = 0, depth = 0; i < source.Count && close < 0; i++)
            {
                depth += source[i].Kind == SqlTokenKind.Open ? 1 : source[i].Kind == SqlTokenKind.Close ? -1 : 0;
                if (depth == 0) close = i;
            }

            if (source.Count > 4 && source[0].Kind == SqlTokenKind.Open && source[1].Is("VALUES") && close > 0 && close + 3 < source.Count
                && source[close + 1].Is("AS") && source[close + 3].Kind == SqlTokenKind.Open)
            {
                var columns = source.Skip(close + 4).Where(x => x.IsName).ToList();
                var values = new List<SqlToken> { source[0], W("SELECT") };
                for (int c = 0; c < columns.Count; c++)
                {
                    if (c > 0) values.Add(new SqlToken(SqlTokenKind.Comma, ","));
                    values.AddRange(new[] { W("column" + (c + 1)), W("AS"), columns[c] });
                }

                values.Add(W("FROM"));
                values.AddRange(source.GetRange(0, close + 1));
                values.AddRange(new[] { new SqlToken(SqlTokenKind.Close, ")"), W("AS"), source[close + 2] });
                source = values;
            }

            var r = new List<SqlToken> { W("DELETE"), W("FROM") };
            r.AddRange(table);
            if (alias != null) { r.Add(W("AS")); r.Add(alias); }
            r.AddRange(new[] { W("WHERE"), W("EXISTS"), new SqlToken(SqlTokenKind.Open, "("), W("SELECT"), new SqlToken(SqlTokenKind.Number, "1"), W("FROM") });
            r.AddRange(source);
            r.AddRange(new[] { W("WHERE"), new SqlToken(SqlTokenKind.Open, "(") });
            r.AddRange(t.GetRange(on + 1, (where < 0 ? t.Count : where) - on - 1));
            r.Add(new SqlToken(SqlTokenKind.Close, ")"));
            if (where >= 0)
            {
                r.AddRange(new[] { W("AND"), new SqlToken(SqlTokenKind.Open, "(") });
                r.AddRange(t.GetRange(where + 1, t.Count - where - 1));
                r.Add(new SqlToken(SqlTokenKind.Close, ")"));
            }

            r.Add(new SqlToken(SqlTokenKind.Close, ")"));
            return r;
        }

        private static SqlToken S(string text) => new SqlToken(SqlTokenKind.String, text);

        private void LearnSchemas(List<SqlToken> t)
        {
            for (int i = 1; i + 2 < t.Count; i++)
            {
                if (!(t[i - 1].Kind == SqlTokenKind.Word && TablePositions.Contains(t[i - 1].Text))) continue;
                int parts = ChainLength(t, i);
                if (parts < 2) continue;
                string schema = t[i + 2 * (parts - 2)].Text;
                if (parts == 2 || parts == 3)
                {
                    if (string.Equals(schema, "sys", StringComparison.OrdinalIgnoreCase) || string.Equals(schema, "INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)) continue;
                    if (_schemas.Add(schema)) NewSchemas.Add(schema);
                }
            }
        }

        /// <summary>How many names a.b.c start at i (0 when none).</summary>
        private static int ChainLength(List<SqlToken> t, int i)
        {
            if (i >= t.Count || !t[i].IsName) return 0;
            int parts = 1;
            while (i + 2 < t.Count && t[i + 1].Kind == SqlTokenKind.Dot && (t[i + 2].IsName || (t[i + 2].Kind == SqlTokenKind.Dot)))
            {
                if (t[i + 2].Kind == SqlTokenKind.Dot) { i += 1; continue; }
                i += 2; parts++;
            }
            return parts;
        }

        private static int MatchClose(List<SqlToken> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Kind == SqlTokenKind.Open) depth++;
                else if (t[i].Kind == SqlTokenKind.Close && --depth == 0) return i;
            }
            throw new TsqlException(102, "Incorrect syntax: missing ')'.", 15);
        }

        private List<SqlToken> Rewrite(List<SqlToken> t)
        {
            var o = new List<SqlToken>();
            var limits = new List<KeyValuePair<int, List<SqlToken>>>();
            int depth = 0;
            bool inUpdateSet = false;
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i];
                var prev = o.Count > 0 ? o[o.Count - 1] : null;
                var next = i + 1 < t.Count ? t[i + 1] : null;
                if (k.Kind == SqlTokenKind.Open && prev != null && prev.IsName && IsHintList(t, i)) { i = MatchClose(t, i); continue; }
                if (k.Kind == SqlTokenKind.Open) { depth++; o.Add(k); continue; }
                if (k.Kind == SqlTokenKind.Close)
                {
                    CloseLimits(o, limits, depth);
                    depth--;
                    o.Add(k);
                    continue;
                }
                if (k.Kind == SqlTokenKind.Semicolon) { CloseLimits(o, limits, 0); o.Add(k); continue; }
                if (k.Kind == SqlTokenKind.Variable && k.Text.StartsWith("@@"))
                {
                    switch (k.Text.ToUpperInvariant())
                    {
                        // last_insert_rowid() reports the connection's last insert into any table,
                        // and 0 before any insert. SQL Server's @@IDENTITY counts only inserts
                        // into tables with an IDENTITY column and is NULL otherwise.
                        case "@@IDENTITY": o.Add(W("last_insert_rowid")); o.Add(new SqlToken(SqlTokenKind.Open, "(")); o.Add(new SqlToken(SqlTokenKind.Close, ")")); break;
                        case "@@ROWCOUNT": o.Add(new SqlToken(SqlTokenKind.Variable, "@__rowcount")); break;
                        case "@@SPID": o.Add(new SqlToken(SqlTokenKind.Variable, "@__spid")); break;
                        case "@@TRANCOUNT": o.Add(new SqlToken(SqlTokenKind.Variable, "@__trancount")); break;
                        // Always 0, whereas SQL Server gives the error number of the statement
                        // just run.
                        case "@@ERROR": o.Add(new SqlToken(SqlTokenKind.Number, "0")); break;
                        case "@@VERSION": o.Add(S("Microsoft SQL Server 2012 (stand-in on SQLite)")); break;
                        // Only the machine name, whereas SQL Server adds \instance for a named
                        // instance.
                        case "@@SERVERNAME": o.Add(S(Environment.MachineName)); break;
                        // Other system functions that SQL Server knows, such as @@FETCH_STATUS or
                        // @@DATEFIRST, fail here as undeclared variables.
                        default: throw new TsqlException(137, "Must declare the scalar variable \"" + k.Text + "\".", 15);
                    }
                    continue;
                }
                // Decided only from the neighbouring tokens. Two text columns joined with + stay
                // +, which SQLite adds as numbers, where SQL Server would concatenate them.
                if (k.Kind == SqlTokenKind.Operator && k.Text == "+" && (IsText(prev, o, true) || IsText(next, t, false, i + 1)))
                {
                    o.Add(new SqlToken(SqlTokenKind.Operator, "||"));
                    continue;
                }
                if (k.IsName && next != null && next.Kind == SqlTokenKind.Dot)
                {
                    var names = new List<SqlToken>();
                    int j = i;
                    while (true)
                    {
                        names.Add(t[j]);
                        if (j + 2 < t.Count && t[j + 1].Kind == SqlTokenKind.Dot && t[j + 2].Kind == SqlTokenKind.Dot) { j += 1; }
                        if (j + 2 < t.Count && t[j + 1].Kind == SqlTokenKind.Dot && t[j + 2].IsName) { j += 2; continue; }
                        break;
                    }
                    if (inUpdateSet && depth == 0 && names.Count >= 2 && names[names.Count - 1].Text.Equals("WRITE", StringComparison.OrdinalIgnoreCase) && j + 1 < t.Count && t[j + 1].Kind == SqlTokenKind.Open)
                    {
                        // col.WRITE(expr, offset, length): col = tsql_write(col, expr, offset, length)
                        var column = new SqlToken(SqlTokenKind.Identifier, names[names.Count - 2].Text);
                        o.Add(column); o.Add(new SqlToken(SqlTokenKind.Operator, "="));
                        o.Add(W("tsql_write")); o.Add(new SqlToken(SqlTokenKind.Open, "(")); o.Add(column); o.Add(new SqlToken(SqlTokenKind.Comma, ","));
                        depth++;
                        i = j + 1;
                        continue;
                    }
                    i = j;
                    bool tablePosition = prev != null && prev.Kind == SqlTokenKind.Word && TablePositions.Contains(prev.Text);
                    if (names.Count == 2 && (names[0].Text.Equals("sys", StringComparison.OrdinalIgnoreCase) || names[0].Text.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)))
                    {
                        o.Add(new SqlToken(SqlTokenKind.Identifier, names[0].Text.ToLowerInvariant() == "sys" ? "sys." + names[1].Text.ToLowerInvariant() : "INFORMATION_SCHEMA." + names[1].Text.ToUpperInvariant()));
                        continue;
                    }
                    while (names.Count > 1 && (tablePosition || _schemas.Contains(names[0].Text) || names.Count > 3)) names.RemoveAt(0);
                    if (inUpdateSet && depth == 0 && i + 1 < t.Count && t[i + 1].Kind == SqlTokenKind.Operator && t[i + 1].Text == "=") names.RemoveRange(0, names.Count - 1);
                    for (int n = 0; n < names.Count; n++)
                    {
                        if (n > 0) o.Add(new SqlToken(SqlTokenKind.Dot, "."));
                        o.Add(names[n].Kind == SqlTokenKind.Word && !names[n].Text.StartsWith("#") ? new SqlToken(SqlTokenKind.Identifier, names[n].Text) : names[n]);
                    }
                    if (i + 2 < t.Count && t[i + 1].Kind == SqlTokenKind.Dot && t[i + 2].Kind == SqlTokenKind.Operator && t[i + 2].Text == "*")
                    {
                        o.Add(t[i + 1]); o.Add(t[i + 2]); i += 2;
                    }
                    continue;
                }
                if (k.Kind == SqlTokenKind.String || (k.Kind == SqlTokenKind.Variable && _variables.TryGetValue(k.Text, out object held) && held is string))
                {
                    AddWithCollation(o, k);
                    continue;
                }
                if (k.Kind != SqlTokenKind.Word) { o.Add(k); continue; }

                string u = k.Upper;
                bool call = next != null && next.Kind == SqlTokenKind.Open;
                if (u == "SET" && depth == 0) inUpdateSet = true;
                if ((u == "WHERE" || u == "FROM" || u == "OUTPUT" || u == "WHEN") && depth == 0) inUpdateSet = false;
                if (u == "TOP" && prev != null && (prev.Is("SELECT") || prev.Is("DISTINCT") || prev.Is("ALL") || prev.Is("UPDATE") || prev.Is("DELETE") || prev.Is("MERGE")))
                {
                    var limit = new List<SqlToken>();
                    if (call) { int close = MatchClose(t, i + 1); limit.AddRange(t.GetRange(i + 1, close - i)); i = close; }
                    else { limit.Add(t[i + 1]); i++; }
                    if (i + 1 < t.Count && t[i + 1].Is("PERCENT")) i++;
                    if (i + 2 < t.Count && t[i + 1].Is("WITH") && t[i + 2].Is("TIES")) i += 2;
                    // TOP n PERCENT becomes LIMIT n rows and WITH TIES is dropped. TOP in UPDATE,
                    // DELETE or MERGE is removed entirely, so every matching row changes, where
                    // SQL Server would stop after n.
                    if (prev.Is("SELECT") || prev.Is("DISTINCT") || prev.Is("ALL")) limits.Add(new KeyValuePair<int, List<SqlToken>>(depth, Rewrite(limit)));
                    continue;
                }
                // Table hints are removed, so NOLOCK, UPDLOCK, HOLDLOCK and the like change
                // neither locking nor isolation as they would in SQL Server.
                if (u == "WITH" && call && IsHintList(t, i + 1)) { i = MatchClose(t, i + 1); continue; }
                if (u == "INSERT" && next != null && !next.Is("INTO")) { o.Add(k); o.Add(W("INTO")); continue; }
                if (u == "DELETE" && next != null && !next.Is("FROM") && !next.Is("TOP")) { o.Add(k); o.Add(W("FROM")); continue; }
                if (u == "OFFSET" && depth >= 0 && next != null && i + 2 < t.Count && (t[i + 2].Is("ROWS") || t[i + 2].Is("ROW")))
                {
                    var offset = Rewrite(new List<SqlToken> { next });
                    i += 2;
                    var fetch = new List<SqlToken> { new SqlToken(SqlTokenKind.Number, "-1") };
                    if (i + 3 < t.Count && t[i + 1].Is("FETCH"))
                    {
                        fetch = Rewrite(new List<SqlToken> { t[i + 3] });
                        i += 5;
                        if (i + 1 < t.Count && t[i + 1].Is("ONLY")) i++;
                        else if (i < t.Count && t[i].Is("ONLY")) { } 
                    }
                    o.Add(W("LIMIT")); o.AddRange(fetch); o.Add(W("OFFSET")); o.AddRange(offset);
                    continue;
                }
                if (u == "COLLATE" && next != null)
                {
                    o.Add(k);
                    bool sqlite = next.Is("NOCASE") || next.Is("BINARY") || next.Is("RTRIM");
                    // Any SQL Server collation containing _CI maps to NOCASE and all others to
                    // BINARY, so accent sensitivity and language-specific ordering are lost.
                    o.Add(W(sqlite ? next.Text : next.Text.IndexOf("_CI", StringComparison.OrdinalIgnoreCase) >= 0 ? "NOCASE" : "BINARY"));
                    i++;
                    continue;
                }
                if (u == "CURRENT_TIMESTAMP" && !call) { Call(o, "tsql_getdate"); o.Add(new SqlToken(SqlTokenKind.Close, ")")); continue; }
                if (call)
                {
                    switch (u)
                    {
                        case "GETDATE": case "SYSDATETIME": case "CURRENT_TIMESTAMP": o.Add(W("tsql_getdate")); continue;
                        case "GETUTCDATE": case "SYSUTCDATETIME": o.Add(W("tsql_getutcdate")); continue;
                        // SQLite's ifnull keeps the replacement's own type and length, while SQL
                        // Server's ISNULL converts it to the first argument's type. So ISNULL(@c,
                        // 'abcd') with a NULL varchar(2) @c gives 'ab' there.
                        case "ISNULL": o.Add(W("ifnull")); continue;
                        case "SUBSTRING": o.Add(W("substr")); continue;
                        case "LEFT": o.Add(W("tsql_left")); continue;
                        case "RIGHT": o.Add(W("tsql_right")); continue;
                        // The argument is discarded, so IDENT_CURRENT('t') gives this connection's
                        // last inserted rowid in any table, where SQL Server gives t's last
                        // identity value from any session.
                        case "SCOPE_IDENTITY": case "IDENT_CURRENT":
                            o.Add(W("last_insert_rowid")); o.Add(t[i + 1]);
                            i = MatchClose(t, i + 1);
                            o.Add(t[i]);
                            continue;
                        case "DATEADD": case "DATEDIFF": case "DATEPART":
                            Call(o, "tsql_" + u.ToLowerInvariant());
                            o.Add(S(t[i + 2].Text));
                            i += 2;
                            continue;
                        case "YEAR": case "MONTH": case "DAY":
                            Call(o, "tsql_datepart");
                            o.Add(S(u.ToLowerInvariant())); o.Add(new SqlToken(SqlTokenKind.Comma, ","));
                            i += 1;
                            continue;
                        case "OBJECT_ID":
                            {
                                int close = MatchClose(t, i + 1);
                                string name = t[i + 2].Kind == SqlTokenKind.String ? t[i + 2].Text : TdsType.ToText(t[i + 2].Kind == SqlTokenKind.Variable && _variables.TryGetValue(t[i + 2].Text, out object v) ? v : "");
                                string last = name.Split('.').Last().Trim('[', ']', '"');
                                bool temp = last.StartsWith("#");
                                // Only tables and views are found, and the result is a SQLite
                                // rowid. SQL Server also finds procedures, functions and
                                // constraints, honours the schema and the type argument, and
                                // returns its own object id.
                                o.AddRange(SqlLexer.Tokenize("(SELECT rowid FROM " + (temp ? "sqlite_temp_master" : "sqlite_master") + " WHERE type IN ('table','view') AND name = '" + last.Replace("'", "''") + "' COLLATE NOCASE)"));
                                i = close;
                                continue;
                            }
                        case "CAST":
                            {
                                int close = MatchClose(t, i + 1);
                                int d = 0, asAt = -1;
                                for (int j = i + 1; j < close; j++)
                                {
                                    if (t[j].Kind == SqlTokenKind.Open) d++;
                                    else if (t[j].Kind == SqlTokenKind.Close) d--;
                                    else if (d == 1 && t[j].Is("AS")) asAt = j;
                                }
                                var expr = t.GetRange(i + 2, asAt - i - 2);
                                var type = t.GetRange(asAt + 1, close - asAt - 1);
                                if (type.Count == 1 && (type[0].Text == "INTEGER" || type[0].Text == "REAL" || type[0].Text == "BLOB")) { o.Add(k); continue; }
                                var replaced = Converted(type, expr, null);
                                t.RemoveRange(i, close - i + 1);
                                t.InsertRange(i, replaced);
                                i--;
                                continue;
                            }
                        case "CONVERT":
                            {
                                int close = MatchClose(t, i + 1);
                                var args = SplitArgs(t, i + 1, close);
                                var replaced = Converted(args[0], args[1], args.Count > 2 ? args[2] : null);
                                t.RemoveRange(i, close - i + 1);
                                t.InsertRange(i, replaced);
                                i--;
                                continue;
                            }
                    }
                }
                if (k.Text.StartsWith("#")) { o.Add(k); continue; }
                o.Add(k);
            }
            CloseLimits(o, limits, 0);
            DateArithmetic(o);
            Bitwise(o);
            return o;
        }

        /// <summary>
        /// T-SQL's ^ (exclusive or), which SQLite lacks, as (a | b) - (a &amp; b); a binary constant next to a bitwise
        /// operator counts as the integer it spells, as in T-SQL.
        /// </summary>
        private static void Bitwise(List<SqlToken> o)
        {
            for (int i = 0; i < o.Count; i++)
            {
                if (o[i].Kind != SqlTokenKind.Binary) continue;
                bool left = i > 0 && o[i - 1].Kind == SqlTokenKind.Operator && (o[i - 1].Text == "^" || o[i - 1].Text == "&" || o[i - 1].Text == "|");
                bool right = i + 1 < o.Count && o[i + 1].Kind == SqlTokenKind.Operator && (o[i + 1].Text == "^" || o[i + 1].Text == "&" || o[i + 1].Text == "|");
                if ((left || right) && o[i].Text.Length <= 16) o[i] = new SqlToken(SqlTokenKind.Number, Convert.ToInt64(o[i].Text, 16).ToString());
            }
            for (int i = 1; i + 1 < o.Count; i++)
            {
                if (o[i].Kind != SqlTokenKind.Operator || o[i].Text != "^") continue;
                int start = i - 1;
                if (o[start].Kind == SqlTokenKind.Close)
                {
                    int depth = 0;
                    for (int j = start; j >= 0; j--)
                    {
                        if (o[j].Kind == SqlTokenKind.Close) depth++;
                        else if (o[j].Kind == SqlTokenKind.Open && --depth == 0) { start = j; break; }
                    }
                    if (start > 0 && o[start - 1].Kind == SqlTokenKind.Word) start--;
                }
                else if (start >= 2 && o[start - 1].Kind == SqlTokenKind.Dot) start -= 2;
                int end = i + 1;
                if (o[end].Kind == SqlTokenKind.Operator && o[end].Text == "-") end++;
                if (o[end].Kind == SqlTokenKind.Word && end + 1 < o.Count && o[end + 1].Kind == SqlTokenKind.Open) end = MatchClose(o, end + 1);
                else if (o[end].Kind == SqlTokenKind.Open) end = MatchClose(o, end);
                else if (end + 2 < o.Count && o[end + 1].Kind == SqlTokenKind.Dot) end += 2;
                var a = o.GetRange(start, i - start);
                var b = o.GetRange(i + 1, end - i);
                var x = new List<SqlToken>();
                void Add(string text) => x.AddRange(SqlLexer.Tokenize(text));
                // Each operand is only the single term next to ^. SQL Server gives ^ the same
                // precedence as + and -, so a + b ^ c is (a + b) ^ c there but a + (b ^ c) here.
                Add("( ( ("); x.AddRange(a); Add(") | ("); x.AddRange(b); Add(") ) - ( ("); x.AddRange(a); Add(") & ("); x.AddRange(b); Add(") ) )");
                o.RemoveRange(start, end - start + 1);
                o.InsertRange(start, x);
                i = start + x.Count - 1;
            }
        }

        private static readonly HashSet<string> DateFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "tsql_datetime", "tsql_date", "tsql_getdate", "tsql_getutcdate", "tsql_dateadd", "tsql_dateplus" };

        /// <summary>datetime + time, datetime + n and datetime - n (days), as T-SQL adds them, where the datetime is a call.</summary>
        private static void DateArithmetic(List<SqlToken> o)
        {
            for (int i = 1; i + 1 < o.Count; i++)
            {
                if (o[i].Kind != SqlTokenKind.Operator || (o[i].Text != "+" && o[i].Text != "-") || o[i - 1].Kind != SqlTokenKind.Close) continue;
                int depth = 0, open = -1;
                for (int j = i - 1; j >= 0; j--)
                {
                    if (o[j].Kind == SqlTokenKind.Close) depth++;
                    else if (o[j].Kind == SqlTokenKind.Open && --depth == 0) { open = j; break; }
                }
                if (open < 1 || !DateFunctions.Contains(o[open - 1].Text)) continue;
                int end;
                var right = o[i + 1];
                if (right.Kind == SqlTokenKind.Number) end = i + 1;
                else if (o[i].Text == "+" && (DateFunctions.Contains(right.Text) || right.Text == "tsql_time") && i + 2 < o.Count && o[i + 2].Kind == SqlTokenKind.Open) end = MatchClose(o, i + 2);
                else continue;
                var call = new List<SqlToken> { W("tsql_dateplus"), new SqlToken(SqlTokenKind.Open, "(") };
                call.AddRange(o.GetRange(open - 1, i - open + 1));
                call.Add(new SqlToken(SqlTokenKind.Comma, ","));
                if (o[i].Text == "-") call.Add(new SqlToken(SqlTokenKind.Operator, "-"));
                call.AddRange(o.GetRange(i + 1, end - i));
                call.Add(new SqlToken(SqlTokenKind.Close, ")"));
                o.RemoveRange(open - 1, end - open + 2);
                o.InsertRange(open - 1, call);
                i = open - 1;
            }
        }

        private static void Call(List<SqlToken> o, string name) { o.Add(W(name)); o.Add(new SqlToken(SqlTokenKind.Open, "(")); }

        private static void CloseLimits(List<SqlToken> o, List<KeyValuePair<int, List<SqlToken>>> limits, int depth)
        {
            for (int n = limits.Count - 1; n >= 0; n--)
            {
                if (limits[n].Key < depth) break;
                o.Add(W("LIMIT"));
                o.AddRange(limits[n].Value);
                limits.RemoveAt(n);
            }
        }

        private static bool IsHintList(List<SqlToken> t, int open)
        {
            int close = MatchClose(t, open);
            for (int j = open + 1; j < close; j++)
                if (!(t[j].Kind == SqlTokenKind.Comma || (t[j].Kind == SqlTokenKind.Word && Hints.Contains(t[j].Text)))) return false;
            return close > open + 1;
        }

        /// <summary>Whether a token next to + is text: a string literal, a variable holding text, or a text function's call.</summary>
        private bool IsText(SqlToken k, List<SqlToken> list, bool before, int index = 0)
        {
            if (k == null) return false;
            if (k.Kind == SqlTokenKind.String) return true;
            if (k.Kind == SqlTokenKind.Variable) return _variables.TryGetValue(k.Text, out object v) && v is string;
            if (before && k.Kind == SqlTokenKind.Close)
            {
                int depth = 0;
                for (int j = list.Count - 1; j >= 0; j--)
                {
                    if (list[j].Kind == SqlTokenKind.Close) depth++;
                    else if (list[j].Kind == SqlTokenKind.Open && --depth == 0)
                        return j > 0 && list[j - 1].Kind == SqlTokenKind.Word && TextFunctions.Contains(list[j - 1].Text)
                            || (j > 0 && list[j - 1].Is("CAST") && list.Count > 2 && list[list.Count - 2].Is("TEXT"))
                            || (j > 0 && IsNullFunction(list[j - 1]) && list.Count > 2 && list[list.Count - 2].Kind == SqlTokenKind.String);
                }
                return false;
            }
            if (!before && k.Kind == SqlTokenKind.Word && index + 1 < list.Count && list[index + 1].Kind == SqlTokenKind.Open)
                return TextFunctions.Contains(k.Text) || k.Is("CONVERT") && index + 2 < list.Count && IsTextType(list[index + 2].Text)
                    || k.Is("CAST") && IsCastToText(list, index + 1)
                    || IsNullFunction(k) && MatchClose(list, index + 1) > index + 2 && list[MatchClose(list, index + 1) - 1].Kind == SqlTokenKind.String;
            return false;
        }

        /// <summary>ISNULL/COALESCE with a text default (ISNULL(x, '')) gives text, so + next to it joins text.</summary>
        private static bool IsNullFunction(SqlToken k) => k.Is("ISNULL") || k.Is("IFNULL") || k.Is("COALESCE");

        private static bool IsCastToText(List<SqlToken> t, int open)
        {
            int close = MatchClose(t, open);
            return close > 0 && IsTextType(t[close - 1].Kind == SqlTokenKind.Close ? t[close - 4 < 0 ? 0 : close - 4].Text : t[close - 1].Text);
        }

        private static bool IsTextType(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "sysname": return true;
                default: return false;
            }
        }

        internal static List<List<SqlToken>> SplitArgs(List<SqlToken> t, int open, int close)
        {
            var args = new List<List<SqlToken>> { new List<SqlToken>() };
            int depth = 0;
            for (int j = open + 1; j < close; j++)
            {
                if (t[j].Kind == SqlTokenKind.Open) depth++;
                if (t[j].Kind == SqlTokenKind.Close) depth--;
                if (depth == 0 && t[j].Kind == SqlTokenKind.Comma) { args.Add(new List<SqlToken>()); continue; }
                args[args.Count - 1].Add(t[j]);
            }
            return args;
        }

        /// <summary>CAST/CONVERT of an expression to a T-SQL type, as a SQLite expression (still to be rewritten).</summary>
        private static List<SqlToken> Converted(List<SqlToken> type, List<SqlToken> expr, List<SqlToken> style)
        {
            string name = type[0].Text.ToLowerInvariant();
            var r = new List<SqlToken>();
            void Fn(string fn, params List<SqlToken>[] args)
            {
                r.Add(W(fn)); r.Add(new SqlToken(SqlTokenKind.Open, "("));
                for (int a = 0; a < args.Length; a++) { if (a > 0) r.Add(new SqlToken(SqlTokenKind.Comma, ",")); r.AddRange(args[a]); }
                r.Add(new SqlToken(SqlTokenKind.Close, ")"));
            }
            void Cast(string to)
            {
                r.Add(W("CAST")); r.Add(new SqlToken(SqlTokenKind.Open, "(")); r.AddRange(expr); r.Add(W("AS")); r.Add(W(to)); r.Add(new SqlToken(SqlTokenKind.Close, ")"));
            }
            switch (name)
            {
                case "datetime": case "datetime2": case "smalldatetime": case "datetimeoffset": Fn("tsql_datetime", expr); break;
                case "date": Fn("tsql_date", expr); break;
                case "time": Fn("tsql_time", expr); break;
                case "uniqueidentifier": Fn("tsql_guid", expr); break;
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "sysname": case "xml":
                    // The declared length is not passed on, so CAST('abcdef' AS varchar(3)) is not
                    // cut to 'abc' as it is in SQL Server.
                    Fn("tsql_text", expr, style ?? new List<SqlToken> { new SqlToken(SqlTokenKind.Number, "-1") });
                    break;
                // No range or value check is made. CAST(5 AS bit) stays 5, CAST(300 AS tinyint)
                // stays 300, and text that is no number becomes 0, where SQL Server gives 1, an
                // overflow error and a conversion error.
                case "int": case "bigint": case "smallint": case "tinyint": case "bit": Cast("INTEGER"); break;
                case "binary": case "varbinary": case "image": Cast("BLOB"); break;
                // Every other type, decimal, numeric and money included, becomes a floating-point
                // REAL. So CAST(x AS decimal(10,2)) neither rounds to two places nor keeps exact
                // decimals, as SQL Server does.
                default: Cast("REAL"); break;
            }
            return r;
        }

        private static string Render(List<SqlToken> tokens)
        {
            var sb = new StringBuilder();
            foreach (var k in tokens)
            {
                if (sb.Length > 0) sb.Append(' ');
                sb.Append(k.Render());
            }
            return sb.ToString();
        }

        /// <summary>CREATE TABLE with T-SQL types kept as declared types; IDENTITY as SQLite's autoincrement key.</summary>
        private string TranslateCreateTable(List<SqlToken> t)
        {
            int i = 2;
            int parts = ChainLength(t, i);
            var name = t[i + 2 * (parts - 1)];
            bool temp = name.Text.StartsWith("#");
            int open = i + 2 * (parts - 1) + 1;
            int close = MatchClose(t, open);
            var items = SplitArgs(t, open, close);
            var defs = new List<List<SqlToken>>();
            string identity = null;
            var primaryKeys = new List<List<SqlToken>>();
            foreach (var item in items)
            {
                if (item.Count == 0) continue;
                var c = StripStorage(item);
                if (c[0].Is("CONSTRAINT") || c[0].Is("PRIMARY") || c[0].Is("UNIQUE") || c[0].Is("FOREIGN") || c[0].Is("CHECK") || c[0].Is("INDEX"))
                {
                    // Inline index definitions are dropped, so no index is created where SQL
                    // Server would build one.
                    if (c[0].Is("INDEX")) continue;
                    if (c.Any(x => x.Is("PRIMARY"))) primaryKeys.Add(c);
                    else defs.Add(c);
                    continue;
                }
                var def = new List<SqlToken> { c[0].Kind == SqlTokenKind.Word ? new SqlToken(SqlTokenKind.Identifier, c[0].Text) : c[0] };
                int j = 1;
                string typeName = c.Count > 1 && c[1].IsName ? c[1].Text : "";
                if (typeName.Length > 0 && c[1].Kind == SqlTokenKind.Identifier && c.Count > 3 && c[2].Kind == SqlTokenKind.Dot) { typeName = c[3].Text; j = 3; }
                var type = new StringBuilder(typeName);
                if (typeName.Length > 0) j++;
                if (j < c.Count && c[j].Kind == SqlTokenKind.Open && typeName.Length > 0)
                {
                    int tc = MatchClose(c, j);
                    type.Append('(');
                    for (int m = j + 1; m < tc; m++) type.Append(c[m].Is("max") ? "-1" : c[m].Text);
                    type.Append(')');
                    j = tc + 1;
                }
                var rest = c.Skip(j).ToList();
                int id = rest.FindIndex(x => x.Is("IDENTITY"));
                if (id >= 0)
                {
                    int end = id + 1 < rest.Count && rest[id + 1].Kind == SqlTokenKind.Open ? MatchClose(rest, id + 1) : id;
                    rest.RemoveRange(id, end - id + 1);
                    int pk = rest.FindIndex(x => x.Is("PRIMARY"));
                    if (pk >= 0) rest.RemoveRange(pk, pk + 1 < rest.Count && rest[pk + 1].Is("KEY") ? 2 : 1);
                    identity = c[0].Text;
                    // The seed, the increment and the declared type of the IDENTITY column are
                    // dropped. The column counts from 1 in steps of 1 as INTEGER, where SQL Server
                    // would start at the seed and step by the increment.
                    def.Add(W("INTEGER")); def.Add(W("PRIMARY")); def.Add(W("KEY")); def.Add(W("AUTOINCREMENT"));
                }
                else if (type.Length > 0) def.Add(W(type.ToString()));
                def.AddRange(rest);
                if (IsTextType(typeName) || typeName.Equals("uniqueidentifier", StringComparison.OrdinalIgnoreCase))
                    if (!rest.Any(x => x.Is("COLLATE"))) { def.Add(W("COLLATE")); def.Add(W("NOCASE")); }
                defs.Add(def);
            }
            foreach (var pk in primaryKeys)
            {
                int columnsOpen = pk.FindIndex(x => x.Kind == SqlTokenKind.Open);
                var cols = columnsOpen < 0 ? new List<SqlToken>() : pk.GetRange(columnsOpen + 1, MatchClose(pk, columnsOpen) - columnsOpen - 1);
                var names = cols.Where(x => x.IsName && !x.Is("ASC") && !x.Is("DESC")).Select(x => x.Text).ToList();
                if (identity != null && names.Count == 1 && names[0].Equals(identity, StringComparison.OrdinalIgnoreCase)) continue;
                // SQLite allows one PRIMARY KEY, and the IDENTITY column takes it, so another
                // primary key becomes a UNIQUE constraint and the table's key differs from SQL
                // Server's.
                if (identity != null) { int at = pk.FindIndex(x => x.Is("PRIMARY")); pk.RemoveAt(at + 1); pk[at] = W("UNIQUE"); }
                defs.Add(pk);
            }
            var body = new List<SqlToken>();
            foreach (var d in defs)
            {
                if (body.Count > 0) body.Add(new SqlToken(SqlTokenKind.Comma, ","));
                body.AddRange(d);
            }
            var table = name.Kind == SqlTokenKind.Word && !temp ? new SqlToken(SqlTokenKind.Identifier, name.Text) : name;
            _inCreateTable = true;
            // TEMP tables belong to one SQLite connection, so a ##global table is as private as a
            // #local one, while SQL Server shares ## tables with all sessions.
            return (temp ? "CREATE TEMP TABLE " : "CREATE TABLE ") + table.Render() + " ( " + Render(Rewrite(body)) + " )";
        }

        /// <summary>Drops the parts of a column or constraint definition that only say where SQL Server stores it.</summary>
        private static List<SqlToken> StripStorage(List<SqlToken> item)
        {
            var c = new List<SqlToken>();
            for (int j = 0; j < item.Count; j++)
            {
                var k = item[j];
                if (k.Is("CLUSTERED") || k.Is("NONCLUSTERED") || k.Is("ROWGUIDCOL") || k.Is("SPARSE") || k.Is("FILESTREAM")) continue;
                if (k.Is("NOT") && j + 2 < item.Count && item[j + 1].Is("FOR") && item[j + 2].Is("REPLICATION")) { j += 2; continue; }
                if (k.Is("WITH") && j + 1 < item.Count && item[j + 1].Kind == SqlTokenKind.Open) { j = MatchClose(item, j + 1); continue; }
                if (k.Is("ON") && j + 1 < item.Count && item[j + 1].IsName) { j++; continue; }
                c.Add(k);
            }
            return c;
        }

        private string TranslateAlterTable(List<SqlToken> t)
        {
            int parts = ChainLength(t, 2);
            int at = 2 + 2 * (parts - 1) + 1;
            if (at >= t.Count) return null;
            var table = t[at - 1];
            if (t[at].Is("ADD") && at + 1 < t.Count && !(t[at + 1].Is("CONSTRAINT") || t[at + 1].Is("PRIMARY") || t[at + 1].Is("FOREIGN") || t[at + 1].Is("UNIQUE") || t[at + 1].Is("CHECK") || t[at + 1].Is("COLUMN")))
            {
                var statements = new List<string>();
                var columns = SplitArgs(new List<SqlToken> { new SqlToken(SqlTokenKind.Open, "(") }.Concat(t.Skip(at + 1)).Concat(new[] { new SqlToken(SqlTokenKind.Close, ")") }).ToList(), 0, t.Count - at);
                foreach (var col in columns)
                {
                    var create = new List<SqlToken> { W("CREATE"), W("TABLE"), W("x"), new SqlToken(SqlTokenKind.Open, "(") };
                    create.AddRange(col);
                    create.Add(new SqlToken(SqlTokenKind.Close, ")"));
                    string def = TranslateCreateTable(create);
                    def = def.Substring(def.IndexOf('(') + 1).TrimEnd(')', ' ');
                    statements.Add("ALTER TABLE " + new SqlToken(SqlTokenKind.Identifier, table.Text).Render() + " ADD COLUMN " + def);
                }
                return string.Join("; ", statements);
            }
            // ADD CONSTRAINT, DROP CONSTRAINT, ALTER COLUMN, CHECK and NOCHECK run as empty
            // statements. No key, default or check is added or removed and no column changes type,
            // unlike SQL Server.
            if (t[at].Is("ADD") || t[at].Is("ALTER") || (t[at].Is("DROP") && at + 1 < t.Count && t[at + 1].Is("CONSTRAINT")) || t[at].Is("NOCHECK") || t[at].Is("CHECK") || t[at].Is("WITH")) return "";
            return null;
        }
    }
}
