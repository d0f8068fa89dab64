// The typed DataSet of the PEA matching database (tables smartfix.MANDANT and smartfix.INSTITUTION) and its table
// adapters, which the designer generated from the database schema (its .xsd is missing): the plainest working form, over
// System.Data.SqlClient. The schema of both tables: ..\Database\PEA.sql.
namespace Database
{
    using System;
    using System.Data;

    public class DataSetPEA : DataSet
    {
        public DataSetPEA()
        {
            this.DataSetName = "DataSetPEA";
            this.MANDANT = new MANDANTDataTable();
            this.INSTITUTION = new INSTITUTIONDataTable();
            this.Tables.Add(this.MANDANT);
            this.Tables.Add(this.INSTITUTION);
        }

        public MANDANTDataTable MANDANT { get; }

        public INSTITUTIONDataTable INSTITUTION { get; }

        /// <summary>The table smartfix.MANDANT.</summary>
        public class MANDANTDataTable : TypedTableBase<MANDANTRow>
        {
            public MANDANTDataTable()
            {
                this.TableName = "MANDANT";
                this.Columns.Add("MANDANT_ID", typeof(string));
                this.Columns.Add("MANDANT_NAME", typeof(string));
                this.Columns.Add("ADRESSAT_ID", typeof(string));
                this.Columns.Add("NUMMER", typeof(string));
                this.Columns.Add("KANZ_MDT", typeof(string));
                this.Columns.Add("IGNORE", typeof(string));
                this.Columns.Add("TYPE", typeof(int));
                this.Columns.Add("LASTUPDATE", typeof(System.DateTime));
                this.Columns.Add("NACHNAME", typeof(string));
                this.Columns.Add("VORNAME", typeof(string));
                this.Columns.Add("PLZ", typeof(string));
                this.Columns.Add("ORT", typeof(string));
                this.Columns.Add("STRASSE_POSTFACH", typeof(string));
                this.Columns.Add("TELEFON", typeof(string));
                this.Columns.Add("TELEFAX", typeof(string));
                this.Columns.Add("MOBILTELEFON", typeof(string));
                this.Columns.Add("EMAIL", typeof(string));
                this.Columns.Add("INTERNET", typeof(string));
                this.Columns.Add("SONSTIGES_MEDIUM", typeof(string));
                this.Columns.Add("STEUER_NR", typeof(string));
            }

            public int Count => this.Rows.Count;

            public MANDANTRow NewMANDANTRow() => (MANDANTRow)this.NewRow();

            public void AddMANDANTRow(MANDANTRow row) => this.Rows.Add(row);

            protected override Type GetRowType() => typeof(MANDANTRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new MANDANTRow(builder);

            protected override DataTable CreateInstance() => new MANDANTDataTable();
        }

        /// <summary>A row of smartfix.MANDANT.</summary>
        public class MANDANTRow : DataRow
        {
            internal MANDANTRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string MANDANT_ID
            {
                get { return (string)this["MANDANT_ID"]; }
                set { this["MANDANT_ID"] = value; }
            }

            public string MANDANT_NAME
            {
                get { return (string)this["MANDANT_NAME"]; }
                set { this["MANDANT_NAME"] = value; }
            }

            public string ADRESSAT_ID
            {
                get { return (string)this["ADRESSAT_ID"]; }
                set { this["ADRESSAT_ID"] = value; }
            }

            public string NUMMER
            {
                get { return (string)this["NUMMER"]; }
                set { this["NUMMER"] = value; }
            }

            public string KANZ_MDT
            {
                get { return (string)this["KANZ_MDT"]; }
                set { this["KANZ_MDT"] = value; }
            }

            public string IGNORE
            {
                get { return (string)this["IGNORE"]; }
                set { this["IGNORE"] = value; }
            }

            public int TYPE
            {
                get { return (int)this["TYPE"]; }
                set { this["TYPE"] = value; }
            }

            public System.DateTime LASTUPDATE
            {
                get { return (System.DateTime)this["LASTUPDATE"]; }
                set { this["LASTUPDATE"] = value; }
            }

            public string NACHNAME
            {
                get { return (string)this["NACHNAME"]; }
                set { this["NACHNAME"] = value; }
            }

            public string VORNAME
            {
                get { return (string)this["VORNAME"]; }
                set { this["VORNAME"] = value; }
            }

            public string PLZ
            {
                get { return (string)this["PLZ"]; }
                set { this["PLZ"] = value; }
            }

            public string ORT
            {
                get { return (string)this["ORT"]; }
                set { this["ORT"] = value; }
            }

            public string STRASSE_POSTFACH
            {
                get { return (string)this["STRASSE_POSTFACH"]; }
                set { this["STRASSE_POSTFACH"] = value; }
            }

            public string TELEFON
            {
                get { return (string)this["TELEFON"]; }
                set { this["TELEFON"] = value; }
            }

            public string TELEFAX
            {
                get { return (string)this["TELEFAX"]; }
                set { this["TELEFAX"] = value; }
            }

