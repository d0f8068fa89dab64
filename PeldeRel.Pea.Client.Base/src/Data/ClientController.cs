/*
 * Reads and updates tax clients in the MANDANT table through a typed table adapter. It flags a
 * client as ignored or not, lists the ignored clients, and looks one up by Guid. Rows become
 * TaxClient objects, with the id parsed as a Guid and the number converted to an unsigned 64-bit
 * value. The connection is taken from the connection controller on first use and kept unless
 * replaced through the property.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

using PeldeRel.Pea.Client.Base.DataSets;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.Data;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Pea.Client.Base.Data
{
  [Service(typeof(IClientController))]
  public class ClientController : IClientController
  {
    private readonly IDbConnectionController dbConnectionController;
    private SqlConnection sqlConnection;

    public SqlConnection SqlConnection
    {
      get { return this.sqlConnection ?? (this.sqlConnection = this.dbConnectionController.GetDbConnection()); }
      set { this.sqlConnection = value; }
    }

    [InjectionConstructor]
    public ClientController([ServiceDependency] IDbConnectionController dbConnectionController)
    {
      this.dbConnectionController = dbConnectionController;
    }

    public void SetIgnoredClient(string clientId, bool isIgnored)
    {
      using (var mantantTableAdapter = new DataSetClientTableAdapters.MANDANTTableAdapter())
      {
        using (var dataSetClient = new DataSetClient())
        {
          mantantTableAdapter.Connection = this.SqlConnection;
          // The flag is stored as text: bool.ToString with the invariant culture gives True or
          // False, independent of the user's locale.
          mantantTableAdapter.UpdateIgnoreState(isIgnored.ToString(CultureInfo.InvariantCulture), clientId);
        }
      }
    }

    public BindingList<ITaxClient> GetIgnoredClients()
    {
      var taxClients = new BindingList<ITaxClient>();
      using (var mantantTableAdapter = new DataSetClientTableAdapters.MANDANTTableAdapter())
      {
        using (var dataSetClient = new DataSetClient())
        {
          mantantTableAdapter.Connection = this.SqlConnection;

          // Only the rows this query marks as ignored are returned; an empty table gives an empty
          // list.
          DataSetClient.MANDANTDataTable dataTable = mantantTableAdapter.GetDataByIgnoreTrue();
          foreach (DataSetClient.MANDANTRow mandantRow in dataTable)
          {
            // new Guid throws FormatException when MANDANT_ID is not Guid text, and
            // Convert.ToUInt64 throws when NUMMER is negative or not numeric, so one bad row ends
            // the whole call.
            var taxClient = new TaxClient
            {
              Id = new Guid(mandantRow.MANDANT_ID),
              Name = mandantRow.MANDANT_NAME,
              Number = Convert.ToUInt64(mandantRow.NUMMER)
            };

            taxClients.Add(taxClient);
          }
        }
      }

      return taxClients;
    }

    public ITaxClient GetClientByGuid(Guid clientGuid)
    {
      using (var mantantTableAdapter = new DataSetClientTableAdapters.MANDANTTableAdapter())
      {
        using (var dataSetClient = new DataSetClient())
        {
          mantantTableAdapter.Connection = this.SqlConnection;

          // The Guid is passed in its default text form, lower-case with hyphens; only the first
          // matching row is used.
          DataSetClient.MANDANTRow dataRow = mantantTableAdapter.GetClientByGuid(clientGuid.ToString()).FirstOrDefault();
          if (dataRow != null)
          {
            return new TaxClient
            {
              Id = new Guid(dataRow.MANDANT_ID),
              Name = dataRow.MANDANT_NAME,
              Number = Convert.ToUInt64(dataRow.NUMMER)
            };
          }
        }
      }

      // Null when no row matches the Guid.
      return null;
    }
  }
}
