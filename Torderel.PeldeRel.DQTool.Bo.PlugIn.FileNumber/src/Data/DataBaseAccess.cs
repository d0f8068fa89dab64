/*
 * Finds data-quality faults in the case-file-number fields of the I_KAMMER document table, one
 * batch of document numbers at a time, and returns each faulty document as a string dictionary.
 * Every public Read method runs one fixed SQL query inside a recorder scope and passes it to the
 * private Read. Read binds the batch bounds taken from the plug-in status and runs the query on
 * the shared connection and transaction. MapFromDataRecord turns each row into a
 * column-name-to-text map. The result of each query is recorded as the scope's return value before
 * it is returned.
 */
using Torderel.PeldeRel.DQTool.Bo.PlugIn.FileNumber.Properties;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.FileNumber.Data
{
    /// <summary>
    /// Each query reads only rows whose SYSINDEXSTATE is at most 65000, in I_KAMMER and, where it
    /// is joined, in N_KAMMER_AKTENZEICHEN. Each query also reads only rows whose DOKU_NR lies in
    /// the current batch.
    /// </summary>
    internal class DataBaseAccess
    {
        #region err codes

        /// <summary>
        /// Column name under which queries that classify their rows return the code; it matches the
        /// ERRORCODE alias used in the SQL below.
        /// </summary>
        internal const string ErrorCodeColumn = "ERRORCODE";

        /// <summary>
        /// The SQL writes these codes as literals, so a change to a constant must be repeated in
        /// the query text.
        /// </summary>
        internal const string AllKeysAreEmptyButDescriptionIsEqualErrorCode = "TF1.1";

        internal const string AllKeysAreEmptyButDescriptionIsNotEqualErrorCode = "TF1.2";

        internal const string SomeKeysAreEmptyEqualErrorCode = "TF2";

        #endregion

        private WorkItem WorkItem { get; set; }
        /// <summary>
        /// Stays null until the DataModelConnectionManager property first resolves it.
        /// </summary>
        private IDmsDataModelConnectionManager _dmsDataModelConnectionManager;

        private IDmsDataModelConnectionManager DataModelConnectionManager
        {
            get
            {
                // Looks the manager up in the work item's services on first access and reuses the
                // cached instance afterwards.
                return _dmsDataModelConnectionManager ?? (
                    _dmsDataModelConnectionManager = WorkItem.Services
                        .Get<IDmsDataModelConnectionManager>(true));
            }
        }

        /// <summary>
        /// The work item must provide an IDmsDataModelConnectionManager service before any Read
        /// method runs, because the lookup happens lazily on the first query.
        /// </summary>
        public DataBaseAccess(WorkItem workItem)
        {
            this.WorkItem = workItem;
        }

        /// <summary>
        /// Returns documents whose AZ_BEREICH, AZ_BEREICHNR and AZ_JAHR are all empty while
        /// AKTENZEICHEN and AZ_BEZEICHNUNG are filled and AKTENZEICHEN exists in the master table.
        /// AZ_ZUSATZ is not tested.
        /// </summary>
        internal IList<IDictionary<string, string>> ReadAllSingleKeyFieldsAreEmptyDocuments(
            DQToolPlugInStatus status)
        {
            using (var recorder =
                DmsRecorder.RecordScope(Reasons.MethodCall,
                OpCodes.DataBaseAccessModule.ReadAllSingleKeyFieldsAreEmptyDocuments))
            {
                // The inner join drops documents whose AKTENZEICHEN has no master row. The CASE
                // compares the descriptions and gives TF1.1 when they are equal and TF1.2
                // otherwise. A zero AZ_BEREICHNR counts as empty, just like NULL.
                var sql =
                    @"SELECT I_KAMMER.AKTENZEICHEN AS AKTENZEICHEN, AZ_BEREICH, AZ_BEREICHNR, AZ_JAHR, AZ_ZUSATZ, AZ_BEZEICHNUNG,
                    DOKU_NR, BETREFF, XXSYSID, XHDOC, UNIQUE_DOK_ID,
                    CASE
	                    WHEN I_KAMMER.AZ_BEZEICHNUNG = N_KAMMER_AKTENZEICHEN.BEZEICHNUNG THEN 'TF1.1'
	                    ELSE 'TF1.2'
                    END AS ERRORCODE
                    FROM I_KAMMER
                    JOIN N_KAMMER_AKTENZEICHEN
                    ON I_KAMMER.AKTENZEICHEN = N_KAMMER_AKTENZEICHEN.AKTENZEICHEN
                    WHERE I_KAMMER.SYSINDEXSTATE <= 65000
                    AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo
                    AND N_KAMMER_AKTENZEICHEN.SYSINDEXSTATE <= 65000
                    AND ISNULL(TRIM(AZ_BEREICH), '') = ''
                    AND ISNULL(AZ_BEREICHNR, 0) = 0
                    AND ISNULL(TRIM(AZ_JAHR), '') = ''
                    AND ISNULL(I_KAMMER.AKTENZEICHEN, '') <> ''
                    AND ISNULL(AZ_BEZEICHNUNG, '') <> ''";
                var result = this.Read(sql, "I_KAMMER", status);
                recorder.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Returns documents whose suffix differs from the master ZUSATZ and labels each by how
        /// full its four key fields are.
        /// </summary>
        internal IList<IDictionary<string, string>> ReadSomeSingleKeyFieldsAreEmptyDocuments(
            DQToolPlugInStatus status)
        {
            using (var recorder =
                DmsRecorder.RecordScope(Reasons.MethodCall, OpCodes.DataBaseAccessModule.ReadSomeSingleKeyFieldsAreEmptyDocuments))
            {
                // The CASE takes the first matching branch. Zero in AZ_BEREICHNR becomes NULL, and
                // CONCAT treats NULL as empty text. For example, BEREICH 'X' with NR 0, JAHR ''
                // and ZUSATZ '' concatenates to 'X', which is not empty, and one field is empty,
                // so the row gets TF2. All four empty gives the all-empty TF0 label. The WHERE
                // compares trimmed suffixes, with NULL taken as empty.
                var sql =
                    @"SELECT I_KAMMER.AKTENZEICHEN, AZ_BEREICH, AZ_BEREICHNR, AZ_JAHR, AZ_ZUSATZ, AZ_BEZEICHNUNG,
                    DOKU_NR, BETREFF, XXSYSID, XHDOC, UNIQUE_DOK_ID,
                    CASE

                        WHEN	ISNULL(TRIM(AZ_BEREICH), '') = '' AND
			                    ISNULL(AZ_BEREICHNR, 0) = 0 AND
			                    ISNULL(TRIM(AZ_JAHR), '') = '' AND
			                    ISNULL(TRIM(AZ_ZUSATZ), '') = ''
	                    THEN 'TF0 - alle leer'

	                    WHEN	ISNULL(TRIM(AZ_BEREICH), '') <> '' AND
			                    ISNULL(AZ_BEREICHNR, 0) <> 0 AND
			                    ISNULL(TRIM(AZ_JAHR), '') <> '' AND
			                    ISNULL(TRIM(AZ_ZUSATZ), '') <> ''
	                    THEN 'TF0 - alle gefüllt'

	                    WHEN	CONCAT(TRIM(AZ_BEREICH), IIF(AZ_BEREICHNR = 0, NULL, AZ_BEREICHNR), TRIM(AZ_JAHR), TRIM(AZ_ZUSATZ)) <> '' AND
			                    (
			                    ISNULL(TRIM(AZ_BEREICH), '') = '' OR
			                    ISNULL(AZ_BEREICHNR, 0) = 0 OR
			                    ISNULL(TRIM(AZ_JAHR), '') = '' OR
			                    ISNULL(TRIM(AZ_ZUSATZ), '') = ''
			                    )
	                    THEN 'TF2' -- min. ein Feld gefüllt

                        ELSE 'TF0 - nicht definiert'

                    END as ERRORCODE

                    FROM I_KAMMER
                    JOIN N_KAMMER_AKTENZEICHEN
                    ON I_KAMMER.AKTENZEICHEN = N_KAMMER_AKTENZEICHEN.AKTENZEICHEN
                    WHERE I_KAMMER.SYSINDEXSTATE <= 65000
                    AND N_KAMMER_AKTENZEICHEN.SYSINDEXSTATE <= 65000
                    AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo
                    AND ISNULL(TRIM(I_KAMMER.AKTENZEICHEN), '') <> '' 
                    AND ISNULL(TRIM(I_KAMMER.AZ_ZUSATZ), '') <> ISNULL(TRIM(N_KAMMER_AKTENZEICHEN.ZUSATZ), '')";
                var result = this.Read(sql, "I_KAMMER", status);
                recorder.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Returns documents whose key fields reproduce AKTENZEICHEN exactly but whose
        /// AZ_BEZEICHNUNG differs from the master BEZEICHNUNG.
        /// </summary>
        internal IList<IDictionary<string, string>> ReadOnlyDescriptionIsDifferentDocuments(
            DQToolPlugInStatus status)
        {
            using (var recorder =
                DmsRecorder.RecordScope(Reasons.MethodCall, OpCodes.DataBaseAccessModule.ReadOnlyDescriptionIsDifferentDocuments))
            {
                // combinedAktenzeichen is built as BEREICH/NR/JAHR, plus a space and the suffix
                // only when the suffix is filled. For example, 'X', 7, '21', 'Z' gives 'X/7/21 Z',
                // and the same fields with an empty suffix give 'X/7/21'. NULL descriptions
                // compare as empty.
                var sql =
                    @"SELECT i.AKTENZEICHEN, i.AZ_BEREICH, i.AZ_BEREICHNR, i.AZ_JAHR, i.AZ_ZUSATZ, i.AZ_BEZEICHNUNG, 
                    i.DOKU_NR, i.BETREFF, i.XXSYSID, i.XHDOC, i.UNIQUE_DOK_ID FROM
                    (
                        SELECT AKTENZEICHEN, AZ_BEREICH, AZ_BEREICHNR, AZ_JAHR, AZ_ZUSATZ, AZ_BEZEICHNUNG,
	                    DOKU_NR, BETREFF, XXSYSID, XHDOC, UNIQUE_DOK_ID,
                        CONCAT(TRIM(AZ_BEREICH), '/', AZ_BEREICHNR, '/', TRIM(AZ_JAHR), IIF(ISNULL(TRIM(AZ_ZUSATZ), '') <> '', CONCAT(' ', TRIM(AZ_ZUSATZ)), NULL)) AS combinedAktenzeichen
                        FROM I_KAMMER
	                    WHERE SYSINDEXSTATE <= 65000
                        AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo
	                    AND ISNULL(TRIM(AKTENZEICHEN), '') <> ''
                    ) AS i
                    JOIN N_KAMMER_AKTENZEICHEN as n
                    ON n.AKTENZEICHEN = i.AKTENZEICHEN
                    WHERE i.AKTENZEICHEN = i.combinedAktenzeichen
                    AND n.SYSINDEXSTATE <= 65000
                    AND	ISNULL(n.BEZEICHNUNG, '') <> ISNULL(i.AZ_BEZEICHNUNG, '')";
                var result = this.Read(sql, "I_KAMMER", status);
                recorder.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Returns documents with a non-blank AKTENZEICHEN that has no master row within the
        /// SYSINDEXSTATE limit.
        /// </summary>
        internal IList<IDictionary<string, string>> ReadNotFoundFileNumberDocuments(DQToolPlugInStatus status)
        {
            using (var recorder =
                DmsRecorder.RecordScope(Reasons.MethodCall, OpCodes.DataBaseAccessModule.ReadNotFoundFileNumberDocuments))
            {
                var sql = @"SELECT AKTENZEICHEN, AZ_BEREICH, AZ_BEREICHNR, AZ_JAHR, AZ_ZUSATZ, AZ_BEZEICHNUNG,
                    DOKU_NR, BETREFF, XXSYSID, XHDOC, UNIQUE_DOK_ID
                    FROM I_KAMMER
                    WHERE AKTENZEICHEN NOT IN (SELECT AKTENZEICHEN from N_KAMMER_AKTENZEICHEN WHERE SYSINDEXSTATE <= 65000)
                    AND SYSINDEXSTATE <= 65000
                    AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo
                    AND ISNULL(TRIM(AKTENZEICHEN), '') <> ''";

                var result = this.Read(sql, "I_KAMMER", status);
                recorder.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Returns documents whose number without suffix matches both the key fields and a master
        /// entry, while the full number is not a master entry, so only the suffix part is unknown.
        /// </summary>
        internal IList<IDictionary<string, string>> ReadAdditionIsDifferentDocuments(DQToolPlugInStatus status)
        {
            using (var recorder =
                DmsRecorder.RecordScope(Reasons.MethodCall, OpCodes.DataBaseAccessModule.ReadAdditionIsDifferentDocuments))
            {
                // AKTENZEICHEN is split by turning '/' into '.' and reading PARSENAME parts 3, 2
                // and 1 from the right. Part 1 holds year and suffix, which is cut at the first
                // space. For 'X/7/21 Z', part 1 is '21 Z', CHARINDEX gives 3, and SUBSTRING from 0
                // with length 3 yields '21', so the number without suffix is 'X/7/21'. With no
                // space, CHARINDEX is 0, JahrSplitted is empty, and the whole part is used as the
                // year.
                var sql =
    @"SELECT * FROM 
                    (
	                    SELECT AKTENZEICHEN, AZ_BEREICH, AZ_BEREICHNR, AZ_JAHR, AZ_ZUSATZ, AZ_BEZEICHNUNG,
	                    DOKU_NR, BETREFF, XXSYSID, XHDOC, UNIQUE_DOK_ID,
	                    CONCAT(Bereich, '/', Nummer, '/', Jahr) AS AKTENZEICHENOhneZusatz,
	                    CONCAT(TRIM(AZ_BEREICH), '/', AZ_BEREICHNR, '/', TRIM(AZ_JAHR)) AS SchluesselFelderOhneZusatz
	                    FROM
	                    (
		                    SELECT AKTENZEICHEN, AZ_BEREICH, AZ_BEREICHNR, AZ_JAHR, AZ_ZUSATZ, AZ_BEZEICHNUNG,
		                    DOKU_NR, BETREFF, XXSYSID, XHDOC, UNIQUE_DOK_ID,
		                    TRIM(PARSENAME(REPLACE(AKTENZEICHEN, '/', '.'), 3)) AS Bereich,
		                    TRIM(PARSENAME(REPLACE(AKTENZEICHEN, '/' ,'.'), 2)) AS Nummer,
		                    IIF(ISNULL(JahrSplitted, '') = '', JahrUndZusatz, JahrSplitted) AS Jahr
		                    FROM
		                    (
			                    SELECT DOKU_NR, BETREFF, XXSYSID, XHDOC, UNIQUE_DOK_ID, AKTENZEICHEN, AZ_BEREICH, AZ_BEREICHNR, AZ_JAHR, AZ_ZUSATZ, AZ_BEZEICHNUNG, JahrUndZusatz, TRIM(SUBSTRING(JahrUndZusatz, 0, CHARINDEX(' ', JahrUndZusatz, 0))) AS JahrSplitted FROM
			                    (SELECT DOKU_NR, BETREFF, XXSYSID, XHDOC, UNIQUE_DOK_ID, AKTENZEICHEN, AZ_BEREICH, AZ_BEREICHNR, AZ_JAHR, AZ_ZUSATZ, AZ_BEZEICHNUNG, TRIM(PARSENAME(REPLACE(AKTENZEICHEN, '/' ,'.'), 1)) AS JahrUndZusatz
			                     FROM I_KAMMER
			                     WHERE SYSINDEXSTATE <= 65000
                                 AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo
			                     AND AKTENZEICHEN IS NOT NULL
			                     AND ISNULL(TRIM(AKTENZEICHEN), '') <> '') as temp1
		                    ) AS temp2
	                    ) AS AKTENZEICHENOhneZusatzQuery
                    ) AS fullQuery
                    WHERE AKTENZEICHENOhneZusatz = SchluesselFelderOhneZusatz
                    AND AKTENZEICHEN NOT IN (SELECT AKTENZEICHEN from N_KAMMER_AKTENZEICHEN WHERE SYSINDEXSTATE <= 65000)
                    AND AKTENZEICHENOhneZusatz IN (SELECT CONCAT(BEREICH, '/', BEREICHNR, '/', JAHR) from N_KAMMER_AKTENZEICHEN WHERE SYSINDEXSTATE <= 65000)";

                var result = this.Read(sql, "I_KAMMER", status);
                recorder.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Returns documents whose stored AKTENZEICHEN does not equal the value built from the key
        /// fields, in the same format used by ReadOnlyDescriptionIsDifferentDocuments.
        /// </summary>
        internal IList<IDictionary<string, string>> ReadSingleKeyFieldsAreDifferentToCombinedFieldDocuments(
            DQToolPlugInStatus status)
        {
            using (var recorder =
                DmsRecorder.RecordScope(Reasons.MethodCall, OpCodes.DataBaseAccessModule.ReadSingleKeyFieldsAreDifferentToCombinedFieldDocuments))
            {
                // Trailing or leading blanks in the key fields are trimmed before comparing, but
                // AKTENZEICHEN itself is compared untrimmed.
                var sql =
                    @"SELECT * FROM
                    (
                        SELECT AKTENZEICHEN, AZ_BEREICH, AZ_BEREICHNR, AZ_JAHR, AZ_ZUSATZ, AZ_BEZEICHNUNG,
	                    DOKU_NR, BETREFF, XXSYSID, XHDOC, UNIQUE_DOK_ID,
                        CONCAT(TRIM(AZ_BEREICH), '/', AZ_BEREICHNR, '/', TRIM(AZ_JAHR), IIF(ISNULL(TRIM(AZ_ZUSATZ), '') <> '', CONCAT(' ', TRIM(AZ_ZUSATZ)), NULL)) AS combinedAktenzeichen
                        FROM I_KAMMER
	                    WHERE SYSINDEXSTATE <= 65000
                        AND DOKU_NR >= @docFrom AND DOKU_NR <= @docTo
	                    AND ISNULL(TRIM(AKTENZEICHEN), '') <> ''
                    ) AS subSelect
                    WHERE combinedAktenzeichen <> AKTENZEICHEN";

                var result = this.Read(sql, "I_KAMMER", status);
                recorder.SetScopeReturnValue(result);
                return result;
            }
        }

        private IList<IDictionary<string, string>> Read(string sqlCommand, string ddcName, DQToolPlugInStatus status) 
        { 
            using(var recorder = DmsRecorder.RecordScope(Reasons.MethodCall, OpCodes.DataBaseAccessModule.Read)) 
            { 
                IList<IDictionary<string, string>> result = new List<IDictionary<string, string>>(); 
                try 
                { 
                    // The command runs on the manager's existing connection and transaction, so it
                    // sees uncommitted work in that transaction. This class never opens, commits
                    // or disposes either of them.
                    using (var cmd = new SqlCommand(sqlCommand, 
                        this.DataModelConnectionManager.GetConnectionHandler().SqlConnection, 
                        this.DataModelConnectionManager.GetConnectionHandler().SqlTransaction)) 
                    { 
                        // The timeout is in seconds, allowing ten minutes for the larger nested
                        // queries.
                        cmd.CommandTimeout = 600;
                        // The batch covers positions after CurrentDocumentPosition, up to
                        // PackageSize of them. For example, position 1000 with size 500 reads
                        // DOKU_NR 1001 through 1500 inclusive. A size of 0 makes docTo smaller
                        // than docFrom, so no rows match.
                        cmd.Parameters.AddWithValue("@docFrom", status.CurrentDocumentPosition + 1);
                        cmd.Parameters.AddWithValue("@docTo", status.CurrentDocumentPosition + status.PackageSize);
                        using (var reader = cmd.ExecuteReader(CommandBehavior.Default)) 
                        { 
                            while (reader.Read()) 
                            { 
                                result.Add(MapFromDataRecord(reader, ddcName)); 
                            } 
                        } 
                    } 
                    recorder.SetScopeReturnValue(result); 
 
                    return result; 
                } 
                catch (Exception ex) 
                { 
                    // Any failure, including a timeout or a bad connection, is recorded and
                    // rethrown as DQPlugInException with the original as inner exception. Callers
                    // therefore get no partial list.
                    DmsRecorder.RecordError(OpCodes.DataBaseAccessModule.Read, ex); 
                    throw new DQPlugInException(Resources.Exc00001, ex); 
                } 
            } 
        } 

        /// <summary>
        /// Columns keep the names given by the query, so aliases such as AKTENZEICHEN become the
        /// dictionary keys.
        /// </summary>
        private IDictionary<string, string> MapFromDataRecord(IDataReader reader, string archive)
        {
            using (DmsRecorder.RecordScope(Reasons.MethodCall, OpCodes.DataBaseAccessModule.MapFromDataRecord)) 
            { 
                IDictionary<string, string> result = new Dictionary<string, string>(); 
                for (var i = 0; i < reader.FieldCount; i++) 
                { 
                    // A database NULL arrives as DBNull, whose ToString gives an empty string, so
                    // NULL and empty text look the same to callers.
                    var val = reader.GetValue(i); 
                    var valToCopy = string.Empty; 
                    if (val != null) 
                    { 
                        valToCopy = val.ToString(); 
                    } 
                    // Add throws on a repeated key, so a query must not return two columns with
                    // the same name.
                    result.Add(reader.GetName(i), valToCopy); 
                } 
 
                // Added after the columns, so a query column named DDCNAME would make this Add
                // throw.
                result.Add("DDCNAME", archive); 
 
                return result; 
            }
        }
    }
}
