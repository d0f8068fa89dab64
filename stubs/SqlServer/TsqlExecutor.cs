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
        private sealed class ReturnSignal : Exception { public object Value; }

        private readonly TdsSession _session;
        private readonly IDictionary<string, object> _variables;
        private TsqlException _lastError;

        /// <summary>A function's body: no result sets, no row counts to the client.</summary>
        public bool Silent;

        /// <summary>What RETURN gave (a procedure's status, a function's value).</summary>
        public object ReturnValue;

        public TsqlExecutor(TdsSession session, IDictionary<string, object> variables)
        {
            _session = session;
            _variables = variables;
        }

        public void Execute(string sql)
        {
            var statements = TsqlParser.Parse(sql);
            try { foreach (var s in statements) Run(s); }
            catch (ReturnSignal r) { ReturnValue = r.Value; }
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
                    // Only NOCOUNT and FMTONLY are kept; every other SET option, XACT_ABORT and
                    // ANSI_NULLS among them, is accepted and ignored, where SQL Server applies it.
                    if (s.Tokens.Count >= 2 && s.Tokens[0].Is("NOCOUNT")) _session.NoCount = s.Tokens[1].Is("ON");
                    if (s.Tokens.Count >= 2 && s.Tokens[0].Is("FMTONLY")) _session.FormatOnly = s.Tokens[1].Is("ON");
                    break;
                case TsqlStatementKind.Begin: _session.BeginTransaction(); break;
                case TsqlStatementKind.Commit: _session.CommitTransaction(); break;
                case TsqlStatementKind.Rollback: _session.RollbackTransaction(); break;
                case TsqlStatementKind.Return: throw new ReturnSignal { Value = s.Tokens.Count > 0 ? Evaluate(s.Tokens) : null };
                case TsqlStatementKind.Break: throw new BreakSignal();
                case TsqlStatementKind.Continue: throw new ContinueSignal();
                case TsqlStatementKind.RaiseError: RaiseError(s.Tokens); break;
                case TsqlStatementKind.Use: _session.UseDatabase(s.Tokens.Count > 0 ? s.Tokens[0].Text : ""); break;
                case TsqlStatementKind.Plain: Plain(s.Tokens); break;
            }
        }

        private void Done(long? count, bool select) { if (!Silent) _session.Done(count, select); }
        private void Result(ResultSet rs)
        {
            if (Silent) return;
            // With FMTONLY ON, SQL Server returns only the result metadata and does not run the
            // statement; this stub runs it in full and drops the rows, so any changes it makes
            // still happen.
            if (_session.FormatOnly) { var unused = rs.Types; rs.Rows.Clear(); }
            _session.Result(rs);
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
            var translator = new SqlTranslator(_session.Schemas, _variables, _session.Database.RowViewColumn);
            string sql = translator.Translate(tokens);
            if (TdsSession.Trace) Console.Error.WriteLine("spid " + _session.Spid + " sqlite: " + sql);
            foreach (var schema in translator.NewSchemas) _session.RememberSchema(schema);
            if (sql.IndexOf("sysprocesses", StringComparison.OrdinalIgnoreCase) >= 0) _session.RefreshSysProcesses();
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
                // Only the type name counts, not its length or width: SQL Server cuts a value for
                // a varchar(5) variable to five characters and raises an overflow error for an int
                // out of range, while here text is kept whole and integers are held as long.
                case TdsKind.NVarChar: return TdsType.ToText(value);
                case TdsKind.DateTime: case TdsKind.Date: return TdsType.ToDateTime(value).ToString(TdsType.DateFormat, System.Globalization.CultureInfo.InvariantCulture);
                case TdsKind.Guid: return TdsType.ToGuid(value).ToString("D").ToUpperInvariant();
                default: return value;
            }
        }

        private void Assign(string name, object value)
        {
            // SQL Server finds an undeclared variable when it compiles the batch, so none of the
            // batch runs; here error 137 comes only when the assignment is reached, after the
            // earlier statements have run.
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
            // Each argument after message, severity and state replaces the first % and the one
            // character after it; SQL Server also reads widths, flags and %% in the format, which
            // this stub does not.
            for (int a = 3; a < args.Count; a++)
            {
                int at = message.IndexOf('%');
                if (at < 0 || at + 1 >= message.Length) break;
                message = message.Substring(0, at) + TdsType.ToText(Evaluate(args[a])) + message.Substring(at + 2);
            }
            // SQL Server sends a message of severity 10 or less to the client as information; this
            // stub drops it.
            if (severity <= 10) return;
            // SQL Server takes severities 19 to 25 only WITH LOG and ends the connection from 20
            // up; here any such severity becomes 18.
            throw new TsqlException(50000, message, (byte)Math.Min(severity, 18));
        }

        private void Plain(List<SqlToken> tokens)
        {
            string first = tokens[0].Upper;
            if (first == "EXEC" || first == "EXECUTE") { Exec(tokens); return; }
            if ((first == "CREATE" || first == "ALTER") && tokens.Count > 2 && (tokens[1].Is("PROC") || tokens[1].Is("PROCEDURE") || tokens[1].Is("FUNCTION") || tokens[1].Is("OR")))
            {
                DefineRoutine(tokens);
                return;
            }
            if (first == "MERGE") { Merge(tokens); return; }
            if (first == "INSERT" && tokens.Count > 2 && tokens[1].Is("BULK"))
            {
                // insert bulk <table> (columns) [with (...)]: the rows follow in a bulk load message.
                ChainEnd(tokens, 2, out string table);
                _session.BulkTable = table;
                _session.BulkKeepIdentity = tokens.Any(k => k.Is("KEEP_IDENTITY"));
                Done(null, false);
                return;
            }
            if (first == "SELECT" && AssignsVariables(tokens)) { SelectIntoVariables(tokens); return; }
            if (first == "INSERT") tokens = WithoutIdentityColumn(tokens);
            bool counts = first == "INSERT" || first == "UPDATE" || first == "DELETE" || first == "WITH" || first == "TRUNCATE";
            tokens = OpenXml(tokens);
            try { PlainTranslated(tokens, counts); }
            finally
            {
                foreach (var table in tokens.Where(k => k.Kind == SqlTokenKind.Word && k.Text.StartsWith("#openxml")))
                    _session.Database.Run("DROP TABLE IF EXISTS temp.\"" + table.Text + "\"", null, null, null);
            }
        }

        private void PlainTranslated(List<SqlToken> tokens, bool counts)
        {
            string sql = Translate(tokens);
            if (sql.Length == 0) { Done(null, false); return; }
            bool any = false;
            _session.Database.Run(sql, Bound(), rs =>
            {
                any = true;
                Result(rs);
                _variables["@__rowcount"] = (long)rs.Rows.Count;
                Done(rs.Rows.Count, true);
            }, count =>
            {
                any = true;
                _variables["@__rowcount"] = (long)count;
                Done(counts ? count : (long?)null, false);
            });
            if (!any) Done(null, false);
        }

        /// <summary>INSERT [INTO] t VALUES (...) with no column list: SQL Server leaves t's IDENTITY column out, so the column list of the others is added.</summary>
        private List<SqlToken> WithoutIdentityColumn(List<SqlToken> tokens)
        {
            int end = ChainEnd(tokens, tokens.Count > 2 && tokens[1].Is("INTO") ? 2 : 1, out string table);
            if (end >= tokens.Count || !tokens[end].Is("VALUES")) return tokens;
            var names = new List<string>();
            bool identity = false;
            _session.Database.Run("SELECT name, pk = 1 AND upper(type) = 'INTEGER' FROM pragma_table_info(@t)", new Dictionary<string, object> { { "@t", table } },
                rs => { foreach (var row in rs.Rows) { if (Convert.ToInt64(row[1]) == 1) identity = true; else names.Add((string)row[0]); } }, null);
            // only where the first row's values are as many as the other columns (a row naming the identity too stays as it is)
            int open = end + 1, close = open < tokens.Count && tokens[open].Kind == SqlTokenKind.Open ? Close(tokens, open) : open;
            int values = SqlTranslator.SplitArgs(tokens, open, close).Count;
            // When the row also names the identity value, the statement is left as it is and
            // SQLite stores that value, where SQL Server refuses an explicit identity value unless
            // IDENTITY_INSERT is ON and a column list is given.
            if (!identity || values != names.Count) return tokens;
            var list = new List<SqlToken> { new SqlToken(SqlTokenKind.Open, "(") };
            foreach (var name in names) { if (list.Count > 1) list.Add(new SqlToken(SqlTokenKind.Comma, ",")); list.Add(new SqlToken(SqlTokenKind.Identifier, name)); }
            list.Add(new SqlToken(SqlTokenKind.Close, ")"));
            var result = new List<SqlToken>(tokens);
            result.InsertRange(end, list);
            return result;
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
            Done(null, false);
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
            // The clauses run as separate statements, updates and deletes first, rather than as
            // SQL Server's single MERGE: a target row matched by several source rows is updated
            // from one of them instead of raising error 8672, a row that passes two WHEN MATCHED
            // conditions gets both actions, and inserts test NOT EXISTS against the target as the
            // updates left it.
            foreach (var s in statements.Concat(inserts))
                _session.Database.Run(Translate(s), Bound(), null, n => total += n);
            _variables["@__rowcount"] = total;
            Done(total, false);
        }

        private static int _openXmlTables;

        /// <summary>
        /// OPENXML(@hdoc, 'rowpattern', flags) WITH (column type ['pattern'], ...): the rows of a document that
        /// sp_xml_preparedocument read, put into a temporary table that takes its place in the statement.
        /// </summary>
        private List<SqlToken> OpenXml(List<SqlToken> t)
        {
            for (int i = 0; i + 1 < t.Count; i++)
            {
                if (!t[i].Is("OPENXML") || t[i + 1].Kind != SqlTokenKind.Open) continue;
                int close = Close(t, i + 1);
                var args = SplitTop(t.GetRange(i + 2, close - i - 2), null, out _);
                if (!_session.XmlDocuments.TryGetValue(TdsType.ToLong(Evaluate(args[0]) ?? 0L), out var document))
                    throw new TsqlException(6607, "sp_xml_querydocument: The value supplied for parameter number 1 is invalid.");
                string rowPattern = TdsType.ToText(Evaluate(args[1]));
                long flags = args.Count > 2 ? TdsType.ToLong(Evaluate(args[2]) ?? 0L) : 0;
                int end = close;
                var columns = new List<List<SqlToken>>();
                // Without a WITH clause SQL Server returns its edge-table layout; this stub has no
                // such layout, and the table gets no columns.
                if (close + 2 < t.Count && t[close + 1].Is("WITH") && t[close + 2].Kind == SqlTokenKind.Open)
                {
                    end = Close(t, close + 2);
                    columns = SplitTop(t.GetRange(close + 3, end - close - 3), null, out _);
                }
                string table = "#openxml" + System.Threading.Interlocked.Increment(ref _openXmlTables);
                var create = new List<SqlToken> { new SqlToken(SqlTokenKind.Word, "CREATE"), new SqlToken(SqlTokenKind.Word, "TABLE"), new SqlToken(SqlTokenKind.Word, table), new SqlToken(SqlTokenKind.Open, "(") };
                var patterns = new List<string>();
                var names = new List<string>();
                foreach (var column in columns)
                {
                    if (create.Count > 4) create.Add(new SqlToken(SqlTokenKind.Comma, ","));
                    var pattern = column.LastOrDefault(x => x.Kind == SqlTokenKind.String);
                    create.AddRange(column.Where(x => x != pattern));
                    names.Add(column[0].Text);
                    patterns.Add(pattern?.Text);
                }
                create.Add(new SqlToken(SqlTokenKind.Close, ")"));
                _session.Database.Run("DROP TABLE IF EXISTS temp.\"" + table + "\"", null, null, null);
                _session.Database.Run(Translate(create), null, null, null);
                string insert = "INSERT INTO temp.\"" + table + "\" VALUES (" + string.Join(", ", names.Select((n, k) => "@c" + k)) + ")";
                foreach (System.Xml.XmlNode node in document.SelectNodes(rowPattern.StartsWith("/") ? rowPattern : "/" + rowPattern))
                {
                    var values = new Dictionary<string, object>();
                    for (int k = 0; k < names.Count; k++)
                    {
                        System.Xml.XmlNode value = patterns[k] != null ? node.SelectSingleNode(patterns[k])
                            : (flags & 2) != 0 && (flags & 1) == 0 ? node.SelectSingleNode(names[k])
                            : (System.Xml.XmlNode)node.Attributes?[names[k]] ?? ((flags & 2) != 0 ? node.SelectSingleNode(names[k]) : null);
                        values["@c" + k] = value?.InnerText;
                    }
                    _session.Database.Run(insert, values, null, null);
                }
                t = new List<SqlToken>(t);
                t.RemoveRange(i, end - i + 1);
                t.Insert(i, new SqlToken(SqlTokenKind.Word, table));
            }
            return t;
        }

        private static string Tsql(IEnumerable<SqlToken> tokens) => string.Join(" ", tokens.Select(k => k.RenderTsql()));

        /// <summary>CREATE [OR ALTER] PROCEDURE|FUNCTION name params AS body: kept in the database, functions made callable.</summary>
        private void DefineRoutine(List<SqlToken> t)
        {
            int i = 1;
            if (t[i].Is("OR")) i += 2;
            string kind = t[i].Is("FUNCTION") ? "FUNCTION" : "PROCEDURE";
            i++;
            var name = t[i];
            while (i + 2 < t.Count && t[i + 1].Kind == SqlTokenKind.Dot)
            {
                // A schema named in the routine's name that does not exist yet is created here,
                // where SQL Server refuses to create the routine in it.
                if (_session.Schemas.Add(name.Text)) _session.RememberSchema(name.Text);
                i += 2; name = t[i];
            }
            i++;
            var parameters = new List<SqlToken>();
            int depth = 0;
            while (i < t.Count && !(depth == 0 && (t[i].Is("AS") || t[i].Is("RETURNS") || t[i].Is("WITH"))))
            {
                if (t[i].Kind == SqlTokenKind.Open) depth++;
                if (t[i].Kind == SqlTokenKind.Close) depth--;
                parameters.Add(t[i++]);
            }
            if (parameters.Count > 0 && parameters[0].Kind == SqlTokenKind.Open && Close(parameters, 0) == parameters.Count - 1)
                parameters = parameters.GetRange(1, parameters.Count - 2);
            while (i < t.Count && !t[i].Is("AS")) i++;
            // Options after WITH and a function's RETURNS clause are passed over, so a function's
            // value is not converted to its declared return type as SQL Server converts it.
            if (i < t.Count && t[i].Is("RETURNS") == false) i++;
            // The body is kept as its tokens joined by spaces, where SQL Server keeps the text as
            // the client sent it.
            _session.Database.SaveRoutine(name.Text, kind, Tsql(parameters), Tsql(t.Skip(i)));
            if (kind == "FUNCTION") _session.RegisterFunctions();
            Done(null, false);
        }

        private sealed class RoutineParameter
        {
            public string Name;
            public List<SqlToken> Type = new List<SqlToken>();
            public List<SqlToken> Default;
            public bool Output;
        }

        public static List<string> ParameterNames(string parameters) => Parameters(parameters).Select(p => p.Name).ToList();

        private static List<RoutineParameter> Parameters(string parameters)
        {
            var list = new List<RoutineParameter>();
            foreach (var item in SplitTop(SqlLexer.Tokenize(parameters ?? ""), null, out _))
            {
                if (item.Count == 0 || item[0].Kind != SqlTokenKind.Variable) continue;
                var p = new RoutineParameter { Name = item[0].Text };
                var target = p.Type;
                for (int j = 1; j < item.Count; j++)
                {
                    if (item[j].Is("OUT") || item[j].Is("OUTPUT")) { p.Output = true; continue; }
                    if (item[j].Is("READONLY") || (j == 1 && item[j].Is("AS"))) continue;
                    if (item[j].Kind == SqlTokenKind.Operator && item[j].Text == "=" && p.Default == null) { target = p.Default = new List<SqlToken>(); continue; }
                    target.Add(item[j]);
                }
                list.Add(p);
            }
            return list;
        }

        /// <summary>
        /// Runs a stored procedure or function with arguments by name (null: by position); gives back its RETURN value
        /// and its parameters' last values.
        /// </summary>
        public object CallRoutine(string[] routine, IList<string> names, IList<object> values, out IDictionary<string, object> final)
        {
            var parameters = Parameters(routine[2]);
            var variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            var inner = new TsqlExecutor(_session, variables) { Silent = Silent || routine[1] == "FUNCTION" };
            for (int k = 0; k < parameters.Count; k++)
            {
                var p = parameters[k];
                int at = names.Select((n, index) => new { n, index }).Where(x => x.n != null && string.Equals(x.n.TrimStart('@'), p.Name.TrimStart('@'), StringComparison.OrdinalIgnoreCase)).Select(x => x.index).DefaultIfEmpty(-1).First();
                if (at < 0 && k < names.Count && names[k] == null) at = k;
                // A parameter with no argument and no default gets null, where SQL Server raises
                // error 201; arguments that match no parameter, by name or beyond the count, are
                // dropped here, where SQL Server raises an error.
                object value = at >= 0 ? values[at] : p.Default != null ? Evaluate(p.Default) : null;
                variables[p.Name] = Typed(p.Type, value);
                inner._declared[p.Name] = p.Type;
            }
            inner.Execute(routine[3]);
            final = variables;
            return inner.ReturnValue;
        }

        /// <summary>EXEC [@status =] name [@p =] value [OUTPUT], ...</summary>
        private void Exec(List<SqlToken> t)
        {
            int i = 1;
            string status = null;
            if (i + 1 < t.Count && t[i].Kind == SqlTokenKind.Variable && t[i + 1].Text == "=") { status = t[i].Text; i += 2; }
            while (t[i].Kind == SqlTokenKind.Dot) i++;
            var name = t[i];
            while (i + 2 < t.Count && t[i + 1].Kind == SqlTokenKind.Dot)
            {
                i += 2;
                while (t[i].Kind == SqlTokenKind.Dot) i++;
                name = t[i];
            }
            i++;
            if (name.Text.StartsWith("sp_tablecollations", StringComparison.OrdinalIgnoreCase))
            {
                // The collation of each column of a table, as SqlBulkCopy asks before it loads rows.
                string table = TdsType.ToText(Evaluate(t.Skip(i).ToList()));
                // Any name starting with sp_tablecollations is answered here, and only the last
                // dotted part of the table name is used, so a schema in it has no effect.
                table = table.Substring(Math.Max(table.LastIndexOf('.'), -1) + 1).Trim('[', ']', '"');
                // Every character column gets Latin1_General_CI_AS and one fixed TDS collation,
                // whatever the table holds, where SQL Server reports each column's own collation.
                _session.Database.Run("SELECT cid + 1 AS colid, name, CASE WHEN lower(type) LIKE '%char%' OR lower(type) LIKE '%text%' OR lower(type) = 'sysname' " +
                    "THEN X'0904D00034' END AS tds_collation, CASE WHEN lower(type) LIKE '%char%' OR lower(type) LIKE '%text%' OR lower(type) = 'sysname' " +
                    "THEN 'Latin1_General_CI_AS' END AS collation_name FROM pragma_table_info(@t)", new Dictionary<string, object> { { "@t", table } },
                    rs => { rs.Declared[0] = "int"; rs.Declared[1] = "sysname"; rs.Declared[2] = "varbinary(5)"; rs.Declared[3] = "sysname"; Result(rs); Done(rs.Rows.Count, true); }, null);
                return;
            }
            if (name.Text.Equals("sp_xml_preparedocument", StringComparison.OrdinalIgnoreCase) || name.Text.Equals("sp_xml_removedocument", StringComparison.OrdinalIgnoreCase))
            {
                var args = SplitTop(t.Skip(i).ToList(), null, out _);
                if (name.Text.Equals("sp_xml_removedocument", StringComparison.OrdinalIgnoreCase)) { _session.XmlDocuments.Remove(TdsType.ToLong(Evaluate(args[0]) ?? 0L)); Done(null, false); return; }
                var document = new System.Xml.XmlDocument();
                // The third argument, which in SQL Server declares the namespaces that row and
                // column patterns may use, is not read here.
                try { document.LoadXml(TdsType.ToText(Evaluate(args[1]))); }
                catch (System.Xml.XmlException e) { throw new TsqlException(6602, "The error description is '" + e.Message + "'."); }
                long handle = _session.XmlDocuments.Count == 0 ? 1 : _session.XmlDocuments.Keys.Max() + 1;
                _session.XmlDocuments[handle] = document;
                Assign(args[0][0].Text, handle);
                Done(null, false);
                return;
            }
            // Only the last part of a dotted name is looked up, so the schema that SQL Server
            // would use to resolve the procedure plays no part; system procedures such as
            // sp_executesql are found only if saved like any other routine.
            var routine = _session.Database.Routines(name.Text).FirstOrDefault(r => r[1] == "PROCEDURE");
            if (routine == null) throw new TsqlException(2812, "Could not find stored procedure '" + name.Text + "'.");
            var names = new List<string>();
            var values = new List<object>();
            var outputs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var arg in SplitTop(t.Skip(i).ToList(), null, out _))
            {
                if (arg.Count == 0) continue;
                var a = new List<SqlToken>(arg);
                string argName = null;
                if (a.Count > 2 && a[0].Kind == SqlTokenKind.Variable && a[1].Text == "=") { argName = a[0].Text; a.RemoveRange(0, 2); }
                bool output = a.Count > 1 && (a[a.Count - 1].Is("OUTPUT") || a[a.Count - 1].Is("OUT"));
                if (output) a.RemoveAt(a.Count - 1);
                if (output && a.Count == 1 && a[0].Kind == SqlTokenKind.Variable) outputs[argName ?? "#" + names.Count] = a[0].Text;
                names.Add(argName);
                values.Add(a.Count == 1 && a[0].Is("DEFAULT") ? null : Evaluate(a));
            }
            object result = CallRoutine(routine, names, values, out var final);
            var declared = Parameters(routine[2]);
            foreach (var o in outputs)
            {
                string parameter = o.Key.StartsWith("#") ? declared[int.Parse(o.Key.Substring(1))].Name : o.Key;
                // Any argument marked OUTPUT is copied back, even for a parameter the procedure
                // did not declare OUTPUT, which SQL Server rejects with error 8162.
                if (final.TryGetValue(parameter, out object v)) Assign(o.Value, v);
            }
            if (status != null) Assign(status, result ?? 0L);
        }

        private static int ChainEnd(List<SqlToken> t, int i, out string last)
        {
            last = t[i].Text;
            while (i + 2 < t.Count && t[i + 1].Kind == SqlTokenKind.Dot && t[i + 2].IsName) { i += 2; last = t[i].Text; }
            return i + 1;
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
