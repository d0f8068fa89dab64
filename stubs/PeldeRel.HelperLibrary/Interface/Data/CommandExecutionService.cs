// Stand-in for the vendor's helper library: runs SQL commands through ADO.NET; DBNull comes back as null.
namespace PeldeRel.HelperLibrary.Interface.Data
{
    using System;
    using System.Data.SqlClient;
    using Torderel.Framework.PlugInModel;

    [Service(typeof(ICommandExecutionService))]
    public class CommandExecutionService : ICommandExecutionService
    {
        public object ExecuteScalar(SqlCommand command)
        {
            var value = command.ExecuteScalar();
            return value == DBNull.Value ? null : value;
        }

        public int ExecuteNonQuery(SqlCommand command) => command.ExecuteNonQuery();

        public System.Data.DataTable ExecuteDataTable(SqlCommand command)
        {
            var table = new System.Data.DataTable();
            using (var reader = command.ExecuteReader())
            {
                table.Load(reader);
            }

            return table;
        }

        public void ExecuteWriteToServer(SqlBulkCopy bulkCopy, System.Data.DataTable dataTable) => bulkCopy.WriteToServer(dataTable);
    }
}
