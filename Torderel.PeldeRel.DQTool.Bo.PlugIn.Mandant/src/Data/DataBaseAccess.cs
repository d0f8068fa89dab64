/*
 * Checks archived documents in I_KAMMER against the client master rows in N_MANDANT for one batch
 * of document numbers, and returns each flagged record as a dictionary of column name to string.
 * The three join scenarios each build one SELECT that labels its rows with an error number. The
 * error-7 scenario first fills a work table and then reads it back. Every query goes through Read,
 * which binds the batch range from DQToolPlugInStatus, runs on the connection and transaction of
 * the connection manager taken from the WorkItem, and turns each row into a dictionary with
 * MapFromDataRecord. Each step runs in a recorder scope that keeps its result list as the scope's
 * return value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;
using MandantResources = Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.Properties.Resources;


namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.Data
{
    /// <summary>
    /// Its only state is the work item and the cached connection manager; every query method opens
    /// a fresh command on that manager's shared connection and transaction.
    /// </summary>
    internal class DataBaseAccess {
        #region Properties

        private WorkItem WorkItem {
            get;
            set;
        }

        private IDmsDataModelConnectionManager _dmsDataModelConnectionManager;

        private IDmsDataModelConnectionManager DataModelConnectionManager {
            get {
                // The manager is fetched from WorkItem.Services on first access and then cached in
                // the field, so the work item given to the constructor must be non-null before any
                // query runs. If the lookup returns null, the field stays null and the lookup is
                // tried again on the next access.
                return _dmsDataModelConnectionManager ?? (_dmsDataModelConnectionManager = WorkItem.Services.Get<IDmsDataModelConnectionManager>());
            }
        }

        #endregion

        #region Construductor

        public DataBaseAccess(WorkItem workItem) {
            // Only stores the work item; no service lookup or database access happens until a
            // query method is called.
            WorkItem = workItem;
        }

        #endregion

        /// <summary>
        /// Returns documents whose combination of client ID, number and name occurs in no master
        /// row at all, labelled error 7, after removing those that a single-column join already
        /// flags.
        /// </summary>
        internal IList<IDictionary<string, string>> ReadSzenarionMandantFehlerNr7(DQToolPlugInStatus status) {
            using (var scope = DmsRecorder.RecordScope(Reasons.General, DataBaseAccessModule.ReadSzenarionMandantFehlerNr7)) {

                #region build temp table 

                //0 - create virtual table
                var sqlCommandString = "IF OBJECT_ID('N_STAMMDATEN_EINSTELLUNGEN') IS NULL CREATE TABLE N_STAMMDATEN_EINSTELLUNGEN (EINSTELLUNGEN xml)";
                // The command is bound to the handler's current transaction because SqlCommand
                // will not run on a connection with a pending local transaction unless that
                // transaction is set. This step runs before the try block, so a failure here
                // reaches the caller as the raw SqlException rather than a DQPlugInException.
                var sqlCommand = new SqlCommand(sqlCommandString, DataModelConnectionManager.GetConnectionHandler().SqlConnection, DataModelConnectionManager.GetConnectionHandler().SqlTransaction);
                sqlCommand.ExecuteNonQuery();

                // 1 - create and fill temp table
                sqlCommandString = string.Join("\n",
                    "DROP TABLE IF EXISTS TMP_DQTOOL_MdtFehlerNr7;",
                    "CREATE TABLE TMP_DQTOOL_MdtFehlerNr7 (",
                    " Kammer_DokuNr int,",
                    " BETREFF varchar(255),",
                    " Kammer_MandantID varchar(11),",
                    " Kammer_MandantNr varchar(11),",
                    " Kammer_MandantBez varchar(51),",
                    " XXSYSID int,",
                    " Kammer_XHDoc varchar(45),",
                    " Kammer_UID varchar(129),",
                    " Kammer_ErstellDatum date,",
                    " FehlerNummer varchar(2),",
                    ");",

                    //insert data into empty temp table based on public virtual table
                    "INSERT INTO TMP_DQTOOL_MdtFehlerNr7(Kammer_DokuNr, BETREFF, Kammer_MandantID, Kammer_MandantNr, Kammer_MandantBez, XXSYSID, Kammer_XHDoc,   Kammer_UID, Kammer_ErstellDatum, FehlerNummer)",
                    " Select",
                    " DOKU_NR AS Kammer_DokuNr,",
                    " BETREFF,",
                    " ISNULL(MANDANT_ID,'') AS Kammer_MandantID,",
                    " ISNULL(MANDANT_NR,'') AS Kammer_MandantNr,",
                    " ISNULL(MANDANT_BEZ,'') AS Kammer_MandantBez,",
                    " XXSYSID,",
                    " XHDOC AS Kammer_XHDoc,",
                    " UNIQUE_DOK_ID AS Kammer_UID,",
                    " ERSTELL_DATUM AS Kammer_ErstellDatum,",
                    " '7' as FehlerNummer",
                    " FROM I_KAMMER",
                    " WHERE NOT EXISTS " +
                    " (Select 1 FROM N_MANDANT AS m WHERE ISNULL(m.MANDANT_ID,'') = ISNULL(I_KAMMER.MANDANT_ID,'') AND ISNULL(m.MANDANT_NR,'') = ISNULL(I_KAMMER.MANDANT_NR,'') AND ISNULL(m.MANDANT_BEZ,'') = ISNULL(I_KAMMER.MANDANT_BEZ,''))",
                    " AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo",
                    " ORDER BY DOKU_NR DESC;",


                    //remove documents from the temp table which already show as an error in one of the first 6 errors
                    "DELETE FROM TMP_DQTOOL_MdtFehlerNr7",
                    " WHERE Kammer_DokuNr IN",
                    " (SELECT DISTINCT lhs.DOKU_NR",
                    " FROM I_Kammer as lhs INNER JOIN N_MANDANT as rhs ON(lhs.MANDANT_NR = rhs.MANDANT_NR)",
                    " WHERE lhs.SYSINDEXSTATE < 65000",
                    " AND(ISNULL(lhs.MANDANT_BEZ, '') <> ISNULL(rhs.MANDANT_BEZ, '') OR ISNULL(lhs.MANDANT_ID, '') <> ISNULL(rhs.MANDANT_ID, ''))) ",
                    " OR Kammer_DokuNr IN",
                    " (SELECT DISTINCT lhs.DOKU_NR",
                    " FROM I_Kammer as lhs INNER JOIN N_MANDANT as rhs ON(lhs.MANDANT_ID = rhs.MANDANT_ID)",
                    " WHERE lhs.SYSINDEXSTATE < 65000",
                    " AND(ISNULL(lhs.MANDANT_BEZ, '') <> ISNULL(rhs.MANDANT_BEZ, '') OR ISNULL(lhs.MANDANT_NR, '') <> ISNULL(rhs.MANDANT_NR, '')))",
                    " OR Kammer_DokuNr IN",
                    " (SELECT DISTINCT lhs.DOKU_NR",
                    " FROM I_Kammer as lhs INNER JOIN N_MANDANT as rhs ON(lhs.MANDANT_BEZ = rhs.MANDANT_BEZ)",
                    " WHERE lhs.SYSINDEXSTATE < 65000",
                    " AND(ISNULL(lhs.MANDANT_NR, '') <> ISNULL(rhs.MANDANT_NR, '') OR ISNULL(lhs.MANDANT_ID, '') <> ISNULL(rhs.MANDANT_ID, '')));"
                );

                #endregion

                // The batch drops and recreates TMP_DQTOOL_MdtFehlerNr7 and fills it with every
                // I_KAMMER row in the range whose ID, number and name together match no row in
                // N_MANDANT. It then deletes every document number that a join on
                // number, ID or name (with SYSINDEXSTATE below 65000) finds differing in one of
                // the other two columns. That is the same condition the other scenarios use for
                // errors 1 to 6.
                try {
                    //create and fill temp table table
                    using (var fillTempTable = new SqlCommand(sqlCommandString, DataModelConnectionManager.GetConnectionHandler().SqlConnection, DataModelConnectionManager.GetConnectionHandler().SqlTransaction)) {
                        // Allows up to 600 seconds instead of SqlCommand's 30-second default,
                        // since the drop, create, fill and delete all run as one command.
                        fillTempTable.CommandTimeout = 600;
                        // The batch covers CurrentDocumentPosition + 1 through
                        // CurrentDocumentPosition + PackageSize inclusive; with position 1000 and
                        // package size 500 that is DOKU_NR 1001 to 1500.
                        fillTempTable.Parameters.AddWithValue("@docFrom", status.CurrentDocumentPosition + 1);
                        fillTempTable.Parameters.AddWithValue("@docTo", status.CurrentDocumentPosition + status.PackageSize);
                        // Example for the insert filter: a document with ID 'A', number '10' and
                        // name 'X' is inserted if no master row has exactly ID 'A', number '10'
                        // and name 'X'. ISNULL around each column lets a NULL compare equal to an
                        // empty string. Without it, a NULL column on either side would never
                        // match, so such a document would always be inserted.
                        fillTempTable.ExecuteNonQuery();

                        // The read-back query has no range filter of its own, because the work
                        // table already holds only this batch's documents.
                        sqlCommandString = string.Join("\n",
                            "SELECT DISTINCT",
                            " Kammer_DokuNr,",
                            " BETREFF,",
                            " Kammer_MandantID,",
                            " Kammer_MandantNr,",
                            " Kammer_MandantBez,",
                            " XXSYSID,",
                            " Kammer_XHDoc,",
                            " Kammer_UID,",
                            " Kammer_ErstellDatum,",
                            " FehlerNummer",
                            " FROM TMP_DQTOOL_MdtFehlerNr7;");

                        // The work-table name is passed as the archive name, so every returned
                        // record carries it under DDCNAME.
                        var results = Read(sqlCommandString, "TMP_DQTOOL_MdtFehlerNr7", status);
                        scope.SetScopeReturnValue(results);
                        return results;
                    }
                } catch (Exception ex) {
                    // Failures while filling or reading the work table are recorded and rethrown
                    // as DQPlugInException with the resource message, keeping the original as the
                    // inner exception.
                    DmsRecorder.RecordError(DataBaseAccessModule.ReadSzenarionOneDocuments, ex);
                    throw new DQPlugInException(MandantResources.Exc00001, ex);
                }
            }
        }

        //Fehler-Nr. 1 + 3 + 4
        internal IList<IDictionary<string, string>> ReadSzenarionJoinMandantNr(DQToolPlugInStatus status) {
            // Joins each document to the master rows with the same client number and keeps those
            // where the name or the ID differs. The CASE tests the double mismatch first: both
            // differing gives '4', only the name '3', only the ID '1'. Example: document (ID 'A',
            // number '10', name 'X') against master ('B', '10', 'Y') gets '4'; against master
            // ('A', '10', 'Y') it gets '3'.
            using (var scope = DmsRecorder.RecordScope(Reasons.General, DataBaseAccessModule.ReadSzenarionJoinMandantNr)) {
                // Only rows with SYSINDEXSTATE below 65000 count. DISTINCT spans all selected
                // columns, so a document matching several master rows with the same number can
                // appear once per distinct error number.
                var sqlCommandString = string.Join("\n",
                "SELECT DISTINCT",
                " lhs.XXSYSID,",
                " lhs.XHDOC AS Kammer_XHDoc,",
                " lhs.UNIQUE_DOK_ID AS Kammer_UID,",
                " lhs.DOKU_NR AS Kammer_DokuNr,",
                " lhs.ERSTELL_DATUM AS Kammer_ErstellDatum,",
                " lhs.MANDANT_ID AS Kammer_MandantID,",
                " lhs.MANDANT_NR AS Kammer_MandantNr,",
                " lhs.MANDANT_BEZ AS Kammer_MandantBez,",
                " CASE",
                "   WHEN ISNULL(lhs.MANDANT_BEZ,'') <> ISNULL(rhs.MANDANT_BEZ,'') AND ISNULL(lhs.MANDANT_ID,'') <> ISNULL(rhs.MANDANT_ID,'') THEN '4'",
                "   WHEN ISNULL(lhs.MANDANT_BEZ,'') <> ISNULL(rhs.MANDANT_BEZ,'') THEN '3'",
                "   WHEN ISNULL(lhs.MANDANT_ID,'') <> ISNULL(rhs.MANDANT_ID,'') THEN '1'",
                " END as FehlerNummer",
                " FROM I_KAMMER as lhs INNER JOIN N_MANDANT as rhs ON  (lhs.MANDANT_NR = rhs.MANDANT_NR)",
                " WHERE lhs.SYSINDEXSTATE < 65000",
                "   AND (ISNULL(lhs.MANDANT_BEZ,'') <> ISNULL(rhs.MANDANT_BEZ,'') OR ISNULL(lhs.MANDANT_ID,'') <> ISNULL(rhs.MANDANT_ID,''))",
                "   AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo;");

                // I_KAMMER is passed only as the DDCNAME value; the query text already names its
                // tables.
                var results = Read(sqlCommandString, "I_KAMMER", status);
                scope.SetScopeReturnValue(results);
                return results;
            }
        }

        // Fehler-Nr. 2 + 3 + 5
        internal IList<IDictionary<string, string>> ReadSzenarionJoinMandantId(DQToolPlugInStatus status) {
            // Same pattern, but joined on client ID: name and number both differing gives '5',
            // only the name '3', only the number '2'. Example: document ('7', '10', 'X') against
            // master ('7', '11', 'X') gets '2'.
            using (var scope = DmsRecorder.RecordScope(Reasons.General, DataBaseAccessModule.ReadSzenarionJoinMandantId)) {
                var sqlCommandString = string.Join("\n",
                "SELECT DISTINCT",
                "   lhs.XXSYSID,",
                "   lhs.XHDOC AS Kammer_XHDoc,",
                "   lhs.UNIQUE_DOK_ID AS Kammer_UID,",
                "   lhs.DOKU_NR AS Kammer_DokuNr,",
                "   lhs.ERSTELL_DATUM AS Kammer_ErstellDatum,",
                "   lhs.MANDANT_ID AS Kammer_MandantID,",
                "   lhs.MANDANT_NR AS Kammer_MandantNr,",
                "   lhs.MANDANT_BEZ AS Kammer_MandantBez,",
                "   CASE",
                "     WHEN ISNULL(lhs.MANDANT_BEZ,'') <> ISNULL(rhs.MANDANT_BEZ,'') AND ISNULL(lhs.MANDANT_NR,'') <> ISNULL(rhs.MANDANT_NR,'') THEN '5'",
                "     WHEN ISNULL(lhs.MANDANT_BEZ,'') <> ISNULL(rhs.MANDANT_BEZ,'') THEN '3'",
                "     WHEN ISNULL(lhs.MANDANT_NR,'') <> ISNULL(rhs.MANDANT_NR,'') THEN '2'",
                "   END as FehlerNummer",
                " FROM I_KAMMER as lhs INNER JOIN N_MANDANT as rhs ON (lhs.MANDANT_ID = rhs.MANDANT_ID)",
                "   WHERE lhs.SYSINDEXSTATE < 65000",
                "     AND XXSYSID not in ( --Ausschließen der Abfragemenge von ExecuteSzenarioJoinMandantNr",
                "       select XXSYSID from I_KAMMER as ilhs INNER JOIN N_MANDANT as irhs ON (ilhs.MANDANT_NR = irhs.MANDANT_NR)",
                "         where ilhs.SYSINDEXSTATE < 65000",
                "           AND (ISNULL(ilhs.MANDANT_BEZ,'') <> ISNULL(irhs.MANDANT_BEZ,'')",
                "             OR ISNULL(ilhs.MANDANT_ID,'') <> ISNULL(irhs.MANDANT_ID,''))",
                "           AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo)",
                "     AND (ISNULL(lhs.MANDANT_BEZ,'') <> ISNULL(rhs.MANDANT_BEZ,'')",
                "       OR ISNULL(lhs.MANDANT_NR,'') <> ISNULL(rhs.MANDANT_NR,''))",
                "     AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo;");

                var results = Read(sqlCommandString, "I_KAMMER", status);
                scope.SetScopeReturnValue(results);
                return results;
            }
        }

        // Fehler-Nr. 6
        internal IList<IDictionary<string, string>> ReadSzenarionJoinMandantBez(DQToolPlugInStatus status) {
            // Joined on client name; the CASE yields '6' only when both the ID and the number
            // differ from the master row of that name. Example: document ('A', '10', 'X') against
            // master ('B', '11', 'X') gets '6'.
            using (var scope = DmsRecorder.RecordScope(Reasons.General, DataBaseAccessModule.ReadSzenarionJoinMandantBez)) {
                var sqlCommandString = string.Join("\n",
                "SELECT DISTINCT",
                "   lhs.XXSYSID,",
                "   lhs.XHDOC AS Kammer_XHDoc,",
                "   lhs.UNIQUE_DOK_ID AS Kammer_UID,",
                "   lhs.DOKU_NR AS Kammer_DokuNr,",
                "   lhs.ERSTELL_DATUM AS Kammer_ErstellDatum,",
                "   lhs.MANDANT_ID AS Kammer_MandantID,",
                "   lhs.MANDANT_NR AS Kammer_MandantNr,",
                "   lhs.MANDANT_BEZ AS Kammer_MandantBez,",
                "   CASE",
                "     WHEN ISNULL(lhs.MANDANT_ID,'') <> ISNULL(rhs.MANDANT_ID,'') AND ISNULL(lhs.MANDANT_NR,'') <> ISNULL(rhs.MANDANT_NR,'') THEN '6'",
                "   END as FehlerNummer",
                " FROM I_KAMMER as lhs INNER JOIN N_MANDANT as rhs ON (lhs.MANDANT_BEZ = rhs.MANDANT_BEZ)",
                "   WHERE lhs.SYSINDEXSTATE < 65000",
                "     AND XXSYSID not in ( --Ausschließen der Abfragemenge von ExecuteSzenarioJoinMandantID",
                "       select XXSYSID from I_KAMMER as jlhs INNER JOIN N_MANDANT as jrhs ON (jlhs.MANDANT_ID = jrhs.MANDANT_ID)",
                "         where jlhs.SYSINDEXSTATE < 65000",
                "           AND (ISNULL(jlhs.MANDANT_BEZ,'') <> ISNULL(jrhs.MANDANT_BEZ,'') OR ISNULL(jlhs.MANDANT_NR,'') <> ISNULL(jrhs.MANDANT_NR,''))",
                "           AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo)",
                "   AND (ISNULL(lhs.MANDANT_BEZ,'') <> ISNULL(rhs.MANDANT_BEZ,'') OR ISNULL(lhs.MANDANT_NR,'') <> ISNULL(rhs.MANDANT_NR,''))",
                "     AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo;");

                var results = Read(sqlCommandString, "I_KAMMER", status);
                scope.SetScopeReturnValue(results);
                return results;
            }
        }



        internal IList<IDictionary<string, string>> Read(string sqlCommand, string ddcName, DQToolPlugInStatus status) {
            using (var scope = DmsRecorder.RecordScope(Reasons.General, DataBaseAccessModule.Read, "")) {
                IList<IDictionary<string, string>> results = new List<IDictionary<string, string>>();

                try {
                    using (var sqlCmd = new SqlCommand(sqlCommand, DataModelConnectionManager.GetConnectionHandler().SqlConnection, DataModelConnectionManager.GetConnectionHandler().SqlTransaction)) {
                        // The same 600-second limit as the error-7 fill, since these joins scan
                        // the whole batch range.
                        sqlCmd.CommandTimeout = 600;

                        // Both parameters are always added, even when the SQL text does not
                        // reference them, as in the work-table read-back; SQL Server accepts
                        // parameters a statement does not use.
                        sqlCmd.Parameters.AddWithValue("@docFrom", status.CurrentDocumentPosition + 1);
                        sqlCmd.Parameters.AddWithValue("@docTo", status.CurrentDocumentPosition + status.PackageSize);
                        // Rows are read forward-only and mapped at once. The reader is disposed
                        // before returning, which frees the shared connection for the next
                        // command.
                        using (var dataReader = sqlCmd.ExecuteReader(CommandBehavior.Default)) {
                            while (dataReader.Read()) {
                                results.Add(MapFromDataRecord(dataReader, ddcName));
                            }
                        }
                    }

                    scope.SetScopeReturnValue(results);

                    return results;

                } catch (Exception ex) {
                    // Any failure, including one during mapping, is recorded and rethrown as
                    // DQPlugInException with the original as the inner exception; rows already
                    // read are discarded.
                    DmsRecorder.RecordError(DataBaseAccessModule.ReadSzenarionOneDocuments, ex);
                    throw new DQPlugInException(MandantResources.Exc00001, ex);
                }
            }
        }

        /// <summary>
        /// Copies every column of the current row into a new dictionary keyed by column name, then
        /// adds the archive name under DDCNAME.
        /// </summary>
        private IDictionary<string, string> MapFromDataRecord(IDataReader reader, string archive) {
            using (DmsRecorder.RecordScope(Reasons.General, DataBaseAccessModule.MapFromDataRecord, "")) {
                IDictionary<string, string> record = new Dictionary<string, string>();
                for (int i = 0; i < reader.FieldCount; i++) {

                    // A SQL NULL comes back as DBNull.Value, not null, so the check below does not
                    // catch it. DBNull's ToString gives an empty string, so NULL columns still
                    // become "". Dates and numbers are formatted with the current culture.
                    var value = reader.GetValue(i);

                    string result = string.Empty;
                    if (value != null) {
                        result = value.ToString();
                    }

                    // Dictionary.Add throws on a duplicate key, so the query must not return two
                    // columns with the same name or one named DDCNAME; Read turns that
                    // ArgumentException into a DQPlugInException.
                    record.Add(reader.GetName(i), result);
                }
                record.Add("DDCNAME", archive);

                return record;
            }
        }
    }
}
