// Stand-in for SQL Server: the columns and rows of one SELECT, typed for TDS.
using System.Collections.Generic;
using System.Linq;

namespace SqlServer
{
    internal sealed class ResultSet
    {
        public readonly List<string> Names = new List<string>();
        public readonly List<string> Declared = new List<string>();
        public readonly List<object[]> Rows = new List<object[]>();
        private List<TdsType> _types;

        /// <summary>Each column's TDS type: the declared T-SQL type of a table column, else inferred from the values.</summary>
        public List<TdsType> Types
        {
            get
            {
                if (_types == null)
                {
                    _types = new List<TdsType>();
                    for (int i = 0; i < Names.Count; i++)
                        _types.Add(TdsType.FromDeclared(Declared[i]) ?? TdsType.Infer(Rows.Select(r => r[i])));
                }
                return _types;
            }
        }
    }
}
