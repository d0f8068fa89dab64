// Stand-in for the DEO browse business object: runs its statement with SqlClient on the named database of the
// SQL Server this machine's setting TORDEREL.Deo.ConnectionString points at (appSettings or environment; the
// database name replaces its Initial Catalog), keeps the rows and walks them.
namespace TORDEREL.Deo.Basis
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using TORDEREL.Deo.Interface;

    public class DeoBrowseBo : IDeoDirectAccess, IDeoBoRead, IDisposable
    {
        public const string ConnectionStringSetting = "TORDEREL.Deo.ConnectionString";

        private string databaseName;
        private string statement;
        private DataTable rows;
        private int position = -1;

        public DeoDirectAccessError SetDBName(string databaseName)
        {
            if (string.IsNullOrEmpty(databaseName))
            {
                return DeoDirectAccessError.NoDatabase;
            }

            this.databaseName = databaseName;
            return DeoDirectAccessError.Okay;
        }

        public DeoDirectAccessError SetStatement(string statement)
        {
            if (string.IsNullOrEmpty(statement))
            {
                return DeoDirectAccessError.NoStatement;
            }

            this.statement = statement;
            return DeoDirectAccessError.Okay;
        }

        public DeoDirectAccessError Execute(bool forUpdate, bool asynchronous)
        {
            if (this.databaseName == null)
            {
                return DeoDirectAccessError.NoDatabase;
            }

            if (this.statement == null)
            {
                return DeoDirectAccessError.NoStatement;
            }

            string connectionString = ConfigurationManager.AppSettings[ConnectionStringSetting] ?? Environment.GetEnvironmentVariable(ConnectionStringSetting);
            if (string.IsNullOrEmpty(connectionString))
            {
                return DeoDirectAccessError.ExecuteFailed;
            }

            var builder = new SqlConnectionStringBuilder(connectionString) { InitialCatalog = this.databaseName };
            try
            {
                using (var connection = new SqlConnection(builder.ConnectionString))
                using (var adapter = new SqlDataAdapter(this.statement, connection))
                {
                    var table = new DataTable();
                    adapter.Fill(table);
                    this.rows = table;
                    this.position = -1;
                    return DeoDirectAccessError.Okay;
                }
            }
            catch (SqlException)
            {
                return DeoDirectAccessError.ExecuteFailed;
            }
        }

        public int GetCount()
        {
            return this.rows == null ? 0 : this.rows.Rows.Count;
        }

        public DeoBoError Move(DeoBoMove move, string[] autoCloseTableNames)
        {
            if (this.rows == null)
            {
                return DeoBoError.NotExecuted;
            }

            int count = this.rows.Rows.Count;
            switch (move)
            {
                case DeoBoMove.First: this.position = 0; break;
                case DeoBoMove.Next: this.position++; break;
                case DeoBoMove.Previous: this.position--; break;
                case DeoBoMove.Last: this.position = count - 1; break;
            }

            return this.position >= 0 && this.position < count ? DeoBoError.Okay : DeoBoError.EndOfData;
        }

        public DeoBoError GetValue(string fieldName, out object value)
        {
            value = null;
            if (this.rows == null || this.position < 0 || this.position >= this.rows.Rows.Count)
            {
                return DeoBoError.NotExecuted;
            }

            if (!this.rows.Columns.Contains(fieldName))
            {
                return DeoBoError.UnknownField;
            }

            object cell = this.rows.Rows[this.position][fieldName];
            value = cell == DBNull.Value ? null : cell;
            return DeoBoError.Okay;
        }

        public DeoBoError GetValue(string fieldName, out string value)
        {
            DeoBoError result = this.GetValue(fieldName, out object cell);
            value = cell == null ? null : Convert.ToString(cell, System.Globalization.CultureInfo.InvariantCulture);
            return result;
        }

        public void Dispose()
        {
            this.rows = null;
        }
    }
}