            public string MOBILTELEFON
            {
                get { return (string)this["MOBILTELEFON"]; }
                set { this["MOBILTELEFON"] = value; }
            }

            public string EMAIL
            {
                get { return (string)this["EMAIL"]; }
                set { this["EMAIL"] = value; }
            }

            public string INTERNET
            {
                get { return (string)this["INTERNET"]; }
                set { this["INTERNET"] = value; }
            }

            public string SONSTIGES_MEDIUM
            {
                get { return (string)this["SONSTIGES_MEDIUM"]; }
                set { this["SONSTIGES_MEDIUM"] = value; }
            }

            public string STEUER_NR
            {
                get { return (string)this["STEUER_NR"]; }
                set { this["STEUER_NR"] = value; }
            }
        }

        /// <summary>The table smartfix.INSTITUTION.</summary>
        public class INSTITUTIONDataTable : TypedTableBase<INSTITUTIONRow>
        {
            public INSTITUTIONDataTable()
            {
                this.TableName = "INSTITUTION";
                this.Columns.Add("INST_ID", typeof(string));
                this.Columns.Add("INST_ART", typeof(short));
                this.Columns.Add("NUMMER", typeof(string));
                this.Columns.Add("TITEL", typeof(string));
                this.Columns.Add("BEZEICHNUNG", typeof(string));
                this.Columns.Add("PLZ", typeof(string));
                this.Columns.Add("ORT", typeof(string));
                this.Columns.Add("STRASSE_POSTFACH", typeof(string));
                this.Columns.Add("TELEFON", typeof(string));
                this.Columns.Add("TELEFAX", typeof(string));
                this.Columns.Add("EMAIL", typeof(string));
                this.Columns.Add("INTERNET", typeof(string));
                this.Columns.Add("SONSTIGES_MEDIUM", typeof(string));
                this.Columns.Add("LASTUPDATE", typeof(System.DateTime));
            }

            public int Count => this.Rows.Count;

            public INSTITUTIONRow NewINSTITUTIONRow() => (INSTITUTIONRow)this.NewRow();

            public void AddINSTITUTIONRow(INSTITUTIONRow row) => this.Rows.Add(row);

            protected override Type GetRowType() => typeof(INSTITUTIONRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new INSTITUTIONRow(builder);

            protected override DataTable CreateInstance() => new INSTITUTIONDataTable();
        }

        /// <summary>A row of smartfix.INSTITUTION.</summary>
        public class INSTITUTIONRow : DataRow
        {
            internal INSTITUTIONRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string INST_ID
            {
                get { return (string)this["INST_ID"]; }
                set { this["INST_ID"] = value; }
            }

            public short INST_ART
            {
                get { return (short)this["INST_ART"]; }
                set { this["INST_ART"] = value; }
            }

            public string NUMMER
            {
                get { return (string)this["NUMMER"]; }
                set { this["NUMMER"] = value; }
            }

            public string TITEL
            {
                get { return (string)this["TITEL"]; }
                set { this["TITEL"] = value; }
            }

            public string BEZEICHNUNG
            {
                get { return (string)this["BEZEICHNUNG"]; }
                set { this["BEZEICHNUNG"] = value; }
            }

            public string PLZ
            {
                get { return (string)this["PLZ"]; }
                set { this["PLZ"] = value; }
            }

            public string ORT
            {
                get { return (string)this["ORT"]; }
                set { this["ORT"] = value; }
            }

            public string STRASSE_POSTFACH
            {
                get { return (string)this["STRASSE_POSTFACH"]; }
                set { this["STRASSE_POSTFACH"] = value; }
            }

            public string TELEFON
            {
                get { return (string)this["TELEFON"]; }
                set { this["TELEFON"] = value; }
            }

            public string TELEFAX
            {
                get { return (string)this["TELEFAX"]; }
                set { this["TELEFAX"] = value; }
            }

            public string EMAIL
            {
                get { return (string)this["EMAIL"]; }
                set { this["EMAIL"] = value; }
            }

            public string INTERNET
            {
                get { return (string)this["INTERNET"]; }
                set { this["INTERNET"] = value; }
            }

            public string SONSTIGES_MEDIUM
            {
                get { return (string)this["SONSTIGES_MEDIUM"]; }
                set { this["SONSTIGES_MEDIUM"] = value; }
            }

            public System.DateTime LASTUPDATE
            {
                get { return (System.DateTime)this["LASTUPDATE"]; }
                set { this["LASTUPDATE"] = value; }
            }
        }
    }
}

namespace Database.DataSetPEATableAdapters
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    /// <summary>
    /// Common part of the table adapters: the connection (by default the one of the settings), commands that run with
    /// their parameters on it, and Update, which inserts the added rows of a table, deletes its deleted rows by key and
    /// updates its changed rows by key.
    /// </summary>
    public abstract class PeaTableAdapter : Component
    {
        private readonly string table;

        private readonly string key;

        protected PeaTableAdapter(string table, string key)
        {
            this.table = table;
            this.key = key;
        }

