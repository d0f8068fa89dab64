// Stand-in for SQL Server: splits T-SQL text into tokens (comments dropped).
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServer
{
    internal static class SqlLexer
    {
        public static List<SqlToken> Tokenize(string sql)
        {
            var tokens = new List<SqlToken>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? n : end + 2;
                    continue;
                }
                // The N prefix is dropped, so N'x' and 'x' make the same token and lose their
                // nvarchar or varchar difference.
                if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'') { tokens.Add(new SqlToken(SqlTokenKind.String, Quoted(sql, ref i, '\''))); continue; }
                if (c == '[') { tokens.Add(new SqlToken(SqlTokenKind.Identifier, Quoted(sql, ref i, ']'))); continue; }
                // Always an identifier, as under QUOTED_IDENTIFIER ON; SQL Server reads double
                // quotes as a string delimiter when that setting is OFF.
                if (c == '"') { tokens.Add(new SqlToken(SqlTokenKind.Identifier, Quoted(sql, ref i, '"'))); continue; }
                if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
                {
                    int start = i + 2; i = start;
                    while (i < n && Uri.IsHexDigit(sql[i])) i++;
                    string hex = sql.Substring(start, i - start);
                    tokens.Add(new SqlToken(SqlTokenKind.Binary, hex.Length % 2 == 1 ? "0" + hex : hex));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    int start = i;
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(sql[i])) i++;
                    }
                    tokens.Add(new SqlToken(SqlTokenKind.Number, sql.Substring(start, i - start)));
                    continue;
                }
                if (c == '@' || c == '#' || char.IsLetter(c) || c == '_')
                {
                    int start = i; i++;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                    string word = sql.Substring(start, i - start);
                    tokens.Add(new SqlToken(c == '@' ? SqlTokenKind.Variable : SqlTokenKind.Word, word));
                    continue;
                }
                switch (c)
                {
                    case '(': tokens.Add(new SqlToken(SqlTokenKind.Open, "(")); i++; continue;
                    case ')': tokens.Add(new SqlToken(SqlTokenKind.Close, ")")); i++; continue;
                    case ',': tokens.Add(new SqlToken(SqlTokenKind.Comma, ",")); i++; continue;
                    case ';': tokens.Add(new SqlToken(SqlTokenKind.Semicolon, ";")); i++; continue;
                    case '.': tokens.Add(new SqlToken(SqlTokenKind.Dot, ".")); i++; continue;
                }
                string two = i + 1 < n ? sql.Substring(i, 2) : "";
                if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "!<" || two == "!>" || two == "+=" || two == "-=" || two == "||")
                {
                    tokens.Add(new SqlToken(SqlTokenKind.Operator, two == "!<" ? ">=" : two == "!>" ? "<=" : two));
                    i += 2;
                    continue;
                }
                tokens.Add(new SqlToken(SqlTokenKind.Operator, c.ToString()));
                i++;
            }
            return tokens;
        }

        private static string Quoted(string sql, ref int i, char close)
        {
            var sb = new StringBuilder();
            i++;
            while (i < sql.Length)
            {
                char c = sql[i++];
                if (c == close)
                {
                    if (i < sql.Length && sql[i] == close) { sb.Append(close); i++; continue; }
                    return sb.ToString();
                }
                sb.Append(c);
            }
            throw new TsqlException(105, "Unclosed quotation mark after the character string '" + sb + "'.");
        }
    }
}
