// Stand-in for SQL Server: runs a parsed T-SQL batch against the session's database: control flow and
// variables here, each query and change translated to SQLite; MERGE as UPDATE ... FROM plus INSERT ... SELECT.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlServer
{
    internal sealed class TsqlExecutor
    {
        private sealed class BreakSignal : Exception { }
        private sealed class ContinueSignal : Exception { }
        private sealed class ReturnSignal : Exception { }

        private readonly TdsSession _session;
        private readonly IDictionary<string, object> _variables;
        private TsqlException _lastError;

        public TsqlExecutor(TdsSession session, IDictionary<string, object> variables)
        {
            _session = session;
            _variables = variables;
        }

        public void Execute(string sql)
        {
            var statements = TsqlParser.Parse(sql);
            try { foreach (var s in statements) Run(s); }
            catch (ReturnSignal) { }
        }

        private void Run(TsqlStatement s)
        {
            switch (s.Kind)
            {
                case TsqlStatementKind.Block: foreach (var b in s.Body) Run(b); break;
                case TsqlStatementKind.If:
                    if (Condition(s.Tokens)) Run(s.Then);
                    else if (s.Else != null) Run(s.Else);
                    break;
                case TsqlStatementKind.While:
                    while (Condition(s.Tokens))
                    {
                        try { Run(s.Then); }
                        catch (BreakSignal) { break; }
                        catch (ContinueSignal) { }
                    }
                    break;
                case TsqlStatementKind.TryCatch:
                    try { Run(s.Then); }
                    catch (TsqlException e) when (s.Else != null) { _lastError = e; Run(s.Else); }
                    break;
                case TsqlStatementKind.Declare: Declare(s.Tokens); break;
                case TsqlStatementKind.SetVariable: SetVariable(s.Tokens); break;
                case TsqlStatementKind.SetOption:
                    if (s.Tokens.Count >= 2 && s.Tokens[0].Is("NOCOUNT")) _session.NoCount = s.Tokens[1].Is("ON");
                    break;
                case TsqlStatementKind.Begin: _session.BeginTransaction(); break;
                case TsqlStatementKind.Commit: _session.CommitTransaction(); break;
                case TsqlStatementKind.Rollback: _session.RollbackTransaction(); break;
                case TsqlStatementKind.Return: throw new ReturnSignal();
                case TsqlStatementKind.Break: throw new BreakSignal();
                case TsqlStatementKind.Continue: throw new ContinueSignal();
                case TsqlStatementKind.RaiseError: RaiseError(s.Tokens); break;
                case TsqlStatementKind.Use: _session.UseDatabase(s.Tokens.Count > 0 ? s.Tokens[0].Text : ""); break;
                case TsqlStatementKind.Plain: Plain(s.Tokens); break;
            }
        }

        private IDictionary<string, object> Bound()
        {
            _variables["@__spid"] = (long)_session.Spid;
            _variables["@__trancount"] = (long)_session.TransactionCount;
            if (!_variables.ContainsKey("@__rowcount")) _variables["@__rowcount"] = 0L;
            return _variables;
        }

        private string Translate(List<SqlToken> tokens)
        {
            var translator = new SqlTranslator(_session.Schemas, _variables);
            string sql = translator.Translate(tokens);
            foreach (var schema in translator.NewSchemas) _session.RememberSchema(schema);
            return sql;
        }

        private object Evaluate(List<SqlToken> expression)
        {
            var select = new List<SqlToken> { new SqlToken(SqlTokenKind.Word, "SELECT") };
            select.AddRange(expression);
            return _session.Database.Scalar(Translate(select), Bound());
        }

        private bool Condition(List<SqlToken> condition)
        {
            var tokens = new List<SqlToken> { new SqlToken(SqlTokenKind.Word, "CASE"), new SqlToken(SqlTokenKind.Word, "WHEN") };
            tokens.AddRange(condition);
            tokens.AddRange(SqlLexer.Tokenize("THEN 1 ELSE 0 END"));
            return TdsType.ToLong(Evaluate(tokens) ?? 0L) != 0;
        }

        private static List<List<SqlToken>> SplitTop(List<SqlToken> tokens, Func<SqlToken, bool> stop, out int end)
        {
            var items = new List<List<SqlToken>> { new List<SqlToken>() };
            int depth = 0;
            end = tokens.Count;
            for (int i = 0; i < tokens.Count; i++)
            {
                var k = tokens[i];
                if (k.Kind == SqlTokenKind.Open) depth++;
                if (k.Kind == SqlTokenKind.Close) depth--;
                if (depth == 0 && stop != null && stop(k)) { end = i; break; }
                if (depth == 0 && k.Kind == SqlTokenKind.Comma) { items.Add(new List<SqlToken>()); continue; }
                items[items.Count - 1].Add(k);
            }
            return items;
        }

        private void Declare(List<SqlToken> tokens)
        {
            foreach (var item in SplitTop(tokens, null, out _))
            {
                if (item.Count == 0 || item[0].Kind != SqlTokenKind.Variable) continue;
                if (item.Count > 1 && item[1].Is("TABLE") || item.Count > 2 && item[1].Is("AS") && item[2].Is("TABLE"))
                    throw new TsqlException(102, "Table variables are not supported by this server.", 15);
                int eq = item.FindIndex(x => x.Kind == SqlTokenKind.Operator && x.Text == "=");
                _variables[item[0].Text] = eq < 0 ? null : Typed(item.GetRange(1, eq - 1), Evaluate(item.Skip(eq + 1).ToList()));
                _declared[item[0].Text] = item.GetRange(1, (eq < 0 ? item.Count : eq) - 1);
            }
        }

        private readonly Dictionary<string, List<SqlToken>> _declared = new Dictionary<string, List<SqlToken>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A value as a variable of the declared type holds it.</summary>
        private static object Typed(List<SqlToken> type, object value)
        {
            if (value == null || type == null || type.Count == 0) return value;
            var t = TdsType.FromDeclared(type[0].Text);
            if (t == null) return value;
            switch (t.Kind)
            {
                case TdsKind.Int: case TdsKind.Bit: return TdsType.ToLong(value);
                case TdsKind.Float: case TdsKind.Decimal: return TdsType.ToDouble(value);
                case TdsKind.NVarChar: return TdsType.ToText(value);
                case TdsKind.DateTime: case TdsKind.Date: return TdsType.ToDateTime(value).ToString(TdsType.DateFormat, System.Globalization.CultureInfo.InvariantCulture);
                case TdsKind.Guid: return TdsType.ToGuid(value).ToString("D").ToUpperInvariant();
                default: return value;
            }
        }

        private void Assign(string name, object value)
        {
            if (!_variables.ContainsKey(name)) throw new TsqlException(137, "Must declare the scalar variable \"" + name + "\".", 15);
            _variables[name] = _declared.TryGetValue(name, out var type) ? Typed(type, value) : value;
        }

        private void SetVariable(List<SqlToken> tokens)
        {
            string name = tokens[0].Text;
            var op = tokens[1];
            var expression = tokens.Skip(2).ToList();
            if (op.Text == "+=" || op.Text == "-=")
            {
                expression.Insert(0, new SqlToken(SqlTokenKind.Operator, op.Text.Substring(0, 1)));
                expression.Insert(0, tokens[0]);
            }
            Assign(name, Evaluate(expression));
        }

        private void RaiseError(List<SqlToken> tokens)
        {
            var args = SplitTop(tokens.Skip(1).Where(x => !(x.Kind == SqlTokenKind.Open && x == tokens[1])).ToList(), null, out _);
            if (tokens[0].Is("THROW"))
            {
                if (tokens.Count == 1 && _lastError != null) throw _lastError;
                throw new TsqlException((int)TdsType.ToLong(Evaluate(args[0])), TdsType.ToText(Evaluate(args[1])), 16);
            }
            var inner = tokens.Count > 2 && tokens[1].Kind == SqlTokenKind.Open ? tokens.GetRange(2, tokens.Count - 3) : tokens.Skip(1).ToList();
            args = SplitTop(inner, null, out _);
            string message = TdsType.ToText(Evaluate(args[0]));
            int severity = args.Count > 1 ? (int)TdsType.ToLong(Evaluate(args[1])) : 16;
            for (int a = 3; a < args.Count; a++)
            {
                int at = message.IndexOf('%');
                if (at < 0 || at + 1 >= message.Length) break;
                message = message.Substring(0, at) + TdsType.ToText(Evaluate(args[a])) + message.Substring(at + 2);
            }
            if (severity <= 10) return;
            throw new TsqlException(50000, message, (byte)Math.Min(severity, 18));
        }

        private void Plain(List<SqlToken> tokens)
        {
            string first = tokens[0].Upper;
            if (first == "EXEC" || first == "EXECUTE")
                throw new TsqlException(2812, "Could not find stored procedure '" + (tokens.Count > 1 ? tokens[1].Text : "") + "'.");
            if (first == "MERGE") { Merge(tokens); return; }
            if (first == "SELECT" && AssignsVariables(tokens)) { SelectIntoVariables(tokens); return; }
            bool counts = first == "INSERT" || first == "UPDATE" || first == "DELETE" || first == "WITH" || first == "TRUNCATE";
            string sql = Translate(tokens);
            if (sql.Length == 0) { _session.Done(null, false); return; }
            bool any = false;
            _session.Database.Run(sql, Bound(), rs =>
            {
                any = true;
                _session.Result(rs);
                _variables["@__rowcount"] = (long)rs.Rows.Count;
                _session.Done(rs.Rows.Count, true);
            }, count =>
            {
                any = true;
                _variables["@__rowcount"] = (long)count;
                _session.Done(counts ? count : (long?)null, false);
            });
            if (!any) _session.Done(null, false);
        }

        private static bool AssignsVariables(List<SqlToken> tokens)
        {
            int i = 1;
            if (i < tokens.Count && tokens[i].Is("TOP")) i += tokens[i + 1].Kind == SqlTokenKind.Open ? 4 : 2;
            return i + 1 < tokens.Count && tokens[i].Kind == SqlTokenKind.Variable && tokens[i + 1].Kind == SqlTokenKind.Operator && tokens[i + 1].Text == "=";
        }

        /// <summary>SELECT @a = x, @b = y FROM ...: the variables take the last row's values.</summary>
        private void SelectIntoVariables(List<SqlToken> tokens)
        {
            int start = 1;
            var head = new List<SqlToken> { tokens[0] };
            if (tokens[1].Is("TOP")) { int n = tokens[2].Kind == SqlTokenKind.Open ? 4 : 2; head.AddRange(tokens.GetRange(1, n)); start += n; }
            var items = SplitTop(tokens.Skip(start).ToList(), k => k.Is("FROM") || k.Is("WHERE") || k.Is("ORDER") || k.Is("GROUP"), out int end);
            var names = new List<string>();
            var select = new List<SqlToken>(head);
            foreach (var item in items)
            {
                if (select.Count > head.Count) select.Add(new SqlToken(SqlTokenKind.Comma, ","));
                names.Add(item[0].Text);
                select.AddRange(item.Skip(2));
            }
            select.AddRange(tokens.Skip(start + end));
            object[] last = null;
            int rows = 0;
            _session.Database.Run(Translate(select), Bound(), rs => { rows = rs.Rows.Count; if (rows > 0) last = rs.Rows[rows - 1]; }, null);
            if (last != null) for (int i = 0; i < names.Count; i++) Assign(names[i], last[i]);
            _variables["@__rowcount"] = (long)rows;
            _session.Done(null, false);
        }

        /// <summary>
        /// MERGE target [AS t] USING source [AS s] ON cond WHEN MATCHED [AND c] THEN UPDATE SET ... | DELETE
        /// WHEN NOT MATCHED [BY TARGET] [AND c] THEN INSERT (cols) VALUES (...): the matched rows are updated
        /// (or deleted) first, then the unmatched source rows inserted.
        /// </summary>
        private void Merge(List<SqlToken> t)
        {
            int i = 1;
            if (t[i].Is("INTO")) i++;
            var target = new List<SqlToken>();
            while (i < t.Count && (t[i].IsName || t[i].Kind == SqlTokenKind.Dot) && !t[i].Is("AS") && !t[i].Is("USING") && !t[i].Is("WITH")) target.Add(t[i++]);
            if (t[i].Is("WITH")) i = Close(t, i + 1) + 1;
            if (t[i].Is("AS")) i++;
            SqlToken targetAlias = t[i].Is("USING") ? null : t[i++];
            if (!t[i].Is("USING")) throw new TsqlException(102, "Incorrect syntax near '" + t[i].Text + "'.", 15);
            i++;
            List<SqlToken> source;
            if (t[i].Kind == SqlTokenKind.Open) { int c = Close(t, i); source = t.GetRange(i + 1, c - i - 1); i = c + 1; }
            else
            {
                source = new List<SqlToken> { new SqlToken(SqlTokenKind.Word, "SELECT"), new SqlToken(SqlTokenKind.Operator, "*"), new SqlToken(SqlTokenKind.Word, "FROM") };
                while (i < t.Count && (t[i].IsName || t[i].Kind == SqlTokenKind.Dot) && !t[i].Is("AS") && !t[i].Is("ON")) source.Add(t[i++]);
            }
            if (t[i].Is("AS")) i++;
            var sourceAlias = t[i].Is("ON") ? new SqlToken(SqlTokenKind.Identifier, "source") : t[i++];
            List<SqlToken> sourceColumns = null;
            if (t[i].Kind == SqlTokenKind.Open) { int c = Close(t, i); sourceColumns = t.GetRange(i, c - i + 1); i = c + 1; }
            if (!t[i].Is("ON")) throw new TsqlException(102, "Incorrect syntax near '" + t[i].Text + "'.", 15);
            i++;
            var on = new List<SqlToken>();
            while (i < t.Count && !t[i].Is("WHEN")) on.Add(t[i++]);

            var cte = new List<SqlToken> { new SqlToken(SqlTokenKind.Word, "WITH"), new SqlToken(SqlTokenKind.Identifier, sourceAlias.Text) };
            if (sourceColumns != null) cte.AddRange(sourceColumns);
            cte.Add(new SqlToken(SqlTokenKind.Word, "AS"));
            cte.Add(new SqlToken(SqlTokenKind.Open, "("));
            cte.AddRange(source);
            cte.Add(new SqlToken(SqlTokenKind.Close, ")"));
            var targetAs = new List<SqlToken>(target);
            if (targetAlias != null) { targetAs.Add(new SqlToken(SqlTokenKind.Word, "AS")); targetAs.Add(targetAlias); }
            List<SqlToken> Paren(List<SqlToken> x) { var r = new List<SqlToken> { new SqlToken(SqlTokenKind.Open, "(") }; r.AddRange(x); r.Add(new SqlToken(SqlTokenKind.Close, ")")); return r; }
            List<SqlToken> L(string text) => SqlLexer.Tokenize(text);

            var statements = new List<List<SqlToken>>();
            var inserts = new List<List<SqlToken>>();
            while (i < t.Count && t[i].Is("WHEN"))
            {
                i++;
                bool matched = !t[i].Is("NOT");
                if (!matched) i++;
                i++;
                if (t[i].Is("BY"))
                {
                    if (t[i + 1].Is("SOURCE")) throw new TsqlException(102, "WHEN NOT MATCHED BY SOURCE is not supported by this server.", 15);
                    i += 2;
                }
                var extra = new List<SqlToken>();
                if (t[i].Is("AND")) { i++; while (!t[i].Is("THEN")) extra.Add(t[i++]); }
                i++;
                var action = new List<SqlToken>();
                while (i < t.Count && !t[i].Is("WHEN") && !t[i].Is("OUTPUT")) action.Add(t[i++]);
                var where = Paren(on);
                if (extra.Count > 0) { where.Add(new SqlToken(SqlTokenKind.Word, "AND")); where.AddRange(Paren(extra)); }
                var s = new List<SqlToken>(cte);
                if (matched && action[0].Is("UPDATE"))
                {
                    s.Add(new SqlToken(SqlTokenKind.Word, "UPDATE")); s.AddRange(targetAs);
                    s.AddRange(action.Skip(1));
                    s.AddRange(L("FROM")); s.Add(new SqlToken(SqlTokenKind.Identifier, sourceAlias.Text));
                    s.Add(new SqlToken(SqlTokenKind.Word, "WHERE")); s.AddRange(where);
                    statements.Add(s);
                }
                else if (matched && action[0].Is("DELETE"))
                {
                    s.AddRange(L("DELETE FROM")); s.AddRange(targetAs);
                    s.AddRange(L("WHERE EXISTS ( SELECT 1 FROM")); s.Add(new SqlToken(SqlTokenKind.Identifier, sourceAlias.Text));
                    s.Add(new SqlToken(SqlTokenKind.Word, "WHERE")); s.AddRange(where); s.Add(new SqlToken(SqlTokenKind.Close, ")"));
                    statements.Add(s);
                }
                else if (!matched && action[0].Is("INSERT"))
                {
                    int a = 1;
                    var columns = new List<SqlToken>();
                    if (action[a].Kind == SqlTokenKind.Open) { int c = Close(action, a); columns = action.GetRange(a, c - a + 1); a = c + 1; }
                    s.AddRange(L("INSERT INTO")); s.AddRange(target); s.AddRange(columns);
                    s.Add(new SqlToken(SqlTokenKind.Word, "SELECT"));
                    if (action[a].Is("VALUES")) { int c = Close(action, a + 1); s.AddRange(action.GetRange(a + 2, c - a - 2)); }
                    else throw new TsqlException(102, "Incorrect syntax near '" + action[a].Text + "'.", 15);
                    s.AddRange(L("FROM")); s.Add(new SqlToken(SqlTokenKind.Identifier, sourceAlias.Text));
                    s.AddRange(L("WHERE NOT EXISTS ( SELECT 1 FROM")); s.AddRange(targetAs);
                    s.Add(new SqlToken(SqlTokenKind.Word, "WHERE")); s.AddRange(Paren(on)); s.Add(new SqlToken(SqlTokenKind.Close, ")"));
                    if (extra.Count > 0) { s.Add(new SqlToken(SqlTokenKind.Word, "AND")); s.AddRange(Paren(extra)); }
                    inserts.Add(s);
                }
                else throw new TsqlException(102, "Incorrect syntax near 'THEN'.", 15);
            }
            if (i < t.Count) throw new TsqlException(102, "MERGE ... OUTPUT is not supported by this server.", 15);
            long total = 0;
            foreach (var s in statements.Concat(inserts))
                _session.Database.Run(Translate(s), Bound(), null, n => total += n);
            _variables["@__rowcount"] = total;
            _session.Done(total, false);
        }

        private static int Close(List<SqlToken> t, int open)
        {
            int depth = 0;
            for (int j = open; j < t.Count; j++)
            {
                if (t[j].Kind == SqlTokenKind.Open) depth++;
                else if (t[j].Kind == SqlTokenKind.Close && --depth == 0) return j;
            }
            throw new TsqlException(102, "Incorrect syntax: missing ')'.", 15);
        }
    }
}
