/*
 * Keeps copied company, branch and subject-area fields on N_MANDANT rows in line with their source
 * tables, replaces client GUIDs from id-to-GUID mappings, and inserts or updates clients from an
 * XML list. Every public method follows the same path: check its arguments, get a connection
 * handler from the lazily resolved connection manager, and run SqlCommands bound to that handler's
 * connection and its current SqlTransaction. Each then logs the affected-row count, or logs a
 * failure and rethrows it as a DmsDataAccessException. The XML-based methods pass the whole
 * document to SQL Server, which reads it with OPENXML, so the C# side never parses it. Only
 * SaveClients begins and commits a transaction of its own.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System.IO;
using System.Reflection;

namespace Torderel.PeldeRel.Shared.Base.Data.PlugIn
{
    [Service(typeof(IClientDataConsistencyManager))]
    public class ClientDataConsistencyManager : IClientDataConsistencyManager
    {
        /// <summary>
        /// Work item used only to look up the connection manager on first use.
        /// </summary>
        private readonly WorkItem _workItem;
        /// <summary>
        /// Cached connection manager; stays null until DataModelConnectionManager is first read,
        /// and is never reset afterwards.
        /// </summary>
        private IDmsDataModelConnectionManager _dataModelConnectionManager;

        /// <summary>
        /// Resolves the connection manager from the work item's services on first read and returns
        /// the cached instance on later reads. If the lookup returns null, the field stays null and
        /// the next read tries again.
        /// </summary>
        private IDmsDataModelConnectionManager DataModelConnectionManager
        {
            get
            {
                // Only a read that finds the field empty opens the recorder scope and performs the
                // lookup; later reads return straight away.
                if (_dataModelConnectionManager == null)
                {
                    using (DmsRecorder.RecordScope(DmsRecorder.TA, ClientDataConsistencyManagerModule.DataModelConnectionManager))
                    {
                        // EnsureInitialized runs the factory only while the field is still null
                        // and stores its result there; the outer assignment writes that same value
                        // back.
                        _dataModelConnectionManager = LazyInitializer.EnsureInitialized(ref _dataModelConnectionManager, () => _workItem.Services.Get<IDmsDataModelConnectionManager>());
                    }
                }
                return _dataModelConnectionManager;
            }
        }

        /// <summary>
        /// Only stores the injected work item; no service lookup or database work happens until a
        /// method needs a connection.
        /// </summary>
        public ClientDataConsistencyManager([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        /// <summary>
        /// Aktualisiert alle denormalisierten Beziehungstabellen wie Unternehmen, Niederlassungen und Sachgebiete für alle Mandanten mit der gegebenen UnternehmensId.
        /// </summary>
        /// <param name="companyId">Unternehmens Id</param>
        public void RefreshRedundantRelationCompanyAndStructures(Int32 companyId)
        {
            // The recorder scope encloses the try and catch, so the error logged on failure is
            // recorded inside this scope.
            using (DmsRecorder.RecordScope(DmsRecorder.TA, ClientDataConsistencyManagerModule.RefreshRedundantRelationCompanyAndStructures))
            {
                try
                {
                    // Each UPDATE changes only clients whose copy differs from the source row. The
                    // IS NULL tests are needed because a comparison with NULL is unknown: a client
                    // with KZL_UNT_NR NULL would never satisfy "!= unt.KZL_UNT_NR" alone and would
                    // stay empty. By the same rule, a NULL value in the source table never
                    // overwrites a filled copy. The INNER JOINs leave clients whose company,
                    // branch or subject-area row does not exist unchanged.
                    using (var connectionHandler = this.DataModelConnectionManager.GetConnectionHandler())
                    using (var sqlCommand = new SqlCommand(@"
                              -- Alle Mandanten mit abweichender Unternehmensnummer oder Unternehmensbezeichnung zu einer UnternehmenId korrigieren
                            UPDATE [dbo].[N_MANDANT]
	                            SET [KZL_UNT_NR] = unt.[KZL_UNT_NR], [MANDANT_UNTERNEHMEN] = unt.[KZL_UNT_BEZ]
                            FROM [dbo].[N_MANDANT] mdt
	                            INNER JOIN [dbo].[N_KZL_UNTERNEHMEN] unt
	                            ON mdt.KZL_UNT_ID = unt.KZL_UNT_ID
                            WHERE (mdt.[KZL_UNT_ID] = @UNT_ID) 
								AND (mdt.[KZL_UNT_ID] != 0)
								AND (mdt.[KZL_UNT_NR] IS NULL OR mdt.[KZL_UNT_NR] != unt.[KZL_UNT_NR] or mdt.[MANDANT_UNTERNEHMEN] IS NULL OR mdt.[MANDANT_UNTERNEHMEN] != unt.[KZL_UNT_BEZ]);

                            -- Alle Mandanten mit abweichender Niederlassungsnummer oder Niederlassungsbezeichnung zu einer UnternehmenId korrigieren
                            UPDATE [dbo].[N_MANDANT]
	                            SET [KZL_NL_NR] = nl.[KZL_NL_NR], [MANDANT_NL] = nl.[KZL_NL_BEZ]
                            FROM [dbo].[N_MANDANT] mdt
	                            INNER JOIN [dbo].[N_KZL_NL] nl
	                            ON mdt.KZL_NL_ID = nl.KZL_NL_ID 
                            WHERE ((mdt.[KZL_UNT_ID] = @UNT_ID) AND (nl.[KZL_UNT_LINK] = @UNT_ID)) 
								AND	(mdt.[KZL_NL_NR] IS NULL OR mdt.[KZL_NL_NR] != nl.[KZL_NL_NR] OR mdt.[MANDANT_NL] IS NULL OR mdt.[MANDANT_NL] != nl.[KZL_NL_BEZ]);

                            -- Alle Mandanten mit abweichender Sachgebietsnummer oder -bezeichnung zu einer UnternehmenId korrigieren
                            UPDATE [dbo].[N_MANDANT]
	                            SET [KZL_SG_NR] = sg.[KZL_SG_NR],
		                            [KZL_SG_BEZ] = sg.[KZL_SG_BEZ]
                            FROM [dbo].[N_MANDANT] mdt
	                            INNER JOIN [dbo].[N_KZL_SACHGEBIET] sg
	                            ON mdt.KZL_SG_ID = sg.KZL_SG_ID
                            WHERE ((mdt.[KZL_UNT_ID] = @UNT_ID) AND (sg.[KZL_UNT_LINK] = @UNT_ID))
								AND (mdt.[KZL_SG_NR] IS NULL OR mdt.[KZL_SG_NR] != sg.[KZL_SG_NR]
		                           OR mdt.[KZL_SG_BEZ] IS NULL OR mdt.[KZL_SG_BEZ] != sg.[KZL_SG_BEZ]);
                            ",
                                                              connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                    {
                        // @UNT_ID filters all three UPDATEs. Branch and subject-area copies are
                        // refreshed only when both the client and the branch or subject area
                        // belong to this company. For companyId 7, a client of company 7 pointing
                        // at branch 3 gets branch 3's number and name only if branch 3 has
                        // KZL_UNT_LINK 7. With companyId 0 the company step changes nothing
                        // because it also requires KZL_UNT_ID != 0, while the branch and subject
                        // steps still run for company 0.
                        sqlCommand.Parameters.AddWithValue(@"@UNT_ID", companyId);
                        // 600 seconds gives ten minutes for the whole batch, instead of the
                        // 30-second ADO.NET default.
                        sqlCommand.CommandTimeout = 600; // Set Timeout extra long because table n_mandant may be xxxxl
                        // For a multi-statement batch ExecuteNonQuery adds up the rows changed by
                        // all three UPDATEs, so a client corrected in two steps counts twice.
                        var
                            count = sqlCommand.ExecuteNonQuery();

                        // A count of 0 means no client of this company needed a change.
                        DmsRecorder.RecordInformation(DmsRecorder.ServiceCall, ClientDataConsistencyManagerModule.RefreshRedundantRelationCompanyAndStructures, "RefreshRedundantRelationCompanyAndStructures - companyId: {0} Count: {1}", companyId, count);
                    }
                }
                catch (Exception exception)
                {
                    // Any failure, including the connection lookup, is logged with the original
                    // exception. It is then rethrown as DmsDataAccessException with the original
                    // as inner exception, so callers deal with one exception type for database
                    // errors.
                    DmsRecorder.RecordError(ClientDataConsistencyManagerModule.RefreshRedundantRelationCompanyAndStructures, exception);
                    throw new DmsDataAccessException("Error while refreshing redundant client data for companyId: " + companyId, exception);
                }
            }
        }

        /// <summary>
        /// Aktualisiert alle denormalisierten Beziehungstabellen wie Unternehmen, Niederlassungen und Sachgebiete für alle Mandanten.
        /// </summary>
        public void RefreshRedundantRelationCompaniesAndStructures()
        {
            // Runs the same three correction steps as the per-company refresh, but across every
            // client.
            using (DmsRecorder.RecordScope(DmsRecorder.TA, ClientDataConsistencyManagerModule.RefreshRedundantRelationCompaniesAndStructures))
            {
                try
                {
                    // Only the company step keeps the KZL_UNT_ID != 0 filter. The branch and
                    // subject-area steps have no company filter at all: they copy from whatever
                    // row a client's KZL_NL_ID or KZL_SG_ID points to, even if that row's
                    // KZL_UNT_LINK names a different company than the client's. As in the
                    // per-company refresh, clients whose referenced row is missing keep their
                    // values because of the INNER JOINs.
                    using (var connectionHandler = this.DataModelConnectionManager.GetConnectionHandler())
                    using (var sqlCommand = new SqlCommand(@"
                           -- Alle Mandanten mit abweichender Unternehmensnummer oder Unternehmensbezeichnung korrigieren
                            UPDATE [dbo].[N_MANDANT]
	                            SET [KZL_UNT_NR] = unt.[KZL_UNT_NR], [MANDANT_UNTERNEHMEN] = unt.[KZL_UNT_BEZ]
                            FROM [dbo].[N_MANDANT] mdt
	                            INNER JOIN [dbo].[N_KZL_UNTERNEHMEN] unt
	                            ON mdt.KZL_UNT_ID = unt.KZL_UNT_ID
                            WHERE mdt.[KZL_UNT_ID] != 0 
								AND (mdt.[KZL_UNT_NR] IS NULL OR mdt.[KZL_UNT_NR] != unt.[KZL_UNT_NR] or mdt.[MANDANT_UNTERNEHMEN] IS NULL OR mdt.[MANDANT_UNTERNEHMEN] != unt.[KZL_UNT_BEZ]);

                            -- Alle Mandanten mit abweichender Niederlassungsnummer oder Niederlassungsbezeichnung korrigieren
                            UPDATE [dbo].[N_MANDANT]
	                            SET [KZL_NL_NR] = nl.[KZL_NL_NR], [MANDANT_NL] = nl.[KZL_NL_BEZ]
                            FROM [dbo].[N_MANDANT] mdt
	                            INNER JOIN [dbo].[N_KZL_NL] nl
	                            ON mdt.KZL_NL_ID = nl.KZL_NL_ID
                            WHERE mdt.[KZL_NL_NR] IS NULL OR mdt.[KZL_NL_NR] != nl.[KZL_NL_NR] OR mdt.[MANDANT_NL] IS NULL OR mdt.[MANDANT_NL] != nl.[KZL_NL_BEZ];

                            -- Alle Mandanten mit abweichender Sachgebietsnummer oder -bezeichnung korrigieren
                            UPDATE [dbo].[N_MANDANT]
	                            SET [KZL_SG_NR] = sg.[KZL_SG_NR],
		                            [KZL_SG_BEZ] = sg.[KZL_SG_BEZ]
                            FROM [dbo].[N_MANDANT] mdt
	                            INNER JOIN [dbo].[N_KZL_SACHGEBIET] sg
	                            ON mdt.KZL_SG_ID = sg.KZL_SG_ID
                            WHERE (mdt.[KZL_SG_NR] IS NULL OR mdt.[KZL_SG_NR] != sg.[KZL_SG_NR]
		                           OR mdt.[KZL_SG_BEZ] IS NULL OR mdt.[KZL_SG_BEZ] != sg.[KZL_SG_BEZ]);
                            ",
                                                              connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                    {
                        // Ten minutes, since this batch compares every N_MANDANT row rather than
                        // one company's clients.
                        sqlCommand.CommandTimeout = 600; // Set Timeout extra long because table n_mandant may be xxxxl
                        // Sum of the rows changed by all three statements, as in the per-company
                        // refresh.
                        var count = sqlCommand.ExecuteNonQuery();

                        DmsRecorder.RecordInformation(DmsRecorder.ServiceCall, ClientDataConsistencyManagerModule.RefreshRedundantRelationCompaniesAndStructures, "RefreshRedundantRelationCompanyAndStructures Count: {0}", count);
                    }
                }
                catch (Exception exception)
                {
                    // The message carries no id because the call covers all clients.
                    DmsRecorder.RecordError(ClientDataConsistencyManagerModule.RefreshRedundantRelationCompaniesAndStructures, exception);
                    throw new DmsDataAccessException("Error while refreshing redundant client data.", exception);
                }
            }
        }

        /// <summary>
        /// First clears MANDANT_GUID on every client whose MANDANT_ID is at most nine characters
        /// long, then writes GUIDs from an XML mapping list in one server-side batch. Because the
        /// clear runs first, a short-id client missing from the XML ends with no GUID. Clients with
        /// ten-character ids keep theirs unless the XML names them. The XML is read
        /// element-centric: an ArrayOfGuidIdMapping root holding GuidIdMapping elements, each with
        /// Id and Guid child elements.
        /// </summary>
        public void UpdateAllClientGuids(string xml, string sysModifyUserName)
        {
            using (DmsRecorder.RecordScope(DmsRecorder.TA, ClientDataConsistencyManagerModule.UpdateAllClientGuids))
            {
                // Empty or whitespace XML returns before the clear, so no GUID is touched and a
                // count of 0 is logged.
                if (string.IsNullOrWhiteSpace(xml))
                {
                    DmsRecorder.RecordInformation(DmsRecorder.ServiceCall, ClientDataConsistencyManagerModule.UpdateAllClientGuids, "UpdateClientGuids XML is null or empty: Count: {0}", 0);
                    return;
                }
                // A missing user name is rejected before any database work. The exception is
                // thrown outside the try below, so it reaches the caller as is rather than wrapped
                // a second time by the catch.
                if (string.IsNullOrWhiteSpace(sysModifyUserName))
                {
                    string message = "Error while updating  all client-guids with xml: SysModifyUserName is null or empty!";
                    DmsRecorder.RecordError(ClientDataConsistencyManagerModule.UpdateAllClientGuids, message);
                    throw new DmsDataAccessException(message);
                }
                try
                {
                    // Both commands use this handler's connection and its current SqlTransaction.
                    // No transaction is begun here, so whether the clear and the mapping commit
                    // together depends on the state the handler is already in.
                    using (var connectionHandler = this.DataModelConnectionManager.GetConnectionHandler())
                    {
                        // One timestamp for both commands, so every row changed by this call
                        // carries the same SYSTIMESTAMP.
                        DateTime timestamp = DmsDateTimeExtender.TrimMilliseconds(DateTime.Now);

                        // LEN ignores trailing spaces and yields NULL for a NULL id. So an id like
                        // "12345" (length 5) is cleared, a ten-character id is kept, and a row
                        // with MANDANT_ID NULL is kept because its comparison is unknown. Cleared
                        // rows also get the calling user and timestamp, even if their GUID was
                        // already NULL.
                        using (var sqlCommand = new SqlCommand(
                            @"UPDATE [dbo].[N_MANDANT] SET [MANDANT_GUID] = null, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSTIMESTAMP] = @SYSTIMESTAMP WHERE (Len(MANDANT_ID) <= 9);",
                            connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                        {
                            sqlCommand.Parameters.AddWithValue("@SYSMODIFYUSER", sysModifyUserName);
                            sqlCommand.Parameters.AddWithValue("@SYSTIMESTAMP", timestamp);
                            // CommandTimeout 0 lets the command wait without limit instead of
                            // failing after the 30-second default.
                            sqlCommand.CommandTimeout = 0; // Set Timeout extra long because table n_mandant may be xxxxl
                            var deletedGuidCount = sqlCommand.ExecuteNonQuery();

                            DmsRecorder.RecordInformation(DmsRecorder.ServiceCall, ClientDataConsistencyManagerModule.UpdateAllClientGuids, "UpdateClientGuids: Delete Guid (MandantId <= Lenght:9) Count: {0}", deletedGuidCount);
                        }

                        // sp_xml_preparedocument parses @doc into a server-side handle, and
                        // OPENXML with flag 2 reads Id and Guid as child elements of each
                        // GuidIdMapping. Rows match on MANDANT_ID = Id, so ids that match no
                        // client are ignored without error. The Guid is written as given: an entry
                        // without a Guid element sets MANDANT_GUID to NULL. If one Id appears
                        // twice, SQL Server applies only one of its values, and which one is not
                        // defined. sp_xml_removedocument frees the handle at the end of the batch.
                        using (var sqlCommand = new SqlCommand(@"DECLARE @hdoc int
                            --Create an internal representation of the XML document.
                            EXEC sp_xml_preparedocument @hdoc OUTPUT, @doc;

                            UPDATE [dbo].[N_MANDANT]
                                SET [MANDANT_GUID] = mapping.Guid, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSTIMESTAMP] = @SYSTIMESTAMP
                            FROM [dbo].[N_MANDANT] mdt
	                            INNER JOIN OPENXML (@hdoc, 'ArrayOfGuidIdMapping/GuidIdMapping', 2)
		                            WITH (Id nvarchar(10), Guid nvarchar(128)) as mapping
	                            ON mdt.MANDANT_ID = mapping.Id;
	
                            -- Remove the internal representation.
                            EXEC sp_xml_removedocument @hdoc", connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                        {
                            sqlCommand.CommandTimeout = 0; // Set Timeout extra long because of participants in client
                            sqlCommand.Parameters.AddWithValue("@SYSMODIFYUSER", sysModifyUserName);
                            sqlCommand.Parameters.AddWithValue("@SYSTIMESTAMP", timestamp);
                            // The XML goes to the server as a parameter value and is only read as
                            // data by sp_xml_preparedocument, never spliced into the statement
                            // text.
                            sqlCommand.Parameters.AddWithValue("@doc", xml);

                            // Logged as the number of clients that received a value from the XML,
                            // separate from the count of cleared GUIDs above.
                            var count = sqlCommand.ExecuteNonQuery();

                            DmsRecorder.RecordInformation(DmsRecorder.ServiceCall, ClientDataConsistencyManagerModule.UpdateAllClientGuids, "UpdateClientGuids XML: Count: {0}", count);
                        }
                    }
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(ClientDataConsistencyManagerModule.UpdateAllClientGuids, exception);
                    throw new DmsDataAccessException("Error while updating  all client-guids with xml.", exception);
                }
            }
        }

        /// <summary>
        /// Runs the same clear-then-assign sequence as the XML overload, but the mappings arrive as
        /// objects and each one runs its own parameterized UPDATE on the same connection and
        /// transaction.
        /// </summary>
        public void UpdateAllClientGuids(IEnumerable<IGuidIdMapping> enumerable, string sysModifyUserName)
        {
            using (DmsRecorder.RecordScope(DmsRecorder.TA, ClientDataConsistencyManagerModule.UpdateAllClientGuids))
            {
                // A null sequence returns before the clear, but an empty one does not. With no
                // mappings the clear still runs, and every client with an id of up to nine
                // characters ends with no GUID.
                if (enumerable == null)
                {
                    return;
                }
                // Checked before the connection is obtained; thrown outside the try, so the catch
                // does not wrap it again.
                if (string.IsNullOrWhiteSpace(sysModifyUserName))
                {
                    string message = "Error while updating  all client-guids with xml: SysModifyUserName is null or Empty!";
                    DmsRecorder.RecordError(ClientDataConsistencyManagerModule.UpdateAllClientGuids, message);
                    throw new DmsDataAccessException(message);
                }
                try
                {
                    using (var connectionHandler = this.DataModelConnectionManager.GetConnectionHandler())
                    {
                        // Shared timestamp for the clear and for every per-mapping update.
                        DateTime timestamp = DmsDateTimeExtender.TrimMilliseconds(DateTime.Now);

                        // Same clear as in the XML overload: ids of up to nine characters lose
                        // their GUID, and longer ids keep it until a mapping names them.
                        using (var sqlCommand = new SqlCommand(
                            @"UPDATE [dbo].[N_MANDANT] SET [MANDANT_GUID] = null, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSTIMESTAMP] = @SYSTIMESTAMP WHERE (Len(MANDANT_ID) <= 9);",
                            connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                        {
                            sqlCommand.Parameters.AddWithValue("@SYSMODIFYUSER", sysModifyUserName);
                            sqlCommand.Parameters.AddWithValue("@SYSTIMESTAMP", timestamp);
                            sqlCommand.CommandTimeout = 0; // Set Timeout extra long because table n_mandant may be xxxxl
                            var deletedGuidCount = sqlCommand.ExecuteNonQuery();

                            DmsRecorder.RecordInformation(DmsRecorder.ServiceCall, ClientDataConsistencyManagerModule.UpdateAllClientGuids, "UpdateClientGuids: Delete Guid (MandantId <= Lenght:9) Count: {0}", deletedGuidCount);
                        }

                        // Counts only rows changed by the per-mapping updates; the clear above is
                        // logged on its own.
                        int count = 0;
                        // The sequence is copied into an array unless it already is one, so a
                        // lazily computed sequence is enumerated once.
                        foreach (IGuidIdMapping guidIdMapping in enumerable as IGuidIdMapping[] ?? enumerable.ToArray())
                        {
                            // Mappings with a null, empty or whitespace Guid are skipped. Their
                            // client keeps whatever the clear left: NULL for ids of up to nine
                            // characters, the previous GUID otherwise. The XML overload would
                            // write such a value instead.
                            if (!string.IsNullOrWhiteSpace(guidIdMapping.Guid))
                            {
                                // One round trip per mapping, so 1,000 mappings mean 1,000 UPDATE
                                // commands. An id matching no client adds 0; a repeated id is
                                // updated twice, and the later mapping wins.
                                using (var sqlCommand = new SqlCommand(
                                    @"UPDATE [dbo].[N_MANDANT] SET MANDANT_GUID = @MANDANT_GUID, [SYSMODIFYUSER] = @SYSMODIFYUSER, [SYSTIMESTAMP] = @SYSTIMESTAMP WHERE MANDANT_ID = @MANDANT_ID;",
                                    connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                                {
                                    sqlCommand.Parameters.AddWithValue("@MANDANT_GUID", guidIdMapping.Guid);
                                    sqlCommand.Parameters.AddWithValue("@MANDANT_ID", guidIdMapping.Id);
                                    sqlCommand.Parameters.AddWithValue("@SYSMODIFYUSER", sysModifyUserName);
                                    sqlCommand.Parameters.AddWithValue("@SYSTIMESTAMP", timestamp);

                                    // Adds the rows matched by this mapping's MANDANT_ID, so the
                                    // total counts every client row that received a GUID.
                                    count += sqlCommand.ExecuteNonQuery();
                                }
                            }
                        }

                        DmsRecorder.RecordInformation(DmsRecorder.ServiceCall, ClientDataConsistencyManagerModule.UpdateAllClientGuids, "UpdateClientGuids: Count: {0}", count);
                    }
                }
                catch (Exception exception)
                {
                    // A failing mapping ends the loop, so the mappings after it are never sent;
                    // the failure is logged and wrapped like everywhere else.
                    DmsRecorder.RecordError(ClientDataConsistencyManagerModule.UpdateAllClientGuids, exception);
                    throw new DmsDataAccessException("Error while updating  all client-guids.", exception);
                }
            }
        }

        /// <summary>
        /// Imports clients from an XML list keyed by MANDANT_GUID, inside a transaction this method
        /// begins and commits. Active clients (SYSINDEXSTATE below 65000) with a matching GUID are
        /// overwritten field by field. Entries with a GUID but no active client are inserted as new
        /// rows. The UPDATE runs before the INSERT and leaves updated rows active, so the INSERT's
        /// existence check excludes them, and each entry is either updated or inserted, never both.
        /// </summary>
        public void SaveClients(string xml, string sysModifyUserName)
        {
            using (DmsRecorder.RecordScope(DmsRecorder.TA, ClientDataConsistencyManagerModule.SaveClients))
            {
                // Empty XML returns without obtaining a connection or beginning a transaction.
                if (string.IsNullOrWhiteSpace(xml))
                {
                    DmsRecorder.RecordInformation(DmsRecorder.ServiceCall, ClientDataConsistencyManagerModule.SaveClients, "SaveClients XML is null or empty: Count: {0}", 0);
                    return;
                }
                // Rejected before the transaction begins; thrown outside the try, so it is not
                // wrapped again.
                if (string.IsNullOrWhiteSpace(sysModifyUserName))
                {
                    string message = "Error while saving clients with xml: SysModifyUserName is null or empty!";
                    DmsRecorder.RecordError(ClientDataConsistencyManagerModule.SaveClients, message);
                    throw new DmsDataAccessException(message);
                }
                try
                {
                    using (var connectionHandler = this.DataModelConnectionManager.GetConnectionHandler())
                    {
                        // The transaction must begin before the command below is built, because
                        // the command takes connectionHandler.SqlTransaction when it is
                        // constructed. SqlClient refuses to run a command on a connection with a
                        // pending local transaction unless the command is enlisted in it.
                        connectionHandler.BeginTransaction();
                       
                        // Local time by default; one value is shared by every updated and inserted
                        // row.
                        DateTime timestamp = DmsDateTimeExtender.TrimMilliseconds(System.DateTime.Now);

                        // If flag exists, for testpurpose is the getUtc function used (manual mapping to mandant (DMS Data) with the same timedate function)
                        if (System.IO.File.Exists(System.IO.Path.Combine(this.GetAssemblyPath() , @"utctime.flg")))
                        {
                            // If GetAssemblyPath fails it returns an empty string, and the flag
                            // file is then looked up relative to the current working directory.
                            timestamp = DmsDateTimeExtender.TrimMilliseconds(System.DateTime.UtcNow);
                        }

                        // The UPDATE joins on MANDANT_GUID and changes only rows with
                        // SYSINDEXSTATE below 65000. It resets SYSINDEXSTATE to 0 and overwrites
                        // every listed column, including company, branch and subject-area ids and
                        // their copies, with the XML values. An element missing from an entry sets
                        // its column to NULL rather than keeping the old value. Several active
                        // rows sharing one GUID are all updated. Entries without a Guid match
                        // nothing, since NULL never equals anything.
                        using (var sqlCommand = new SqlCommand(@"DECLARE @hdoc int

                            --Create an internal representation of the XML document.
                            EXEC sp_xml_preparedocument @hdoc OUTPUT, @doc;

                            -- Alle bestehenden nicht gelöschten Mandanten über die MANDANT_GUID anpassen.
                            UPDATE[dbo].[N_MANDANT]
							SET
                               [MANDANT_NR] = mapping.Number,
                                [MANDANT_BEZ] = mapping.Name,
                                [MANDANT_GRUPPE] = mapping.ClientGroup,
                                [MANDANT_STR] = mapping.Street,
                                [MANDANT_PLZ] = mapping.Zip,
                                [MANDANT_ORT] = mapping.Location,
                                [MANDANT_EMAIL] = mapping.Email,
                                [MANDANT_FAX] = mapping.Fax,
                                [MANDANT_STATUS] = mapping.Status,
                                [MANDANT_STEUER] = mapping.TaxNo,
                                [MANDANT_VERANTW]= mapping.CompetenceMandateResponsibility,
                                [MANDANT_V_ABSCHLUSS] = mapping.CompetenceAnnualAccounts,
                                [MANDANT_V_FIBU] = mapping.CompetenceAccounting,
                                [MANDANT_V_LOHN] = mapping.CompetenceWageAccounting,
                                [MANDANT_V_STEUERN] = mapping.CompetenceTaxDeclaration,
                                [MANDANT_V_STE_BER]= mapping.CompetenceTaxConsulting,
                                [MANDANT_V_BESCHEID]= mapping.CompetenceNoticeAudit,
                                [MANDANT_V_ANLAGEN] = mapping.CompetenceAssetAccounting,
                                [MANDANT_V_BW_BER] = mapping.CompetenceBusinessCounselling,
                                [MANDANT_V_RECHT_BER] = mapping.CompetenceLegalCounselling,
                                [MANDANT_V_NOTARIAT] = mapping.CompetenceNotarialTasks,
                                [MANDANT_V_WP] = mapping.CompetenceFinancialAudit,
                                [MANDANT_PARTNER_NR] = mapping.PartnerNo,
                                [MANDANT_PARTNER_NAME] = mapping.PartnerName,
								[MANDANT_USTID] = mapping.UstId,
                                [KZL_UNT_ID] = mapping.CompanyIdentifier,
                                [KZL_UNT_NR] = mapping.CompanyNumber,
                                [MANDANT_UNTERNEHMEN] = mapping.CompanyName,
                                [KZL_NL_ID] = mapping.BranchIdentifier,
                                [KZL_NL_NR] = mapping.BranchNumber,
                                [MANDANT_NL] = mapping.BranchName,
                                [KZL_SG_ID] = mapping.SubjectIdentiefer,
                                [KZL_SG_NR] = mapping.SubjectGroupNumber,
                                [KZL_SG_BEZ] = mapping.SubjectGroupName,
                                [SYSMODIFYUSER] = @SYSMODIFYUSER, 
                                [SYSTIMESTAMP] = @SYSTIMESTAMP,
								[SYSINDEXSTATE] = 0
							FROM[dbo].[N_MANDANT] mandant
							INNER JOIN OPENXML(@hdoc, 'ArrayOfClientXml/ClientXml', 2)
                                WITH
                                    (Guid nvarchar(128),
                                    Number nvarchar(10),
                                    Name nvarchar(50),
                                    ClientGroup nvarchar(50),
                                    Street nvarchar(41),
                                    Zip nvarchar(10),
                                    Location nvarchar(62),
                                    Email nvarchar(60),
                                    Fax nvarchar(60),
                                    Status nvarchar(10),
                                    TaxNo nvarchar(20),
                                    CompetenceMandateResponsibility nvarchar(65),
                                    CompetenceAnnualAccounts nvarchar(65),
                                    CompetenceAccounting nvarchar(65),
                                    CompetenceWageAccounting nvarchar(65),
                                    CompetenceTaxDeclaration nvarchar(65),
                                    CompetenceTaxConsulting nvarchar(65),
                                    CompetenceNoticeAudit nvarchar(65),
                                    CompetenceAssetAccounting nvarchar(65),
                                    CompetenceBusinessCounselling nvarchar(65),
                                    CompetenceLegalCounselling nvarchar(65),
                                    CompetenceNotarialTasks nvarchar(65),
                                    CompetenceFinancialAudit nvarchar(65),
                                    PartnerNo int,
                                    PartnerName nvarchar(65),
                                    UstId nvarchar(15),
                                    CompanyIdentifier int,
                                    CompanyNumber nvarchar(9),
                                    CompanyName nvarchar(60),
                                    BranchIdentifier nvarchar(20),
                                    BranchNumber nvarchar(10),
                                    BranchName nvarchar(60),
                                    SubjectIdentiefer nvarchar(20),
                                    SubjectGroupNumber nvarchar(10),
                                    SubjectGroupName nvarchar(30)
                                    ) AS mapping
                            ON mandant.MANDANT_GUID = mapping.Guid 
							WHERE mandant.SYSINDEXSTATE < 65000; -- nur aktive Mandanten ändern

                            -- Neue Mandanten - Prüfung über MANDANT_GUID und nicht aktive Mandanten einfügen.
                            Insert INTO[dbo].[N_MANDANT]
                            ( 
                                [MANDANT_GUID],
                                [MANDANT_NR],
                                [MANDANT_BEZ],
                                [MANDANT_GRUPPE],
                                [MANDANT_STR],
                                [MANDANT_PLZ],
                                [MANDANT_ORT],
                                [MANDANT_EMAIL],
                                [MANDANT_FAX],
                                [MANDANT_STATUS],
								[MANDANT_STEUER],
                                [MANDANT_VERANTW],
                                [MANDANT_V_ABSCHLUSS],
                                [MANDANT_V_FIBU],
                                [MANDANT_V_LOHN],
                                [MANDANT_V_STEUERN],
                                [MANDANT_V_STE_BER],
                                [MANDANT_V_BESCHEID],
                                [MANDANT_V_ANLAGEN],
                                [MANDANT_V_BW_BER],
                                [MANDANT_V_RECHT_BER],
                                [MANDANT_V_NOTARIAT],
                                [MANDANT_V_WP],
								[MANDANT_PARTNER_NR],
                                [MANDANT_PARTNER_NAME],
                                [MANDANT_USTID],
                                [KZL_UNT_ID],
                                [KZL_UNT_NR],
                                [MANDANT_UNTERNEHMEN],
                                [KZL_NL_ID],
                                [KZL_NL_NR],
                                [MANDANT_NL],
                                [KZL_SG_ID],
                                [KZL_SG_NR],
                                [KZL_SG_BEZ],
                                [SYSMODIFYUSER],
                                [SYSTIMESTAMP],
                                [SYSROWID],
                                [SYSINDEXSTATE],
                                [MANDANT_ID]
                            ) 
                            SELECT
							    mapping.Guid,
                                mapping.Number,
                                mapping.Name,
                                mapping.ClientGroup,
                                mapping.Street,
                                mapping.Zip,
                                mapping.Location,
                                mapping.Email,
                                mapping.Fax,
                                mapping.Status,
                                mapping.TaxNo,
                                mapping.CompetenceMandateResponsibility,
                                mapping.CompetenceAnnualAccounts,
                                mapping.CompetenceAccounting,
                                mapping.CompetenceWageAccounting,
                                mapping.CompetenceTaxDeclaration,
                                mapping.CompetenceTaxConsulting,
                                mapping.CompetenceNoticeAudit,
                                mapping.CompetenceAssetAccounting,
                                mapping.CompetenceBusinessCounselling,
                                mapping.CompetenceLegalCounselling,
                                mapping.CompetenceNotarialTasks,
                                mapping.CompetenceFinancialAudit,
                                mapping.PartnerNo,
                                mapping.PartnerName,
                                mapping.UstId,
                                mapping.CompanyIdentifier,
                                mapping.CompanyNumber,
                                mapping.CompanyName,
                                BranchIdentifier,
                                BranchNumber,
                                BranchName,
                                SubjectIdentiefer,
                                SubjectGroupNumber,
                                SubjectGroupName,

                                @SYSMODIFYUSER,
                                @SYSTIMESTAMP,
                                (REPLACE(NEWID() , '-', '') + '000000000000'),
                                0, 
                                [TORDEREL].[fn_dms_GenerateId_MandantID]() 
							

                            FROM OPENXML(@hdoc, 'ArrayOfClientXml/ClientXml', 2)
                                WITH 
                                    (Guid nvarchar(128),
                                    Number nvarchar(10),
                                    Name nvarchar(50),
                                    ClientGroup nvarchar(50),
                                    Street nvarchar(41),
                                    Zip nvarchar(10),
                                    Location nvarchar(62),
                                    Email nvarchar(60),
                                    Fax nvarchar(60),
                                    Status nvarchar(10),
                                    TaxNo nvarchar(20),
                                    CompetenceMandateResponsibility nvarchar(65),
                                    CompetenceAnnualAccounts nvarchar(65),
                                    CompetenceAccounting nvarchar(65),
                                    CompetenceWageAccounting nvarchar(65),
                                    CompetenceTaxDeclaration nvarchar(65),
                                    CompetenceTaxConsulting nvarchar(65),
                                    CompetenceNoticeAudit nvarchar(65),
                                    CompetenceAssetAccounting nvarchar(65),
                                    CompetenceBusinessCounselling nvarchar(65),
                                    CompetenceLegalCounselling nvarchar(65),
                                    CompetenceNotarialTasks nvarchar(65),
                                    CompetenceFinancialAudit nvarchar(65),
                                    PartnerNo int,
                                    PartnerName nvarchar(65),
                                    UstId nvarchar(15),
                                    CompanyIdentifier int,
                                    CompanyNumber nvarchar(9),
                                    CompanyName nvarchar(60),
                                    BranchIdentifier nvarchar(20),
                                    BranchNumber nvarchar(10),
                                    BranchName nvarchar(60),
                                    SubjectIdentiefer nvarchar(20),
                                    SubjectGroupNumber nvarchar(10),
                                    SubjectGroupName nvarchar(30)
                                    ) AS mapping 
							WHERE 
								mapping.guid IS NOT NULL
							AND
								NOT EXISTS 
								(
									--Kein aktiver Mandant zur Guid vorhanden 
									SELECT MANDANT_GUID FROM [N_Mandant] AS mdt 
										WHERE mdt.[MANDANT_GUID] = mapping.Guid AND mdt.[SYSINDEXSTATE] < 65000 
								)

                            -- Remove the internal representation.
                            EXEC sp_xml_removedocument @hdoc
", connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                        {
                            // No time limit, since both statements compare every XML entry with
                            // N_MANDANT by GUID.
                            sqlCommand.CommandTimeout = 0; // Set Timeout extra long because of none cached Guids
                            sqlCommand.Parameters.AddWithValue("@SYSMODIFYUSER", sysModifyUserName);
                            sqlCommand.Parameters.AddWithValue("@SYSTIMESTAMP", timestamp);
                            // The INSERT takes only entries with a non-null Guid and no active
                            // client of that GUID. NOT EXISTS sees the table as it was before the
                            // INSERT, so two entries with the same new GUID produce two rows. A
                            // GUID held only by rows at SYSINDEXSTATE 65000 or above gets a new
                            // active row beside them. Each new row gets SYSINDEXSTATE 0, a
                            // MANDANT_ID from a database function, and a 44-character SYSROWID:
                            // NEWID without hyphens (32 hex digits) followed by twelve zeros.
                            sqlCommand.Parameters.AddWithValue("@doc", xml);

                            // The count adds updated and inserted rows: importing 10 entries, 6 of
                            // them existing and 4 new, logs 10.
                            var count = sqlCommand.ExecuteNonQuery();
                            // Commit happens only after the whole batch has run. Any exception
                            // skips it and goes straight to the catch, so this method never
                            // commits a partial import.
                            connectionHandler.CommitTransaction();
                            DmsRecorder.RecordInformation(DmsRecorder.ServiceCall, ClientDataConsistencyManagerModule.SaveClients, "SaveClients XML: Count: {0}", count);
                        }
                    }
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(ClientDataConsistencyManagerModule.SaveClients, exception);
                    throw new DmsDataAccessException("Error while saving clients with xml.", exception);
                }
            }
        }

        // Holt den Pfad auf die im .Config-File eingetragene CodeBase. (EXE.DLL)
        private string GetAssemblyPath()
        {
            try
            {
                // CodeBase is a file URI whose path is escaped. UnescapeDataString turns sequences
                // such as %20 back into spaces before the directory name is taken, so a folder
                // written as App%20Dir becomes App Dir.
                var uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
            catch
            {
                // Any failure yields an empty string, which Path.Combine treats as no directory,
                // so the caller's flag check falls back to a bare relative file name.
                return string.Empty;
            }
        }
    }
}
