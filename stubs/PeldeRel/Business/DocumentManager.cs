// Stand-in for the new DMS: the documents of the business layer, the rows of TORDEREL.u_dok_dokumente in the active
// data path's DOKORG database. A data path without a DOKORG.mdf holds no documents. The stand-in's table keeps no
// deleted documents, so withDeleted changes nothing.
namespace PeldeRel.Business
{
    using System.IO;
    using System.Linq;
    using PeldeRel.Business.Retrieval;
    using PeldeRel.Data;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;

    [Service(typeof(IDocumentManager))]
    public class DocumentManager : IDocumentManager
    {
        private readonly ConnectionController connectionController;

        public DocumentManager([ServiceDependency] IConnectionController connectionController)
        {
            this.connectionController = (ConnectionController)connectionController;
        }

        public int GetDocumentCount(IQueryConditions queryConditions, bool withDeleted)
        {
            if (!File.Exists(this.connectionController.DokorgPath))
            {
                return 0;
            }

            var connection = this.connectionController.Dokorg.Connection;
            if (connection.State != System.Data.ConnectionState.Open)
            {
                connection.Open();
            }

            using (var command = connection.CreateCommand())
            {
                var conditions = (queryConditions?.Conditions ?? new QueryConditions().Conditions).ToList();
                command.CommandText = "SELECT COUNT(*) FROM TORDEREL.u_dok_dokumente"
                    + (conditions.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", conditions.Select((c, i) => "[" + c.Key.Replace("]", "]]") + "] = @p" + i)));
                for (var i = 0; i < conditions.Count; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, conditions[i].Value);
                }

                return System.Convert.ToInt32(command.ExecuteScalar());
            }
        }
    }
}
