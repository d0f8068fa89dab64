// Stand-in for the vendor's helper library: runs SQL commands (on the command's own connection and transaction).
namespace PeldeRel.HelperLibrary.Interface.Data
{
    using System.Data.SqlClient;

    public interface ICommandExecutionService
    {
        object ExecuteScalar(SqlCommand command);

        int ExecuteNonQuery(SqlCommand command);

        System.Data.DataTable ExecuteDataTable(SqlCommand command);

        void ExecuteWriteToServer(SqlBulkCopy bulkCopy, System.Data.DataTable dataTable);
    }
}
