// Stand-in for SQL Server: splits a T-SQL batch into statements (with or without semicolons) and its control flow
// (BEGIN/END, IF/ELSE, WHILE, TRY/CATCH, DECLARE, SET, transactions).
using System;
using System.Collections.Generic;

namespace SqlServer
{
    internal sealed class TsqlParser
    {
        private static readonly HashSet<string> Starters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "BEGIN", "END", "ELSE", "DECLARE", "IF", "WHILE", "RETURN", "PRINT", "RAISERROR", "THROW", "EXEC", "EXECUTE", "COMMIT", "ROLLBACK",
            "CREATE", "DROP", "ALTER", "TRUNCATE", "USE", "MERGE", "GO", "BREAK", "CONTINUE", "SET", "INSERT", "UPDATE", "DELETE", "SELECT", "SAVE",
            "GRANT", "REVOKE", "DENY"
        };

        private readonly List<SqlToken> _t;
        private int _p;

        private TsqlParser(List<SqlToken> tokens) { _t = tokens; }

        public static List<TsqlStatement> Parse(string sql)
        {
            var parser = new TsqlParser(SqlLexer.Tokenize(sql));
            var list = new List<TsqlStatement>();
            while (true)
            {
                parser.SkipSemicolons();
                if (parser._p >= parser._t.Count) break;
                list.Add(parser.Statement());
            }
            return list;
        }

        private SqlToken Tok => _p < _t.Count ? _t[_p] : null;
        private bool At(string word) => Tok != null && Tok.Is(word);
        private void SkipSemicolons() { while (Tok != null && Tok.Kind == SqlTokenKind.Semicolon) _p++; }

        private TsqlStatement Statement()
        {
            SkipSemicolons();
            var k = Tok;
            if (k == null) throw new TsqlException(102, "Incorrect syntax near the end of the batch.", 15);
            if (k.Kind != SqlTokenKind.Word) return Plain();
            switch (k.Upper)
            {
                case "BEGIN":
                    _p++;
                    if (At("TRAN") || At("TRANSACTION")) { _p++; SkipName(); return new TsqlStatement(TsqlStatementKind.Begin); }
                    if (At("TRY"))
                    {
                        _p++;
                        var tc = new TsqlStatement(TsqlStatementKind.TryCatch) { Then = Block("TRY") };
                        SkipSemicolons();
                        // In this stub a BEGIN TRY block with no BEGIN CATCH after it is accepted
                        // and Else stays null, whereas SQL Server rejects a TRY block that is not
                        // directly followed by a CATCH block.
                        if (At("BEGIN") && _p + 1 < _t.Count && _t[_p + 1].Is("CATCH")) { _p += 2; tc.Else = Block("CATCH"); }
                        return tc;
                    }
                    return Block(null);
                case "IF":
                    {
                        _p++;
                        var s = new TsqlStatement(TsqlStatementKind.If) { Tokens = Condition() };
                        s.Then = Statement();
                        int save = _p;
                        SkipSemicolons();
                        if (At("ELSE")) { _p++; s.Else = Statement(); } else _p = save;
                        return s;
                    }
                case "WHILE":
                    {
                        _p++;
                        var s = new TsqlStatement(TsqlStatementKind.While) { Tokens = Condition() };
                        s.Then = Statement();
                        return s;
                    }
                case "DECLARE": _p++; return new TsqlStatement(TsqlStatementKind.Declare) { Tokens = Rest("DECLARE") };
                case "SET":
                    _p++;
                    if (Tok != null && Tok.Kind == SqlTokenKind.Variable) return new TsqlStatement(TsqlStatementKind.SetVariable) { Tokens = Rest("SET") };
                    return new TsqlStatement(TsqlStatementKind.SetOption) { Tokens = Rest("SET") };
                case "COMMIT": case "ROLLBACK":
                    _p++;
                    if (At("TRAN") || At("TRANSACTION") || At("WORK")) _p++;
                    SkipName();
                    return new TsqlStatement(k.Upper == "COMMIT" ? TsqlStatementKind.Commit : TsqlStatementKind.Rollback);
                // SAVE TRANSACTION is swallowed into a Nothing statement here, so no savepoint is
                // recorded, whereas SQL Server sets a savepoint that a later ROLLBACK naming it
                // can return to.
                case "SAVE": _p++; Rest("SAVE"); return new TsqlStatement(TsqlStatementKind.Nothing);
                case "RETURN": _p++; return new TsqlStatement(TsqlStatementKind.Return) { Tokens = Rest("RETURN") };
                case "BREAK": _p++; return new TsqlStatement(TsqlStatementKind.Break);
                case "CONTINUE": _p++; return new TsqlStatement(TsqlStatementKind.Continue);
                case "PRINT": _p++; return new TsqlStatement(TsqlStatementKind.Print) { Tokens = Rest("PRINT") };
                case "RAISERROR": case "THROW":
                    {
                        var s = new TsqlStatement(TsqlStatementKind.RaiseError);
                        s.Tokens.Add(k); _p++;
                        s.Tokens.AddRange(Rest(k.Upper));
                        return s;
                    }
                case "USE": _p++; return new TsqlStatement(TsqlStatementKind.Use) { Tokens = Rest("USE") };
                case "GO": _p++; return new TsqlStatement(TsqlStatementKind.Nothing);
                case "CREATE": case "ALTER":
                    {
                        int at = _p + 1;
                        if (at + 1 < _t.Count && _t[at].Is("OR") && _t[at + 1].Is("ALTER")) at += 2;
                        // Nothing checks that CREATE or ALTER of a PROCEDURE, FUNCTION or VIEW
                        // opens its batch, whereas SQL Server raises an error when such a
                        // statement is not the first one in the batch.
                        if (at < _t.Count && (_t[at].Is("PROC") || _t[at].Is("PROCEDURE") || _t[at].Is("FUNCTION") || _t[at].Is("VIEW")))
                        {
                            // CREATE PROCEDURE/FUNCTION/VIEW is the whole batch (up to GO).
                            var s = new TsqlStatement(TsqlStatementKind.Plain);
                            while (Tok != null && !At("GO")) { s.Tokens.Add(Tok); _p++; }
                            return s;
                        }
                        return Plain();
                    }
                // GRANT, REVOKE and DENY are consumed and become Nothing statements in this stub,
                // so no permission is ever changed, unlike SQL Server, which applies them.
                case "GRANT": case "REVOKE": case "DENY": _p++; Rest(k.Upper); return new TsqlStatement(TsqlStatementKind.Nothing);
                default: return Plain();
            }
        }

