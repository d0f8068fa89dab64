// The common part of the table adapters of 053's typed DataSets (the designer's generated code is missing): the
// connection the caller sets, and commands that run with their values as parameters @p0, @p1, ... on it.
namespace PeldeRel.Pea.Client.Base.DataSets
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;

    public abstract class PeaTableAdapter : Component
    {
        public SqlConnection Connection { get; set; }

        protected int NonQuery(string sql, params object[] values)
        {
            using (var command = this.Command(sql, values))
            {
                bool open = this.Connection.State == ConnectionState.Open;
                if (!open)
                {
                    this.Connection.Open();
                }

                try
                {
                    return command.ExecuteNonQuery();
                }
                finally
                {
                    if (!open)
                    {
                        this.Connection.Close();
                    }
                }
            }
        }

        protected T Fill<T>(T dataTable, string sql, params object[] values) where T : DataTable
        {
            using (var command = this.Command(sql, values))
            using (var adapter = new SqlDataAdapter(command))
            {
                adapter.Fill(dataTable);
            }

            return dataTable;
        }

        private SqlCommand Command(string sql, object[] values)
        {
            var command = new SqlCommand(sql, this.Connection);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }

            return command;
        }
    }
}
