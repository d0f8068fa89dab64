// The common part of the configuration tool's table adapters: the connection they are given, filling a typed table
// from a query, running a statement with its values as parameters @p0, @p1, ... and writing a table's changed rows
// back. A closed connection is opened for the call and closed again; an open one stays open.
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace PeldeRel.Configuration.Data.Database
{
    public abstract class TableAdapterBase : System.ComponentModel.Component
    {
        public SqlConnection Connection { get; set; }

        /// <summary>
        /// With the default true, FillTable empties the table before each fill; false lets repeated
        /// fills add to or merge with the rows already loaded.
        /// </summary>
        public bool ClearBeforeFill { get; set; } = true;

        protected int FillTable(DataTable dataTable, string sql, params object[] values)
        {
            if (ClearBeforeFill)
            {
                dataTable.Clear();
            }

            using (SqlCommand command = CreateCommand(sql, values))
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                // Fill runs inside Open, so a connection that was closed is opened for this one
                // call and closed again afterwards.
                return Open(() => adapter.Fill(dataTable));
            }
        }

        protected int Execute(string sql, params object[] values)
        {
            using (SqlCommand command = CreateCommand(sql, values))
            {
                return Open(command.ExecuteNonQuery);
            }
        }

        /// <summary>Writes added, changed and deleted rows back to the table, finding each by its key column.</summary>
        protected int UpdateRows(DataRow[] rows, string table, string keyColumn)
        {
            int count = 0;
            foreach (DataRow row in rows)
            {
                // The key column is left out of the column list for changed rows, so it never
                // appears in the SET list; added rows keep it so the INSERT can supply the key.
                DataColumn[] columns = row.Table.Columns.Cast<DataColumn>().Where(c => c.ColumnName != keyColumn || row.RowState == DataRowState.Added).ToArray();
                if (row.RowState == DataRowState.Added)
                {
                    // Null cells are dropped from the INSERT. Example: columns Id, Name, Note with
                    // Note null give INSERT INTO t (Id, Name) VALUES (@p0, @p1).
                    columns = columns.Where(c => !row.IsNull(c)).ToArray();
                    count += Execute("INSERT INTO " + table + " (" + string.Join(", ", columns.Select(c => c.ColumnName)) + ") VALUES (" + string.Join(", ", columns.Select((c, i) => "@p" + i)) + ")", columns.Select(c => row[c]).ToArray());
                }
                else if (row.RowState == DataRowState.Modified)
                {
                    // The key's original value is appended last, so a row whose key was edited in
                    // memory still finds its stored row. Example: three non-key columns give SET a
                    // = @p0, b = @p1, c = @p2 WHERE key = @p3.
                    object[] values = columns.Select(c => row[c]).Concat(new[] { row[keyColumn, DataRowVersion.Original] }).ToArray();
                    count += Execute("UPDATE " + table + " SET " + string.Join(", ", columns.Select((c, i) => c.ColumnName + " = @p" + i)) + " WHERE " + keyColumn + " = @p" + columns.Length, values);
                }
                else if (row.RowState == DataRowState.Deleted)
                {
                    // A deleted row keeps only its original version, so reading the current key
                    // would throw.
                    count += Execute("DELETE FROM " + table + " WHERE " + keyColumn + " = @p0", row[keyColumn, DataRowVersion.Original]);
                }
                else
                {
                    // Unchanged and detached rows send nothing, add nothing to the count and keep
                    // their state.
                    continue;
                }

                // Each row is accepted right after its own statement, so if a later row throws,
                // the earlier rows are already marked as saved.
                row.AcceptChanges();
            }

            return count;
        }

        private SqlCommand CreateCommand(string sql, object[] values)
        {
            SqlCommand command = new SqlCommand(sql, Connection);
            for (int i = 0; i < values.Length; i++)
            {
                // Names follow each value's position in the array, matching the @p0, @p1
                // placeholders; a C# null is sent as DBNull.Value.
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }

            return command;
        }

        private int Open(Func<int> action)
        {
            // Only the Closed state counts, so any other state leaves the connection untouched.
            bool wasClosed = Connection.State == ConnectionState.Closed;
            if (wasClosed)
            {
                Connection.Open();
            }

            try
            {
                return action();
            }
            finally
            {
                // The connection is closed only when this call opened it, and this runs even when
                // the action throws.
                if (wasClosed)
                {
                    Connection.Close();
                }
            }
        }
    }
}
