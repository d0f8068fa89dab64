/*
 * Reads and writes the document-type assignment mappings kept in the AUFTRAG table as user or
 * default rows, through a typed table adapter. GetMappings first builds one empty entry per
 * document type with a raw query. It then fills those entries from user rows, or from default rows
 * when there are no user rows or defaults are requested; writes and deletes touch only user rows.
 * Every public member locks one object, so calls on one instance run one after another.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using PeldeRel.Pea.Client.Base.DataSets;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.Data;
using Torderel.Framework.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Pea.Client.Base.Data
{
  [Service(typeof(IAssignmentMappingController))]
  public class AssignmentMappingController : IAssignmentMappingController
  {
    /// <summary>
    /// Fetched from the connection controller on first read and cached; assigning null makes the
    /// next read fetch again.
    /// </summary>
    private SqlConnection peaDbConnection;
    public SqlConnection PeaDbConnection
    {
      get { return this.peaDbConnection ?? (this.peaDbConnection = this.connectionController.GetDbConnection()); }
      set { this.peaDbConnection = value; }
    }
    private readonly object lockAuftrag = new object();
    private readonly IDbConnectionController connectionController;

    [InjectionConstructor]
    public AssignmentMappingController([ServiceDependency] IDbConnectionController connectionController)
    {
      this.connectionController = connectionController;
    }

    public AssignmentMappingDictionary GetMappings(bool getDefaults)
    {
      lock (this.lockAuftrag)
      {
        var assignmentMappings = new AssignmentMappingDictionary();

        // Runs before the adapter query. It disposes the cached connection and clears the field,
        // so the adapter below reads the property and gets a connection from the controller again.
        this.AddDocTypes(assignmentMappings);

        using (var auftragTableAdapter = new DataSetAuftragTableAdapters.AUFTRAGTableAdapter())
        {
          auftragTableAdapter.Connection = this.PeaDbConnection;
          var dataSetAuftrag = auftragTableAdapter.GetMappings((short)OriginType.User);

          Tracer.Information(Namespace.TraceCategory, "Number of user assignment mappings found {0}", dataSetAuftrag.Rows.Count);

          // Default rows replace user rows rather than being merged: with getDefaults true, or
          // with no user row at all, only defaults are used.
          if (dataSetAuftrag.Rows.Count < 1 || getDefaults)
          {
            dataSetAuftrag = auftragTableAdapter.GetMappings((short)OriginType.Default);
            Tracer.Information(Namespace.TraceCategory, "Number of default assignment mappings found {0}", dataSetAuftrag.Rows.Count);
          }

          foreach (DataSetAuftrag.AUFTRAGRow auftragRow in dataSetAuftrag.Rows)
          {
            // Rows for which the dictionary yields no entry are skipped, so their assignments are
            // dropped.
            AssignmentMapping assignmentMapping = assignmentMappings[auftragRow.Doktyp_ID];
            if (assignmentMapping == null)
            {
              continue;
            }

            var assignment = new Assignment
            {
              Id = auftragRow.ID,
              DokTypeId = auftragRow.Doktyp_ID,
              Type = (AssignmentMappingType)auftragRow.Art,
              Guid = auftragRow.Art_ID
            };

            // Assignments is a Dictionary keyed by row ID, so an ID repeated within one document
            // type would make Add throw.
            assignmentMapping.Assignments.Add(auftragRow.ID, assignment);
            Tracer.Verbose(Namespace.TraceCategory, "Assignment Mapping: doc type: {0}, type: {1}, Guid: {2}", auftragRow.Doktyp_ID, auftragRow.Art, auftragRow.Art_ID);
          }
        }

        return assignmentMappings;
      }
    }

    public List<Assignment> GetMapping(int doktypId)
    {
      var assignment = new List<Assignment>();
      lock (this.lockAuftrag)
      {
        using (var auftragTableAdapter = new DataSetAuftragTableAdapters.AUFTRAGTableAdapter())
        {
          auftragTableAdapter.Connection = this.PeaDbConnection;

          // The fallback here applies per document type: defaults are read only when this type has
          // no user row.
          DataSetAuftrag.AUFTRAGDataTable dataSetAuftrag = auftragTableAdapter.GetArtByDoktypId(doktypId, (short)OriginType.User);

          if (dataSetAuftrag.Rows.Count < 1)
          {
            dataSetAuftrag = auftragTableAdapter.GetArtByDoktypId(doktypId, (short)OriginType.Default);
          }

          foreach (DataSetAuftrag.AUFTRAGRow auftragRow in dataSetAuftrag)
          {
            var assignmentMappingAuftrag = new Assignment
            {
              Id = auftragRow.ID,
              DokTypeId = auftragRow.Doktyp_ID,
              Type = (AssignmentMappingType)auftragRow.Art,
              Guid = auftragRow.Art_ID
            };

            assignment.Add(assignmentMappingAuftrag);
          }
        }
      }

      return assignment;
    }

    public bool SetMapping(int key, Assignment assignmentMapping)
    {
      lock (this.lockAuftrag)
      {
        using (var auftragTableAdapter = new DataSetAuftragTableAdapters.AUFTRAGTableAdapter())
        {
          auftragTableAdapter.Connection = this.PeaDbConnection;

          // Updates the user row matching the document type key and assignment Id first, and
          // inserts a new user row only when that update affected nothing. Example: an Id with no
          // user row affects 0 rows, so AddMapping inserts one and the result is true.
          var updatedRows = auftragTableAdapter.UpdateMapping(assignmentMapping.Guid, (short)assignmentMapping.Type, key, assignmentMapping.Id, (short)OriginType.User);

          if (updatedRows < 1)
          {
            updatedRows = auftragTableAdapter.AddMapping(key, assignmentMapping.Guid, (short)assignmentMapping.Type, (short)OriginType.User);
          }

          return updatedRows > 0;
        }
      }
    }

    public void DeleteMappings()
    {
      lock (this.lockAuftrag)
      {
        using (var auftragTableAdapter = new DataSetAuftragTableAdapters.AUFTRAGTableAdapter())
        {
          auftragTableAdapter.Connection = this.PeaDbConnection;

          // Only user rows are removed; defaults remain, so the next GetMappings falls back to
          // them.
          auftragTableAdapter.DeleteMappings((short)OriginType.User);
        }
      }
    }

    private void AddDocTypes(AssignmentMappingDictionary assignmentMappings)
    {
      // The column order Id, DisplayName, GroupId is what ReadDocTypes reads by ordinal.
      const string strSqlJoker = "SELECT dt.Id, dt.DisplayName, dt.GroupId FROM smartfix.DOKTYP dt ORDER BY IsBaseType, DisplayName";

      try
      {
        using (SqlConnection connection = this.PeaDbConnection)
        {
          if (connection.State != System.Data.ConnectionState.Open)
          {
            connection.Open();
          }

          using (var sqlCommand = new SqlCommand(strSqlJoker, connection))
          {
            using (SqlDataReader reader = sqlCommand.ExecuteReader())
            {
              this.ReadDocTypes(reader, assignmentMappings);
            }
          }
        }
      }
      finally
      {
        // Runs even when the query fails, so the property does not hand out the connection the
        // using block disposed.
        this.PeaDbConnection = null;
      }
    }

    private void ReadDocTypes(SqlDataReader reader, AssignmentMappingDictionary assignmentMappingDictionary)
    {
      // With no rows, the dictionary stays empty and GetMappings attaches no assignment at all.
      if (!reader.HasRows)
      {
        return;
      }
      while (reader.Read())
      {
        var assignmentMapping = new AssignmentMapping
        {
          DocTypeGroupId = reader.GetInt32(2),
          DocTypeDescription = reader.GetString(1),
          Assignments = new Dictionary<int, Assignment>()
        };
        // Ordinal 0, the document type id, is the key; ordinals 1 and 2 fill description and
        // group, and a NULL in either makes the typed getter throw.
        assignmentMappingDictionary.Add(reader.GetInt32(0), assignmentMapping);
      }
    }
  }
}
