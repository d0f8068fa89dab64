// Stand-in for the vendor framework's managed SQL connection.
namespace Torderel.Framework.Data
{
    using System;
    using System.Data.SqlClient;

    public interface ITorderelSqlConnection : IDisposable
    {
        string Key { get; }

        ConnectionConfiguration Configuration { get; }

        SqlConnection Connection { get; }
    }
}