        private void SkipName()
        {
            if (Tok != null && (Tok.Kind == SqlTokenKind.Identifier || Tok.Kind == SqlTokenKind.Variable || (Tok.Kind == SqlTokenKind.Word && !Starters.Contains(Tok.Text)))) _p++;
        }

        private TsqlStatement Block(string kind)
        {
            var block = new TsqlStatement(TsqlStatementKind.Block);
            while (true)
            {
                SkipSemicolons();
                if (Tok == null) throw new TsqlException(102, "Incorrect syntax: BEGIN without END.", 15);
                if (At("END")) { _p++; if (kind != null && At(kind)) _p++; return block; }
                block.Body.Add(Statement());
            }
        }

        private TsqlStatement Plain()
        {
            var first = Tok;
            var s = new TsqlStatement(TsqlStatementKind.Plain);
            s.Tokens.Add(first); _p++;
            s.Tokens.AddRange(Rest(first.Kind == SqlTokenKind.Word ? first.Upper : ""));
            return s;
        }

        /// <summary>The condition of IF or WHILE: up to the first token that starts a statement.</summary>
        private List<SqlToken> Condition()
        {
            var list = new List<SqlToken>();
            int depth = 0;
            while (Tok != null)
            {
                if (Tok.Kind == SqlTokenKind.Open) depth++;
                if (Tok.Kind == SqlTokenKind.Close) depth--;
                if (depth == 0 && Tok.Kind == SqlTokenKind.Word && Starters.Contains(Tok.Text) && list.Count > 0) break;
                list.Add(Tok); _p++;
            }
            return list;
        }

        /// <summary>The tokens of the statement begun by <paramref name="first"/>, up to its end.</summary>
        private List<SqlToken> Rest(string first)
        {
            var list = new List<SqlToken>();
            int depth = 0, caseDepth = 0;
            bool setSeen = false, selectSeen = first == "SELECT", valuesSeen = false;
            SqlToken prev = _p > 0 ? _t[_p - 1] : null;
            while (Tok != null)
            {
                var k = Tok;
                if (k.Kind == SqlTokenKind.Open) depth++;
                else if (k.Kind == SqlTokenKind.Close) depth--;
                else if (depth == 0 && k.Kind == SqlTokenKind.Semicolon) { _p++; break; }
                else if (k.Is("CASE")) caseDepth++;
                else if (k.Is("END") && caseDepth > 0) { caseDepth--; list.Add(k); _p++; prev = k; continue; }
                else if (depth == 0 && caseDepth == 0 && k.Kind == SqlTokenKind.Word && Starters.Contains(k.Text))
                {
                    string u = k.Upper;
                    bool belongs = false;
                    if (first == "GRANT" || first == "REVOKE" || first == "DENY")
                        belongs = u != "GRANT" && u != "REVOKE" && u != "DENY" && prev != null && (prev.Is(first) || prev.Kind == SqlTokenKind.Comma);
                    else if (u == "SET") belongs = (first == "UPDATE" && !setSeen) || (prev != null && prev.Is("UPDATE"));
                    else if (u == "INSERT" || u == "UPDATE" || u == "DELETE") belongs = prev != null && prev.Is("THEN");
                    else if (u == "SELECT")
                        belongs = prev != null && (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT"))
                            || ((first == "INSERT" || first == "WITH") && !selectSeen && !valuesSeen);
                    if (!belongs) break;
                    if (u == "SET") setSeen = true;
                    if (u == "SELECT") selectSeen = true;
                }
                if (depth == 0 && k.Is("VALUES")) valuesSeen = true;
                list.Add(k); _p++; prev = k;
            }
            return list;
        }
    }
}
