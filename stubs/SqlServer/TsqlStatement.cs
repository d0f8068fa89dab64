// Stand-in for SQL Server: one parsed T-SQL statement of a batch (control flow kept, the rest as tokens).
using System.Collections.Generic;

namespace SqlServer
{
    internal enum TsqlStatementKind { Plain, Block, If, While, Declare, SetVariable, SetOption, Begin, Commit, Rollback, Return, Break, Continue, Print, RaiseError, Use, TryCatch, Nothing }

    internal sealed class TsqlStatement
    {
        public TsqlStatementKind Kind;
        public List<SqlToken> Tokens = new List<SqlToken>();
        public List<TsqlStatement> Body = new List<TsqlStatement>();
        public TsqlStatement Then, Else;

        public TsqlStatement(TsqlStatementKind kind) { Kind = kind; }
    }
}
