/*
 * The high-level Saperion queries: a cursor over a table (all rows, a condition or an SQL statement) and the
 * document id a mask selects.
 */
using System;

namespace Torderel.PeldeRel.Shared.Saperion
{
    public interface ISaperionQueries : IDisposable
    {
        ICursor SelectQuery(string table);

        ICursor SelectQuery(string table, string condition);

        ICursor SelectSql(string table, string statement);

        string SelectDoc(string table, string mask);

        string SelectDoc(string table, string mask, string condition);
    }
}
