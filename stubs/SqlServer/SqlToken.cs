// Stand-in for SQL Server: one token of a T-SQL batch.
namespace SqlServer
{
    internal enum SqlTokenKind { Word, Identifier, String, Number, Binary, Variable, Operator, Open, Close, Comma, Semicolon, Dot }

    internal sealed class SqlToken
    {
        public SqlTokenKind Kind;
        /// <summary>Words and numbers as written; identifiers and strings without their quotes.</summary>
        public string Text;

        public SqlToken(SqlTokenKind kind, string text) { Kind = kind; Text = text; }

        public bool Is(string word) => (Kind == SqlTokenKind.Word) && string.Equals(Text, word, System.StringComparison.OrdinalIgnoreCase);

        /// <summary>A word or an identifier: a name.</summary>
        public bool IsName => Kind == SqlTokenKind.Word || Kind == SqlTokenKind.Identifier;

        public string Upper => Text.ToUpperInvariant();

        public override string ToString() => Render();

        /// <summary>The token as T-SQL writes it (to keep a routine's text).</summary>
        public string RenderTsql()
        {
            switch (Kind)
            {
                case SqlTokenKind.Identifier: return "[" + Text.Replace("]", "]]") + "]";
                case SqlTokenKind.String: return "N'" + Text.Replace("'", "''") + "'";
                case SqlTokenKind.Binary: return "0x" + Text;
                default: return Text;
            }
        }

        /// <summary>The token as SQLite reads it.</summary>
        public string Render()
        {
            switch (Kind)
            {
                case SqlTokenKind.Identifier: return "\"" + Text.Replace("\"", "\"\"") + "\"";
                case SqlTokenKind.String: return "'" + Text.Replace("'", "''") + "'";
                case SqlTokenKind.Binary: return "X'" + Text + "'";
                case SqlTokenKind.Word when Text.StartsWith("#"): return "\"" + Text + "\"";
                default: return Text;
            }
        }
    }
}