        public SqlConnection Connection { get; set; } = new SqlConnection(PeldeRel.Pea.MatchingData.Data.Properties.Settings.Default.C__SOURCES_POSTEINGANGSASSISTENT_CURRENT_DBMAKE_DB_PEAConnectionString);

        protected object Scalar(string sql, params object[] values)
        {
            using (var command = this.Command(sql, values))
            {
                var result = this.Run(command, c => c.ExecuteScalar());
                return result == DBNull.Value ? null : result;
            }
        }

        protected int NonQuery(string sql, params object[] values)
        {
            using (var command = this.Command(sql, values))
            {
                return this.Run(command, c => c.ExecuteNonQuery());
            }
        }

        protected void Fill(DataTable dataTable, string sql, params object[] values)
        {
            using (var command = this.Command(sql, values))
            using (var adapter = new SqlDataAdapter(command))
            {
                adapter.Fill(dataTable);
            }
        }

        protected int UpdateTable(DataTable dataTable)
        {
            var columns = dataTable.Columns.Cast<DataColumn>().ToList();
            using (var adapter = new SqlDataAdapter())
            {
                adapter.InsertCommand = new SqlCommand($"INSERT INTO smartfix.{this.table} ({string.Join(", ", columns.Select(c => c.ColumnName))}) VALUES ({string.Join(", ", columns.Select(c => "@" + c.ColumnName))})", this.Connection);
                adapter.UpdateCommand = new SqlCommand($"UPDATE smartfix.{this.table} SET {string.Join(", ", columns.Select(c => c.ColumnName + " = @" + c.ColumnName))} WHERE {this.key} = @Original_{this.key}", this.Connection);
                adapter.DeleteCommand = new SqlCommand($"DELETE FROM smartfix.{this.table} WHERE {this.key} = @Original_{this.key}", this.Connection);
                foreach (var column in columns)
                {
                    adapter.InsertCommand.Parameters.Add(Parameter("@" + column.ColumnName, column.ColumnName, DataRowVersion.Current));
                    adapter.UpdateCommand.Parameters.Add(Parameter("@" + column.ColumnName, column.ColumnName, DataRowVersion.Current));
                }

                adapter.UpdateCommand.Parameters.Add(Parameter("@Original_" + this.key, this.key, DataRowVersion.Original));
                adapter.DeleteCommand.Parameters.Add(Parameter("@Original_" + this.key, this.key, DataRowVersion.Original));
                return adapter.Update(dataTable);
            }
        }

        private static SqlParameter Parameter(string name, string column, DataRowVersion version)
        {
            return new SqlParameter { ParameterName = name, SourceColumn = column, SourceVersion = version };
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

        private T Run<T>(SqlCommand command, Func<SqlCommand, T> run)
        {
            bool open = this.Connection.State == ConnectionState.Open;
            if (!open)
            {
                this.Connection.Open();
            }

            try
            {
                return run(command);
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

    public class MANDANTTableAdapter : PeaTableAdapter
    {
        public MANDANTTableAdapter()
            : base("MANDANT", "MANDANT_ID")
        {
        }

        public int DeleteAll() => this.NonQuery("DELETE FROM smartfix.MANDANT");

        public object GetLastUpdate() => this.Scalar("SELECT MAX(LASTUPDATE) FROM smartfix.MANDANT");

        public DataSetPEA.MANDANTDataTable GetMandantIdsOfIgnoredClients()
        {
            var dataTable = new DataSetPEA.MANDANTDataTable();
            this.Fill(dataTable, "SELECT DISTINCT MANDANT_ID FROM smartfix.MANDANT WHERE IGNORE = @p0", "True");
            return dataTable;
        }

        public int UpdateIgnoreMandant(string ignore, string mandantId) => this.NonQuery("UPDATE smartfix.MANDANT SET IGNORE = @p0 WHERE MANDANT_ID = @p1", ignore, mandantId);

        public int DeleteByMandantId(string mandantId) => this.NonQuery("DELETE FROM smartfix.MANDANT WHERE MANDANT_ID = @p0", mandantId);

        public int Update(DataSetPEA.MANDANTDataTable dataTable) => this.UpdateTable(dataTable);
    }

    public class INSTITUTIONTableAdapter : PeaTableAdapter
    {
        public INSTITUTIONTableAdapter()
            : base("INSTITUTION", "INST_ID")
        {
        }

        public int DeleteAll() => this.NonQuery("DELETE FROM smartfix.INSTITUTION");

        public object GetLastUpdate() => this.Scalar("SELECT MAX(LASTUPDATE) FROM smartfix.INSTITUTION");

        public int DeleteByInstId(string instId) => this.NonQuery("DELETE FROM smartfix.INSTITUTION WHERE INST_ID = @p0", instId);

        public int SetLastUpdate(DateTime lastUpdate) => this.NonQuery("UPDATE smartfix.INSTITUTION SET LASTUPDATE = @p0", lastUpdate);

        public int Update(DataSetPEA.INSTITUTIONDataTable dataTable) => this.UpdateTable(dataTable);
    }
}
