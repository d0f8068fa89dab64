// Stand-in for the new DMS: the migration information kept in the document database (DOKORG's
// torderel.u_dok_migrationinfos, where the engine stores the import folder's files on activation), read back into the
// migration logger's error and change lists; where the database holds no such file the lists stay as they are.
namespace PeldeRel.Business.Migration
{
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using PeldeRel.Base.Interface.Data;
    using PeldeRel.Business.Indexing;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IMigrationInformationManager))]
    public class MigrationInformationManager : IMigrationInformationManager
    {
        private readonly IMigrationLogger migrationLogger;
        private readonly IConnectionController connectionController;

        public MigrationInformationManager([ServiceDependency] IMigrationLogger migrationLogger, [ServiceDependency] IConnectionController connectionController)
        {
            this.migrationLogger = migrationLogger;
            this.connectionController = connectionController;
        }

        public void ReadErrorsFromDb() => this.Read(this.migrationLogger.LogErrorFileName, this.migrationLogger.DocumentErrorList);

        public void ReadChangesFromDb() => this.Read(this.migrationLogger.LogChangedFileName, this.migrationLogger.DocumentChangedList);

        private void Read(string name, List<MigrationLog> list)
        {
            using (var connection = this.connectionController.CreateDocumentConnection())
            using (var command = new SqlCommand("SELECT wert FROM torderel.u_dok_migrationinfos WHERE name = @name", connection.SqlConnection))
            {
                command.Parameters.AddWithValue("name", name);
                if (!(command.ExecuteScalar() is string xml))
                {
                    return;
                }

                var entries = this.migrationLogger.ReadList(xml);
                lock (list)
                {
                    list.Clear();
                    list.AddRange(entries);
                }
            }
        }
    }
}
