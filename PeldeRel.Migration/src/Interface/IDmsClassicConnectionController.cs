using PeldeRel.HelperLibrary.Interface;
using System.Data.SqlClient;

namespace PeldeRel.Migration.Interface
{
    /// <summary>
    /// Interface for access and connectionhandling to DMS-Classic.
    /// </summary>
    public interface IDmsClassicConnectionController
    {
        /// <summary>
        /// Gets an open connection to DMS-Classic.
        /// </summary>
        /// <returns><see cref="SqlConnection"/> to DMS-Classic.</returns>
        SqlConnection OpenDmsDbConnection();
    }
}
