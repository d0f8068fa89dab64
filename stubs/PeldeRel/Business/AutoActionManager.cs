// Stand-in for the new DMS: the automatic actions queued for documents, TORDEREL.u_dok_autoaktionen (uniquedokid,
// aktion, erstellt) in the data path's DOKORG database; the full-text action is queued once for every document of
// u_dok_dokumente that has none queued.
namespace PeldeRel.Business
{
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IAutoActionManager))]
    public class AutoActionManager : IAutoActionManager
    {
        public const string FullText = "Volltext";

        private readonly ConnectionController connectionController;

        public AutoActionManager([ServiceDependency] IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public void InsertFullTextAutoActionForAllDocuments()
        {
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "INSERT INTO TORDEREL.u_dok_autoaktionen (uniquedokid, aktion, erstellt) SELECT d.uniquedokid, @action, @now FROM TORDEREL.u_dok_dokumente d "
                    + "WHERE NOT EXISTS (SELECT 1 FROM TORDEREL.u_dok_autoaktionen a WHERE a.uniquedokid = d.uniquedokid AND a.aktion = @action)";
                command.Parameters.AddWithValue("@action", FullText);
                command.Parameters.AddWithValue("@now", System.DateTime.Now);
                command.ExecuteNonQuery();
            }
        }
    }
}
