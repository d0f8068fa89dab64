// Stand-in for the new DMS: the documents' revisions. The stand-in keeps each imported document as its one revision
// (DOKORG's TORDEREL.u_dok_dokumente), all of them visible to the user.
namespace PeldeRel.Business.Revision
{
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IRevisionManager))]
    public class RevisionManager : IRevisionManager
    {
        private readonly ConnectionController connectionController;

        public RevisionManager([ServiceDependency] IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public int GetCountOfRevisionsForUser()
        {
            using (var command = DokorgTables.Ensure(this.connectionController).CreateCommand())
            {
                command.CommandText = "SELECT COUNT(*) FROM TORDEREL.u_dok_dokumente";
                return System.Convert.ToInt32(command.ExecuteScalar());
            }
        }
    }
}
