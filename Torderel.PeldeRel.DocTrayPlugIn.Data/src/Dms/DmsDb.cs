/*
 * The typed data set of the DMS database that DmsDataAccess.CheckUserId fills: the user table XSUSR_Schema, and its
 * table adapter, whose FillBy loads the users of one personnel number (PNR) on the adapter's connection and answers
 * how many rows it loaded. Written from its caller in 117.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Dms
{
    using System.Data;

    public class DmsDb : DataSet
    {
        public DmsDb()
        {
            this.DataSetName = "DmsDb";
            this.Tables.Add(this.XSUSR_Schema);
        }

        public DataTable XSUSR_Schema { get; } = new DataTable("XSUSR_Schema");
    }
}

namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Dms.DmsDbTableAdapters
{
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;

    public class XSUSR_SchemaTableAdapter : Component
    {
        public SqlConnection Connection { get; set; }

        public int FillBy(DataTable dataTable, string pnr)
        {
            using (var adapter = new SqlDataAdapter("SELECT * FROM [dbo].[XSUSR_Schema] WHERE PNR = @PNR", this.Connection))
            {
                adapter.SelectCommand.Parameters.AddWithValue("@PNR", (object)pnr ?? System.DBNull.Value);
                dataTable.Clear();
                return adapter.Fill(dataTable);
            }
        }
    }
}
