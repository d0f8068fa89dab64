/*
 * Reads the document-type groups with one plain SQL query into DocumentTypeGroup objects. The
 * connection comes lazily from the connection controller, is disposed by the query's using block
 * and then cleared, so every call fetches a connection again. An empty table yields null, not an
 * empty list.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.Data;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Pea.Client.Base.Data
{
  [Service(typeof(IDocTypeGroupController))]
  public class DocTypeGroupController : IDocTypeGroupController
  {
    private SqlConnection peaDbConnection;
    public SqlConnection PeaDbConnection
    {
      get { return this.peaDbConnection ?? (this.peaDbConnection = this.connectionController.GetDbConnection()); }
      set { this.peaDbConnection = value; }
    }
    private readonly IDbConnectionController connectionController;

    [InjectionConstructor]
    public DocTypeGroupController([ServiceDependency] IDbConnectionController connectionController)
    {
      this.connectionController = connectionController;
    }

    public IList<DocumentTypeGroup> GetDocTypeGroups()
    {
      // No ORDER BY: rows come in the order the database returns them, and SortOrder carries the
      // intended order for callers.
      const string strSqlJoker = "SELECT [Id], [DisplayName], [SortOrder] FROM [smartfix].[DOKTYP_GRUPPEN]";

      try
      {
        using (SqlConnection connection = this.PeaDbConnection)
        {
          if (connection.State != ConnectionState.Open)
          {
            connection.Open();
          }

          using (var sqlCommand = new SqlCommand(strSqlJoker, connection))
          {
            using (SqlDataReader reader = sqlCommand.ExecuteReader())
            {
              // The list is built while the reader is open; the reader, command and connection are
              // disposed as the return leaves the using blocks.
              return this.ReadDocTypeGroups(reader);
            }
          }
        }
      }
      finally
      {
        // Runs after the using block has disposed the connection, and on failure too, so the next
        // read of the property fetches from the controller again.
        this.PeaDbConnection = null;
      }
    }

    private IList<DocumentTypeGroup> ReadDocTypeGroups(SqlDataReader sqlDataReader)
    {
      if (!sqlDataReader.HasRows)
      {
        // Callers must handle null, since a table without rows returns no list at all.
        return null;
      }

      IList<DocumentTypeGroup> docTypeGroupList = new List<DocumentTypeGroup>();
      while (sqlDataReader.Read())
      {
        // GetInt32 and GetString throw on a NULL column value, which ends the whole read.
        var docTypeGroup = new DocumentTypeGroup
        {
          Id = sqlDataReader.GetInt32(0),
          Description = sqlDataReader.GetString(1),
          SortOrder = sqlDataReader.GetInt32(2)
        };
        docTypeGroupList.Add(docTypeGroup);
      }

      return docTypeGroupList;
    }
  }
}
