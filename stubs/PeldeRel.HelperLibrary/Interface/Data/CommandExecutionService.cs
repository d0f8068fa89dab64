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
    }
}
