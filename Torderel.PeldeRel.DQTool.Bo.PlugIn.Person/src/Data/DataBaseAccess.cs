/*
 * Runs three SQL checks that compare chamber documents in I_KAMMER with the N_PERSON master table,
 * joining on person number, person ID or short name, and returns the mismatching rows with an
 * error number. Each check only builds its query and passes it to Read. Read binds the current
 * batch's DOKU_NR range from the job status, runs the query on the connection manager's connection
 * and transaction, and turns every row into a column-to-text dictionary through MapFromDataRecord.
 * Exclusion subqueries rank the joins: number first, then ID, then short name.
 */
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.Data
{
    /// <summary>
    /// Holds only the WorkItem and a cached connection manager. It neither opens nor closes
    /// connections, so the connection it is handed must already be open when Read executes the
    /// reader.
    /// </summary>
    internal class DataBaseAccess
    {
        private IDmsDataModelConnectionManager _dmsDataModelConnectionManager;

        private WorkItem WorkItem { get; set; }

        /// <summary>
        /// Resolved from the WorkItem's services on first access and cached in the backing field,
        /// so every later Read reuses the same manager. The WorkItem must therefore be set before
        /// the first query.
        /// </summary>
        private IDmsDataModelConnectionManager DataModelConnectionManager
        {
            get { return _dmsDataModelConnectionManager ?? (_dmsDataModelConnectionManager = WorkItem.Services.Get<IDmsDataModelConnectionManager>()); }
        }


        /// <summary>
        /// The WorkItem is stored as given, without a check; it is only used when the connection
        /// manager is first needed.
        /// </summary>
        public DataBaseAccess(WorkItem workItem)
        {
            WorkItem = workItem;
        }


        #region Methode für PersonValidation
        /*
         * Prüfumfang 1: DG Person Nr. + Person BEZ
         * Prüfumfang 2: Person Nr
         * Prüfumfang 3: Person BEZ
         * 1. Treffer: Kammer:Person Nr und Kammer:Person BEZ = Person:Person Nr und Person:Person BEZ
         * 2. Treffer: Kammer:Person Nr = Person:Person Nr, aber return zusätzlich Fehlernummer
         * 3. Treffer: Kammer:Person BEZ = Person:Person BEZ, aber return zusätzlich Fehlernummer
         * 
         * Alle Szenarios gelten für Datensätze aus I_KAMMER
         */


        /*
         * Szenarios in Person Matching
         * Suche nach Treffer: Kammer:Person Nr = Person:Person Nr oder Kammer:Person Bez = Person:Person Bez
         * Suchen nach Treffer: Kammer:Person Nr = Person:Person Nr && Kammer:Person Bez <> Person:Person Bez
         * Suchen nach Treffer: Kammer:Person Nr <> Person:Person Nr && Kammer:Person Bez = Person:Person Bez
         * Suchen nach Treffer: Kammer:Person Nr <> Person:Person Nr && Kammer:Person Bez <> Person:Person Bez
         */

        /// <summary>
        /// Check: Kammer:Person Nr = Person:Person Nr && Kammer:Person Bez <> Person:Person Bez
        /// </summary>
        ///  '3' bzw. NX_Fehler_TF = ‘3’ wenn 'Person Bez' ungleich
        /// <param name="status">Der Plugin-Status des aktuelle Jobs</param>
        internal IList<IDictionary<string, string>> ReadSzenarionJoinPersonNr(DQToolPlugInStatus status)
        {
            // Opens a trace scope for this check; the result list is attached as the scope's
            // return value before it is returned.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PublicInterface, OpCodes.DataBaseAccessModule.ReadSzenarionJoinPersonNr))
            {
                // Joins on the person number, casting the master number to varchar(13) to match
                // the chamber's text column. It keeps rows with SYSINDEXSTATE below 65000 whose
                // short name or ID differ, counting NULL as ''. Rows whose combined ID, short name
                // and number equal some master record's are dropped. Example: chamber number 1234,
                // ID 'A1', name 'ABC' against master 1234, 'A1', 'ABD' gives '3'; a differing ID
                // as well gives '4'; only the ID differing gives '1'.
                const string sqlCheckScriptSzenarioJoinPersonNr = "SELECT DISTINCT\n" +
                           "  kam.XXSYSID,\n" +
                           "  kam.XHDOC AS Kammer_XHDoc,\n" +                                // Doc-Id
                           "  kam.UNIQUE_DOK_ID AS Kammer_UID,\n" +                          // UID
                           "  kam.DOKU_NR AS Kammer_DokuNr,\n" +                             // Doku-Nr
                           "  kam.ERSTELL_DATUM AS Kammer_ErstellDatum,\n" +                 // Erstelldatum
                           "  kam.PERSON_ID AS Kammer_PersonID,\n" +                         // Person-Id
                           "  kam.PERSON_KENNUMMER AS Kammer_PersonNr,\n" +                  // Person-Nr
                           "  kam.PERSON_KURZNAME AS Kammer_PersonBez,\n" +                  // Person-Bez
                           "  CASE\n" +
                           "    WHEN ISNULL(kam.PERSON_KURZNAME,'') <> ISNULL(n.PERSON_KURZNAME,'') AND ISNULL(kam.PERSON_ID,'') <> ISNULL(n.PERSON_ID,'') THEN '4'\n" +
                           "    WHEN ISNULL(kam.PERSON_KURZNAME,'') <> ISNULL(n.PERSON_KURZNAME,'') THEN '3'\n" +
                           "    WHEN ISNULL(kam.PERSON_ID,'') <> ISNULL(n.PERSON_ID,'') THEN '1'\n" +
                           "  END AS FehlerNummer\n" +
                           "FROM I_KAMMER AS kam WITH (NOLOCK) INNER JOIN N_PERSON AS n WITH (NOLOCK) ON (kam.PERSON_KENNUMMER = CAST(n.PERSON_KENNUMMER AS varchar(13)))\n" +
                           "WHERE kam.SYSINDEXSTATE < 65000\n" +
                           "  AND (ISNULL(kam.PERSON_KURZNAME,'') <> ISNULL(n.PERSON_KURZNAME,'')\n" +
                           "    OR ISNULL(kam.PERSON_ID,'') <> ISNULL(n.PERSON_ID,''))\n" +
                           "  AND (ISNULL(kam.PERSON_ID,'')+ISNULL(kam.PERSON_KURZNAME,'')+ISNULL(kam.PERSON_KENNUMMER,'') NOT IN (SELECT DISTINCT ISNULL(PERSON_ID,'')+ISNULL(PERSON_KURZNAME,'')+ISNULL(CAST(PERSON_KENNUMMER AS varchar(13)),'') FROM N_PERSON WITH (NOLOCK)))\n" +
                           "  AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo;";

                // Read binds @docFrom and @docTo and tags every row with DDCNAME 'I_KAMMER'; an
                // empty batch gives an empty list, not null.
                IList<IDictionary<string, string>> listOfValuesIKammer = this.Read(sqlCheckScriptSzenarioJoinPersonNr,
                                                                                   "I_KAMMER",
                                                                                   status);
                scope.SetScopeReturnValue(listOfValuesIKammer);

                return listOfValuesIKammer;
            }
        }

        /// <summary>
        /// Check: Kammer:Person Nr <> Person:Person Nr && Kammer:Person Bez = Person:Person Bez
        ///  '5' bzw. NX_Fehler_TF =‘5’ wenn 'Person Nr' und 'Person Bez' ungleich, '2' wenn 'Person Nr' ungleich
        /// </summary>
        /// <param name="status">Der Plugin-Status des aktuelle Jobs</param>
        internal IList<IDictionary<string, string>> ReadSzenarionJoinPersonId(DQToolPlugInStatus status)
        {
            // A document that matches several master rows can yield several rows here; DISTINCT
            // only folds rows that are fully identical, including the error number.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PublicInterface, OpCodes.DataBaseAccessModule.ReadSzenarionJoinPersonId))
            {
                // Joins on the person ID and drops every document whose number matches a master
                // record, here reading a NULL master number as 0, so only documents without a
                // number match remain. CASE yields '5' when the short name and the number both
                // differ, '2' when only the number differs, and otherwise NULL, which Read maps to
                // ''. The SQL line comment inside the string ends at the following \n, so that
                // line break must stay.
                const string sqlCheckScriptSzenarioJoinPersonId = "SELECT DISTINCT\n" +
                            "  kam.XXSYSID,\n" +
                            "  kam.XHDOC AS Kammer_XHDoc,\n" +                                // Doc-Id
                            "  kam.UNIQUE_DOK_ID AS Kammer_UID,\n" +                          // UID
                            "  kam.DOKU_NR AS Kammer_DokuNr,\n" +                             // Doku-Nr
                            "  kam.ERSTELL_DATUM AS Kammer_ErstellDatum,\n" +                 // Erstelldatum
                            "  kam.PERSON_ID AS Kammer_PersonID,\n" +                         // Person-Id
                            "  kam.PERSON_KENNUMMER AS Kammer_PersonNr,\n" +                  // Person-Nr
                            "  kam.PERSON_KURZNAME AS Kammer_PersonBez,\n" +                  // Person-Bez
                            "  CASE\n" +
                            "    WHEN ISNULL(kam.PERSON_KURZNAME,'') <> ISNULL(n.PERSON_KURZNAME,'') AND ISNULL(kam.PERSON_KENNUMMER,'') <> CAST((ISNULL(n.PERSON_KENNUMMER,0)) AS varchar(13)) THEN '5'\n" +
                            "    WHEN ISNULL(kam.PERSON_KENNUMMER,'') <>  CAST((ISNULL(n.PERSON_KENNUMMER,0)) AS varchar(13)) THEN '2'\n" +
                            "  END AS FehlerNummer\n" +
                            "FROM I_KAMMER AS kam WITH (NOLOCK) INNER JOIN N_Person AS n WITH (NOLOCK) ON (kam.PERSON_ID = n.PERSON_ID)\n" +
                            "  WHERE kam.SYSINDEXSTATE < 65000\n" +
                            "  AND XXSYSID not in ( --Ausschließen der Abfragemenge von ExecuteSzenarioJoinPersonNr\n" +
                            "    SELECT XXSYSID FROM I_KAMMER AS kam02 WITH (NOLOCK) INNER JOIN N_PERSON AS n02 WITH (NOLOCK) ON (kam02.PERSON_KENNUMMER = CAST((ISNULL(n02.PERSON_KENNUMMER,0)) AS varchar(13)))\n" +
                            "    WHERE kam02.SYSINDEXSTATE < 65000\n" +
                           "                     )\n" +
                           "  AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo;";

                IList<IDictionary<string, string>> listOfValuesIKammer = this.Read(sqlCheckScriptSzenarioJoinPersonId,
                                                                                   "I_KAMMER",
                                                                                   status);
                scope.SetScopeReturnValue(listOfValuesIKammer);

                return listOfValuesIKammer;
            }
        }

        /// <summary>
        /// Check: Kammer:Person Nr <> Person:Person Nr && Kammer:Person Bez <> Person:Person Bez
        ///  '6' bzw. NX_Fehler_TF = 6' wenn 'Person Id' und 'Person Nr' ungleich
        /// </summary>
        /// <param name="status">Der Plugin-Status des aktuelle Jobs</param>
        internal IList<IDictionary<string, string>> ReadSzenarionJoinPersonBez(DQToolPlugInStatus status)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PublicInterface, OpCodes.DataBaseAccessModule.ReadSzenarionJoinPersonBez))
            {
                // Joins on the short name and drops documents that join a master record by ID or
                // by number, so only documents with neither an ID nor a number match reach it. It
                // also applies the same full-match filter as the number check. CASE gives '6' when
                // the ID and the number both differ, else NULL. Example: chamber ID 'B2', number
                // 99, name 'ABC' against master 'C3', 77, 'ABC' gives '6'.
                const string sqlCheckScriptSzenarioJoinPersonBez = "SELECT DISTINCT\n" +
                       "  kam.XXSYSID,\n" +
                       "  kam.XHDOC AS Kammer_XHDoc,\n" +                                // Doc-Id
                       "  kam.UNIQUE_DOK_ID AS Kammer_UID,\n" +                          // UID
                       "  kam.DOKU_NR AS Kammer_DokuNr,\n" +                             // Doku-Nr
                       "  kam.ERSTELL_DATUM AS Kammer_ErstellDatum,\n" +                 // Erstelldatum
                       "  kam.PERSON_ID AS Kammer_PersonID,\n" +                         // Person-Id
                       "  kam.PERSON_KENNUMMER AS Kammer_PersonNr,\n" +                  // Person-Nr
                       "  kam.PERSON_KURZNAME AS Kammer_PersonBez,\n" +                  // Person-Bez
                       "  CASE\n" +
                       "    WHEN ISNULL(kam.PERSON_ID,'') <> ISNULL(n.PERSON_ID,'') AND ISNULL(kam.PERSON_KENNUMMER,'') <> CAST((ISNULL(n.PERSON_KENNUMMER,0)) AS varchar(13)) THEN '6'\n" +
                       "  END AS FehlerNummer\n" +
                       "FROM I_KAMMER AS kam WITH (NOLOCK) INNER JOIN N_PERSON AS n WITH (NOLOCK) ON (kam.PERSON_KURZNAME = n.PERSON_KURZNAME)\n" +
                       "WHERE kam.SYSINDEXSTATE < 65000\n" +
                       "  AND XXSYSID not in ( --Ausschließen der Abfragemenge von ExecuteSzenarioJoinPersonID\n" +
                       "    SELECT XXSYSID FROM I_KAMMER AS kam02 WITH (NOLOCK) INNER JOIN N_PERSON AS n02 WITH (NOLOCK) ON (kam02.PERSON_ID = n02.PERSON_ID)\n" +
                       "    WHERE kam02.SYSINDEXSTATE < 65000\n" +
                       "                     )\n" +
                       "  AND XXSYSID not in (--Ausschließen der Ergebnismenge von TF1\n" +
                       "    SELECT XXSYSID FROM I_KAMMER AS kam03 WITH (NOLOCK) INNER JOIN N_PERSON AS n03 WITH (NOLOCK) ON (kam03.PERSON_KENNUMMER = CAST(n03.PERSON_KENNUMMER AS varchar(13)))\n" +
                       "    WHERE kam03.SYSINDEXSTATE < 65000\n" +
                       "                     ) \n" +
                       "  AND (ISNULL(kam.PERSON_ID,'')+ISNULL(kam.PERSON_KURZNAME,'')+ISNULL(kam.PERSON_KENNUMMER,'') NOT IN (SELECT DISTINCT ISNULL(PERSON_ID,'')+ISNULL(PERSON_KURZNAME,'')+ISNULL(CAST(PERSON_KENNUMMER AS varchar(13)),'') FROM N_PERSON WITH (NOLOCK)))\n" +
                       "    AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo;";

                IList<IDictionary<string, string>> listOfValuesIKammer = this.Read(sqlCheckScriptSzenarioJoinPersonBez,
                                                                                   "I_KAMMER",
                                                                                   status);
                scope.SetScopeReturnValue(listOfValuesIKammer);

                return listOfValuesIKammer;
            }
        }
        #endregion

        #region Gemeinsam genutzte Funktionen
        /// <summary>
        /// SqlCommand wird ausgeführt und das Ergebnis wird auf eine IList abgebildet.
        /// </summary>
        /// <param name="sqlCommand">Der auszuführende SqlCommand</param>
        /// <param name="ddcName">Die Archivbezeichnung</param>
        /// <param name="status">Der Plugin-Status des aktuelle Jobs</param>
        /// <returns>Die Liste der gelesenen Datensätze, je Datensatz Spaltenname und Wert.</returns>
        internal IList<IDictionary<string, string>> Read(string sqlCommand, string ddcName, DQToolPlugInStatus status)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.PublicInterface, OpCodes.DataBaseAccessModule.Read, m_properties: new { }))
            {
                // The list is filled row by row and returned even when empty. On any failure
                // nothing partial is returned, because the exception leaves the method.
                IList<IDictionary<string, string>> listOfDocumentValues = new List<IDictionary<string, string>>();

                try
                {
                    // Connection and transaction both come from the manager's handler, so the
                    // query runs inside whatever transaction is current there. The command is
                    // disposed after reading, while the connection stays with the manager.
                    using (SqlCommand command = new SqlCommand(sqlCommand, DataModelConnectionManager.GetConnectionHandler().SqlConnection, DataModelConnectionManager.GetConnectionHandler().SqlTransaction))
                    {
                        // CommandTimeout is in seconds, so a batch query may run up to ten minutes
                        // before SqlClient aborts it and the catch below wraps the timeout.
                        command.CommandTimeout = 600;
                        // The range is inclusive on both ends and starts one past the current
                        // position: with CurrentDocumentPosition 2000 and PackageSize 500, DOKU_NR
                        // 2001 to 2500 is read. AddWithValue infers each parameter's SQL type from
                        // the value's .NET type.
                        command.Parameters.AddWithValue("@docFrom", status.CurrentDocumentPosition + 1);
                        command.Parameters.AddWithValue("@docTo", status.CurrentDocumentPosition + status.PackageSize);

                        using (SqlDataReader reader = command.ExecuteReader(CommandBehavior.Default))
                        {
                            while (reader.Read())
                            {
                                // Each row becomes its own dictionary tagged with ddcName. Mapping
                                // happens while the reader sits on that row, since a forward-only
                                // reader cannot return to it.
                                listOfDocumentValues.Add(this.MapFromDataRecord(reader, ddcName));
                            }
                        }
                    }

                    scope.SetScopeReturnValue(listOfDocumentValues);

                    return listOfDocumentValues;
                }
                catch (Exception ex)
                {
                    // Any failure, from creating the command through mapping, including a timeout
                    // or a duplicate column name, is recorded and rethrown. It is rethrown as
                    // DQPlugInException with the resource message and the original exception as
                    // the inner exception, and the scope's return value is then never set.
                    DmsRecorder.RecordError(OpCodes.DataBaseAccessModule.ReadSzenarionOneDocuments, ex);
                    throw new DQPlugInException(Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.Properties.Resources.Exc00001, ex);
                }
            }
        }

        /// <summary>
        /// Die Selektionsmenge wird auf eine IDictionary&lt;string, string&gt; abgebildet. 
        /// Der Key ist der Spaltenname und der entsprechende Wert der Wert der Spalte.
        /// </summary>
        /// <param name="reader">Der DataReader, der die Werte beliefert.</param>
        /// <param name="archive">Die Bezeichnung des Archivs im DD4/DDC-System.</param>
        private IDictionary<string, string> MapFromDataRecord(IDataReader reader, string archive)
        {
            using (DmsRecorder.RecordScope(Reasons.PublicInterface, OpCodes.DataBaseAccessModule.MapFromDataRecord, m_properties: new { archive }))
            {
                // Keys are the result column names or aliases, so callers read values such as
                // Kammer_PersonNr and FehlerNummer by those names.
                IDictionary<string, string> cache = new Dictionary<string, string>();

                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // A database NULL arrives as DBNull.Value, whose ToString is the empty string,
                    // so NULL and empty columns both map to ''. Dates and numbers are formatted
                    // with the current culture.
                    object value = reader.GetValue(i);
                    string resultValue = string.Empty;
                    if (value != null) resultValue = value.ToString();

                    // Dictionary.Add throws on a repeated key, so a query returning two columns
                    // with the same name fails here and surfaces through Read's catch.
                    cache.Add(reader.GetName(i), resultValue);
                }

                // Added after the columns, so a result column named DDCNAME would collide and
                // throw; the tag records the archive name on every row.
                cache.Add("DDCNAME", archive);
                return cache;
            }
        }
        #endregion
    }
}
