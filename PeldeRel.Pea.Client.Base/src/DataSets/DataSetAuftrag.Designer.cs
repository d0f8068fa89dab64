// The typed DataSet of the assignment mappings (table smartfix.AUFTRAG of the PEA database: document type -> order
// or service type, as default or user rows) and its table adapter; the designer's generated code is missing, this is
// its plainest working form. The table's schema: ..\..\Database\PEA.sql.
namespace PeldeRel.Pea.Client.Base.DataSets
{
    using System;
    using System.Data;

    public class DataSetAuftrag : DataSet
    {
        public DataSetAuftrag()
        {
            this.DataSetName = "DataSetAuftrag";
            this.AUFTRAG = new AUFTRAGDataTable();
            this.Tables.Add(this.AUFTRAG);
        }

        public AUFTRAGDataTable AUFTRAG { get; }

        /// <summary>The table smartfix.AUFTRAG.</summary>
        public class AUFTRAGDataTable : TypedTableBase<AUFTRAGRow>
        {
            public AUFTRAGDataTable()
            {
                this.TableName = "AUFTRAG";
                this.Columns.Add("ID", typeof(int));
                this.Columns.Add("Doktyp_ID", typeof(int));
                this.Columns.Add("Art", typeof(short));
                this.Columns.Add("Art_ID", typeof(string));
                this.Columns.Add("Origin", typeof(short));
            }

            protected override Type GetRowType() => typeof(AUFTRAGRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new AUFTRAGRow(builder);

            protected override DataTable CreateInstance() => new AUFTRAGDataTable();
        }

        /// <summary>A row of smartfix.AUFTRAG.</summary>
        public class AUFTRAGRow : DataRow
        {
            internal AUFTRAGRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int ID => (int)this["ID"];

            public int Doktyp_ID => (int)this["Doktyp_ID"];

            public short Art => (short)this["Art"];

            public string Art_ID => (string)this["Art_ID"];
        }
    }
}

namespace PeldeRel.Pea.Client.Base.DataSetAuftragTableAdapters
{
    using PeldeRel.Pea.Client.Base.DataSets;

    public class AUFTRAGTableAdapter : PeaTableAdapter
    {
        private const string Columns = "SELECT ID, Doktyp_ID, Art, Art_ID, Origin FROM smartfix.AUFTRAG";

        public DataSetAuftrag.AUFTRAGDataTable GetMappings(short origin) =>
            this.Fill(new DataSetAuftrag.AUFTRAGDataTable(), Columns + " WHERE Origin = @p0 ORDER BY Doktyp_ID, ID", origin);

        public DataSetAuftrag.AUFTRAGDataTable GetArtByDoktypId(int doktypId, short origin) =>
            this.Fill(new DataSetAuftrag.AUFTRAGDataTable(), Columns + " WHERE Doktyp_ID = @p0 AND Origin = @p1 ORDER BY ID", doktypId, origin);

        public int UpdateMapping(string artId, short art, int doktypId, int id, short origin) =>
            this.NonQuery("UPDATE smartfix.AUFTRAG SET Art_ID = @p0, Art = @p1, Doktyp_ID = @p2 WHERE ID = @p3 AND Origin = @p4", artId, art, doktypId, id, origin);

        public int AddMapping(int doktypId, string artId, short art, short origin) =>
            this.NonQuery("INSERT INTO smartfix.AUFTRAG (Doktyp_ID, Art_ID, Art, Origin) VALUES (@p0, @p1, @p2, @p3)", doktypId, artId, art, origin);

        public int DeleteMappings(short origin) => this.NonQuery("DELETE FROM smartfix.AUFTRAG WHERE Origin = @p0", origin);
    }
}
