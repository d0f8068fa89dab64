/*
 * Reads archived chamber documents from I_KAMMER joined to the N_LEHRGANG master table and returns
 * the disagreeing rows for one package of document numbers. Three scenario methods each build a
 * SQL text joined on seminar ID, key or short name and hand it to Read. Read binds the package
 * range from the plug-in status, runs the command on the shared connection and transaction, and
 * turns each row into a string dictionary through MapFromDataRecord. The connection manager is
 * taken from the WorkItem's services on first use and reused afterwards.
 */
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.OpCodes;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.Properties;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.Data
{
  /// <summary>
  /// Liest die Daten aus der Datami per SQL (ADO.NET over SQLClient) 
  /// </summary>
  internal class DataBaseAccess
  {
    /// <summary>
    /// Cache for the connection manager, filled lazily by DataModelConnectionManager.
    /// </summary>
    private IDmsDataModelConnectionManager _dmsDataModelConnectionManager;

    private WorkItem WorkItem { get; set; }

    /// <summary>
    /// Resolves the service on the first access only, so the WorkItem must already provide
    /// IDmsDataModelConnectionManager when the first query runs.
    /// </summary>
    private IDmsDataModelConnectionManager DataModelConnectionManager => _dmsDataModelConnectionManager ?? (_dmsDataModelConnectionManager = WorkItem.Services.Get<IDmsDataModelConnectionManager>());

    /// <summary>
    /// initializes a new instance of the <see cref="DataBaseAccess"></see>
    /// </summary>
    /// <param name="workItem">the workItem</param>
    public DataBaseAccess(WorkItem workItem)
    {
      WorkItem = workItem;
    }

    /// <summary>
    /// Liest der Daten aus der Datami für den Szenario-Join LehrgangId. TreffermengePackage gibt die Steuerung auf die zu lesenden Dokumentnummern.
    /// </summary>
    /// <param name="status">Plugin-Status - Framework von torderel</param>
    /// <returns>Liste aller Datensätze im Datenbankformat</returns>
    internal IList<IDictionary<string, string>> ReadSzenarionJoinLehrgangId(DQToolPlugInStatus status)
    {
      using var scope = DmsRecorder.RecordScope(DataBaseAccessModule.ReadSzenarionJoinLehrgangId);

      // Joined on LEHRGANG_ID. FehlerNummer is 4 when short name and key both differ, 3 when only
      // the name differs and 1 when only the key differs. The WHERE clause requires one of these,
      // so the CASE never yields NULL here.
      string[] sqlArr =
      {
        "SELECT DISTINCT",
        "  kam.XXSYSID  AS Kammer_XXSYSID,",
        "  kam.XHDOC AS Kammer_XHDoc,",
        "  kam.UNIQUE_DOK_ID AS Kammer_UID,",
        "  kam.DOKU_NR AS Kammer_DokuNr,",
        "  kam.BETREFF AS Kammer_Betreff,",
        "  kam.ERSTELL_DATUM AS Kammer_ErstellDatum,",
        "  kam.LEHRGANG_SCHLUESSEL AS Kammer_LehrgangSchluessel,",
        "  kam.LEHRGANG_ID AS Kammer_LehrgangId,",
        "  kam.LEHRGANG_KURZNAME AS Kammer_LehrgangBez,",
        "  kam.LEHRGANG_JAHR AS Kammer_LehrgangJahr,",
        "  CASE",
        "    WHEN ISNULL(kam.LEHRGANG_KURZNAME,'') <> ISNULL(n.LEHRGANG_KURZNAME,'') AND ISNULL(kam.LEHRGANG_SCHLUESSEL,'') <> ISNULL(n.LEHRGANG_SCHLUESSEL,'') THEN '4'",
        "    WHEN ISNULL(kam.LEHRGANG_KURZNAME,'') <> ISNULL(n.LEHRGANG_KURZNAME,'') THEN '3'",
        "    WHEN ISNULL(kam.LEHRGANG_SCHLUESSEL,'') <> ISNULL(n.LEHRGANG_SCHLUESSEL,'') THEN '1'",
        "  END as FehlerNummer",

        "FROM I_KAMMER as kam INNER JOIN N_LEHRGANG as n ON (kam.LEHRGANG_ID = n.LEHRGANG_ID)",
        "WHERE kam.SYSINDEXSTATE < 65000",
        "  AND (",
        "	      ISNULL(kam.LEHRGANG_KURZNAME,'') <> ISNULL(n.LEHRGANG_KURZNAME,'')",
        "	   OR ISNULL(kam.LEHRGANG_SCHLUESSEL,'') <> ISNULL(n.LEHRGANG_SCHLUESSEL,'')",
        "      )",

        "   -- wenn join in N-Tabelle mit nicht eindeutigem Prop, dann diese Erweiterung notwendig, damit keine falschen Ergebnisse kommen", 
        "  AND NOT EXISTS (SELECT 1 FROM N_LEHRGANG AS m WHERE ISNULL(m.LEHRGANG_SCHLUESSEL,'') = ISNULL(kam.LEHRGANG_SCHLUESSEL,'') AND ISNULL(m.LEHRGANG_ID,'') = ISNULL(kam.LEHRGANG_ID,'') AND ISNULL(m.LEHRGANG_KURZNAME,'') = ISNULL(kam.LEHRGANG_KURZNAME,''))", 

        "  AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo;"
      };

      // The newline separator matters: the SQL contains "--" comment lines, and without a line
      // break such a comment would swallow the rest of the statement.
      var sqlCommand = string.Join("\n", sqlArr);

      // "I_KAMMER" ends up under the DDCNAME key of every returned row.
      var result = this.Read(sqlCommand, "I_KAMMER", status);
      scope.SetScopeReturnValue(result);
      return result;
    }

    /// <summary>
    /// Liest der Daten aus der Datami für den Szenario-Join über ein vorhandenes LehrgangsSchlüssel. TreffermengePackage gibt die Steuerung auf die zu lesenden Dokumentnummern.
    /// </summary>
    /// <param name="status">Plugin-Status - Framework von torderel</param>
    /// <returns>Liste aller Datensätze im Datenbankformat</returns>
    internal IList<IDictionary<string, string>> ReadSzenarionJoinLehrgangSchluessel(DQToolPlugInStatus status)
    {
      using var scope = DmsRecorder.RecordScope(DataBaseAccessModule.ReadSzenarionJoinLehrgangSchluessel);

      // Joined on LEHRGANG_SCHLUESSEL. FehlerNummer is 5 when ID and short name both differ and 2
      // when only the ID differs. The OR condition lets a row through only when the ID differs, so
      // a difference in the name alone is not returned. BETREFF is commented out, so these rows
      // have no Kammer_Betreff key.
      string[] sqlArr =
      {
        "SELECT DISTINCT",
        "  kam.XXSYSID  AS Kammer_XXSYSID,",
        "  kam.XHDOC AS Kammer_XHDoc,",
        "  kam.UNIQUE_DOK_ID AS Kammer_UID,",
        "  kam.DOKU_NR AS Kammer_DokuNr,",
        "--kam.BETREFF AS Kammer_Betreff,",
        "  kam.ERSTELL_DATUM AS Kammer_ErstellDatum,",
        "  kam.LEHRGANG_SCHLUESSEL AS Kammer_LehrgangSchluessel,",
        "  kam.LEHRGANG_ID AS Kammer_LehrgangId,",
        "  kam.LEHRGANG_KURZNAME AS Kammer_LehrgangBez,",
        "  kam.LEHRGANG_JAHR AS Kammer_LehrgangJahr,",
        "  CASE",
        "    WHEN ISNULL(kam.LEHRGANG_ID, '') <> ISNULL(n.LEHRGANG_ID, '') AND ISNULL(kam.LEHRGANG_KURZNAME, '') <> ISNULL(n.LEHRGANG_KURZNAME, '')  THEN '5'",
        "    WHEN ISNULL(kam.LEHRGANG_ID, '') <> ISNULL(n.LEHRGANG_ID, '') THEN '2'",
        "  END as FehlerNummer",

        "FROM I_KAMMER as kam INNER JOIN N_LEHRGANG as n ON (kam.LEHRGANG_SCHLUESSEL = n.LEHRGANG_SCHLUESSEL)",
        "WHERE kam.SYSINDEXSTATE < 65000",
        "  AND (",
        "         (ISNULL(kam.LEHRGANG_ID, '') <> ISNULL(n.LEHRGANG_ID, '') AND ISNULL(kam.LEHRGANG_KURZNAME, '') <> ISNULL(n.LEHRGANG_KURZNAME, ''))",
        "	   OR (ISNULL(kam.LEHRGANG_ID, '') <> ISNULL(n.LEHRGANG_ID, ''))",
        "	  )",

        "  AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo;"
      };

      var sqlCommand = string.Join("\n", sqlArr);

      var result = this.Read(sqlCommand, "I_KAMMER", status);
      scope.SetScopeReturnValue(result);
      return result;
    }

    /// <summary>
    /// Liest der Daten aus der Datami für den Szenario-Join über ein vorhandenes BezeichnungJoin. TreffermengePackage gibt die Steuerung auf die zu lesenden Dokumentnummern.
    /// </summary>
    /// <param name="status">Plugin-Status - Framework von torderel</param>
    /// <returns>Liste aller Datensätze im Datenbankformat</returns>
    internal IList<IDictionary<string, string>> ReadSzenarionJoinLehrgangBez(DQToolPlugInStatus status)
    {
      using var scope = DmsRecorder.RecordScope(DataBaseAccessModule.ReadSzenarionJoinLehrgangBez);

      // Joined on LEHRGANG_KURZNAME inside a CTE, keeping only documents that match N_LEHRGANG
      // neither by key nor by ID; those two subqueries ignore the package range. FehlerNummer is 6
      // when key and ID both differ and NULL otherwise, which MapFromDataRecord turns into an
      // empty string. The outer SELECT omits ErstellDatum and drops rows with an empty short name.
      string[] sqlArr =
      {
        "WITH cte AS",
        "(",
        "SELECT DISTINCT",
        "   kam.XXSYSID  AS Kammer_XXSYSID,",
        "   kam.XHDOC AS Kammer_XHDoc,",
        "   kam.UNIQUE_DOK_ID AS Kammer_UID,",
        "   kam.DOKU_NR AS Kammer_DokuNr,",
        " --kam.BETREFF AS Kammer_Betreff,",
        "   kam.ERSTELL_DATUM AS Kammer_ErstellDatum,",
        "   kam.LEHRGANG_SCHLUESSEL AS Kammer_LehrgangSchluessel,",
        "   kam.LEHRGANG_ID AS Kammer_LehrgangId,",
        "   kam.LEHRGANG_KURZNAME AS Kammer_LehrgangBez,",
        "   kam.LEHRGANG_JAHR AS Kammer_LehrgangJahr,",
        "   CASE",
        "     WHEN ISNULL(kam.LEHRGANG_SCHLUESSEL,'') <> ISNULL(n.LEHRGANG_SCHLUESSEL,'') AND ISNULL(kam.LEHRGANG_ID,'') <> ISNULL(n.LEHRGANG_ID,'') THEN '6'",
        "   END as FehlerNummer",

        "FROM I_KAMMER as kam INNER JOIN N_LEHRGANG as n ON (kam.LEHRGANG_KURZNAME = n.LEHRGANG_KURZNAME)",
        "WHERE kam.SYSINDEXSTATE < 65000",
        "   -- wenn join in N-Tabelle mit nicht eindeutigem Prop, dann diese Erweiterung notwendig, damit keine falschen Ergebnisse kommen", 
        "   AND NOT EXISTS (SELECT 1 FROM N_LEHRGANG AS m WHERE ISNULL(m.LEHRGANG_SCHLUESSEL,'') = ISNULL(kam.LEHRGANG_SCHLUESSEL,'') AND ISNULL(m.LEHRGANG_ID,'') = ISNULL(kam.LEHRGANG_ID,'') AND ISNULL(m.LEHRGANG_KURZNAME,'') = ISNULL(kam.LEHRGANG_KURZNAME,''))",
        "  --Ausschließen der Abfragemenge von ExecuteSzenarioJoinLehrgangSchluessel",
        "   AND kam.XXSYSID not in (",
        "     SELECT kam02.XXSYSID FROM I_KAMMER as kam02 INNER JOIN N_LEHRGANG AS n02 ON (kam02.LEHRGANG_SCHLUESSEL = n02.LEHRGANG_SCHLUESSEL)",
        "     WHERE kam02.SYSINDEXSTATE < 65000",
        "	                      )",
        "  --Ausschließen der Ergebnismenge von TF1",
        "   AND kam.XXSYSID not in (",
        "     SELECT kam03.XXSYSID FROM I_KAMMER AS kam03 INNER JOIN N_LEHRGANG AS n03 ON(kam03.LEHRGANG_ID = n03.LEHRGANG_ID)",
        "     WHERE kam03.SYSINDEXSTATE < 65000",
        " 		                  )",

        "   AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo",

        ")",

        "SELECT Kammer_XXSYSID, Kammer_XHDoc, Kammer_UID, Kammer_DokuNr, Kammer_LehrgangSchluessel, Kammer_LehrgangId, Kammer_LehrgangBez, Kammer_LehrgangJahr, FehlerNummer",
        "FROM cte",
        "WHERE",
        "  -- wir machen Join über LEHRGANG_KURZNAME --> deswegen werden Treffer mit LEHRGANG_KURZNAME = '' aus der Treffermenge rausgenommen",
        "  (Kammer_LehrgangBez <> '')",
        

      };

      // Same newline join as the other scenarios, needed for the embedded "--" comment lines.
      var sqlCommand = string.Join("\n", sqlArr);

      var result = this.Read(sqlCommand, "I_KAMMER", status);
      scope.SetScopeReturnValue(result);
      return result;
    }

    /// <summary>
    /// Liest die Daten aus der Datami für die Szenarien.
    /// </summary>
    /// <param name="status">Plugin-Status</param>
    /// <param name="sqlCommand">SQL-Anweisung für das Schreiben als string</param>
    /// <param name="ddcName">DDC der Kammer</param>
    /// <returns>Liste aller Datensätze im Datenbankformat</returns>
    internal IList<IDictionary<string, string>> Read(string sqlCommand, string ddcName, DQToolPlugInStatus status)
    {
      using var scope = DmsRecorder.RecordScope(DataBaseAccessModule.Read);
      // Stays empty when no document in the range matches; an empty list is returned, not null.
      IList<IDictionary<string, string>> result = new List<IDictionary<string, string>>();

      try
      {
          // The handler is asked twice, once for the connection and once for the transaction, so
          // the query runs inside whatever transaction the handler currently holds.
          using var sqlCmd = new SqlCommand(sqlCommand, this.DataModelConnectionManager.GetConnectionHandler().SqlConnection, this.DataModelConnectionManager.GetConnectionHandler().SqlTransaction);
          // 600 seconds, instead of the SqlClient default of 30, because the name scenario runs
          // full-table subqueries.
          sqlCmd.CommandTimeout = 600; 
          // Both bounds are inclusive in the SQL. With CurrentDocumentPosition 1000 and
          // PackageSize 500, docFrom is 1001 and docTo is 1500, so the next package starts right
          // after the last one.
          sqlCmd.Parameters.AddWithValue("@docFrom", status.CurrentDocumentPosition + 1);
          sqlCmd.Parameters.AddWithValue("@docTo", status.CurrentDocumentPosition + status.PackageSize);
          using var dataReader = sqlCmd.ExecuteReader(CommandBehavior.Default);
          while (dataReader.Read())
          {
            // Each row is read while the reader is positioned on it; the mapped dictionary holds
            // strings only, so nothing refers to the reader after disposal.
            result.Add(this.MapFromDataRecord(dataReader, ddcName));
          }

        scope.SetScopeReturnValue(result);
        return result;
      }
      catch (Exception e)
      {
        // Every failure, including connection lookup and SQL errors, is recorded and then rethrown
        // as DQPlugInException with the original as inner exception.
        DmsRecorder.RecordError(DataBaseAccessModule.ReadSzenarionOneDocuments, e);
        throw new DQPlugInException(Resources.Exc00001, e);
      }
    }

    /// <summary>
    /// Turns the current row into column alias → string, plus a DDCNAME entry holding the archive
    /// name.
    /// </summary>
    private IDictionary<string, string> MapFromDataRecord(IDataReader reader, string archive)
    {
      using var scope = DmsRecorder.RecordScope(DataBaseAccessModule.MapFromDataRecord);

      IDictionary<string, string> dataSet = new Dictionary<string, string>();

      for (int i = 0; i < reader.FieldCount; i++)
      {
        // SQL NULL arrives as DBNull.Value, not null, and its ToString gives an empty string, so
        // NULL columns also map to "".
        var val = reader.GetValue(i);
        var valString = string.Empty;
        if (val != null)
          valString = val.ToString();
        // Dictionary.Add throws on a repeated key, so every column in a scenario query needs a
        // distinct alias.
        dataSet.Add(reader.GetName(i), valString);
      }
      // Added after the columns, so a query column named DDCNAME would make this Add throw.
      dataSet.Add("DDCNAME", archive);

      return dataSet;
    }
  }
}
