// The typed DataSet of the clients in the PEA matching database (table smartfix.MANDANT, with its IGNORE flag: the
// clients PEA leaves out) and its table adapter; the designer's generated code is missing, this is its plainest working
// form. The table's schema: ..\..\..\PeldeRel.Pea.MatchingData.Data\Database\PEA.sql.
namespace PeldeRel.Pea.Client.Base.DataSets
{
    using System;
    using System.Data;

    public class DataSetClient : DataSet
    {
        public DataSetClient()
        {
            this.DataSetName = "DataSetClient";
            this.MANDANT = new MANDANTDataTable();
            this.Tables.Add(this.MANDANT);
        }

        public MANDANTDataTable MANDANT { get; }

        /// <summary>The columns of smartfix.MANDANT the client settings read.</summary>
        public class MANDANTDataTable : TypedTableBase<MANDANTRow>
        {
            public MANDANTDataTable()
            {
                this.TableName = "MANDANT";
                this.Columns.Add("MANDANT_ID", typeof(string));
                this.Columns.Add("MANDANT_NAME", typeof(string));
                this.Columns.Add("NUMMER", typeof(string));
                this.Columns.Add("IGNORE", typeof(string));
            }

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

            public string MANDANT_ID => (string)this["MANDANT_ID"];

            public string MANDANT_NAME => (string)this["MANDANT_NAME"];

            public string NUMMER => (string)this["NUMMER"];
        }
    }
}

namespace PeldeRel.Pea.Client.Base.DataSetClientTableAdapters
{
    using PeldeRel.Pea.Client.Base.DataSets;

    public class MANDANTTableAdapter : PeaTableAdapter
    {
        private const string Columns = "SELECT MANDANT_ID, MANDANT_NAME, NUMMER, IGNORE FROM smartfix.MANDANT";

        public int UpdateIgnoreState(string ignore, string mandantId) =>
            this.NonQuery("UPDATE smartfix.MANDANT SET IGNORE = @p0 WHERE MANDANT_ID = @p1", ignore, mandantId);

        public DataSetClient.MANDANTDataTable GetDataByIgnoreTrue() =>
            this.Fill(new DataSetClient.MANDANTDataTable(), Columns + " WHERE IGNORE = 'True' ORDER BY NUMMER");

        public DataSetClient.MANDANTDataTable GetClientByGuid(string mandantId) =>
            this.Fill(new DataSetClient.MANDANTDataTable(), Columns + " WHERE MANDANT_ID = @p0", mandantId);
    }
}
