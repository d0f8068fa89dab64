/*
 * Creates connection handlers for four targets: the default database, the old archive reached
 * through DbPathDmsClassic, Dokorg, and Dokorg admin.
 */
using PeldeRel.HelperLibrary.Interface.Data;

namespace PeldeRel.Migration.Service.Interface.Data
{
    public interface IConnectionController
    {
        string DbPathDmsClassic { get; set; }
        
        IConnectionHandler CreateConnection();

        IConnectionHandler CreateDmsClassicConnection();

        IConnectionHandler CreateDokorgConnection();

        IConnectionHandler CreateDokorgAdminConnection();
    }
}
