/*
 * Copies master data into the denormalised columns of the case file table N_AKTE, bulk-writes case
 * files and court file references from an XML list, and removes duplicate rows from the unit
 * table. Every public method follows the same path: open a recorder scope, check its argument, get
 * a connection handler from the lazily resolved DataModelConnectionManager, run one SQL batch
 * through a SqlCommand bound to the handler's connection and transaction, and log the affected row
 * count. The only state shared between calls is the work item and the cached connection manager.
 * Any failure inside the database work is logged and rethrown as a DmsDataAccessException that
 * wraps the original exception.
 */
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Data.SqlClient;
using System.Threading;

namespace Torderel.PeldeRel.Shared.Base.Data.PlugIn
{
    /// <summary>
    /// Encapuslated the database access to the casefile data for the Doorsway.
    /// </summary>
    [Service(typeof(ICaseFileDataConsistencyManager))]
    public class CaseFileDataConsistencyManager : ICaseFileDataConsistencyManager
    {
        #region Constructor

        /// <summary>
        /// Only stores the work item. No service is resolved here, so building the object never
        /// touches the database; the connection manager is looked up on the first read of
        /// DataModelConnectionManager.
        /// </summary>
        public CaseFileDataConsistencyManager([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Service container supplied by the constructor; it is the only source of the connection
        /// manager.
        /// </summary>
        private readonly WorkItem _workItem;
        /// <summary>
        /// Backing field for DataModelConnectionManager; stays null until the first database call
        /// and is then reused by every later call on this instance.
        /// </summary>
        private IDmsDataModelConnectionManager _dataModelConnectionManager;
        /// <summary>
        /// Every public method reaches the database through this property, so it is the single
        /// place where the connection manager is resolved.
        /// </summary>
        private IDmsDataModelConnectionManager DataModelConnectionManager
        {
            get
            {
                // The recorder scope is opened only on the first read, so later calls return the
                // cached manager without adding log entries.
                if (_dataModelConnectionManager == null)
                {
                    using (DmsRecorder.RecordScope(Interfaces.Recorder.Implementation.Reasons.Constructor,
                               CaseFileDataConsistencyManagerModule.DataModelConnectionManager))
                    {
                        // EnsureInitialized runs the factory only while the field is still null
                        // and returns the value stored in the field. Assigning the result back to
                        // the same field leaves it unchanged.
                        _dataModelConnectionManager = LazyInitializer.EnsureInitialized(ref _dataModelConnectionManager,
                            () => _workItem.Services.Get<IDmsDataModelConnectionManager>());
                    }
                }

                // Returns whatever the service container handed out. Nothing here checks for null,
                // so a missing registration only shows up when GetConnectionHandler is called on
                // the result.
                return _dataModelConnectionManager;
            }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Refreshs the redundant relation CompanyNumber, CompanyName, CompanyBranchNumber and CompanyBranchName of the casefiles between the database and the doorsway for a single company.
        /// After create, update or delete the CompanyNumber, CompanyName, CompanyBranchNumber or CompanyBranchName in the doorsway the doorsway calls 
        /// this method to refresh the redundant relation in the casefile data.
        /// </summary>
        public void RefreshRedundantRelationCompanyAndStructures(int companyId)
        {
            // The scope wraps the whole method, including the early return, so even a skipped call
            // leaves a scope entry in the log.
            using (DmsRecorder.RecordScope(Interfaces.Recorder.Implementation.Reasons.Constructor,
                       CaseFileDataConsistencyManagerModule.RefreshRedundantRelationCompanyAndStructures))
            {
                // Zero and negative ids end the call with no database access and no information
                // entry; the caller gets no sign that nothing was refreshed.
                if (companyId <= 0)
                {
                    return;
                }

                try
                {
                    // The handler is disposed when the block ends. The command below joins
                    // whatever transaction the handler already holds; this method never begins or
                    // commits one itself.
                    using (var con = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // Two UPDATEs run in one batch. The first copies number and name from
                        // N_KZL_UNTERNEHMEN, matched by GUID, but only where both the case file
                        // and the company carry companyId as KZL_UNT_ID. The second copies branch
                        // number and name from N_KZL_NL, matched by branch GUID, for branches
                        // whose KZL_UNT_LINK is companyId. The IS NULL tests are needed because a
                        // comparison with a NULL copy is never true, so without them empty copies
                        // would never be filled. Rows that already match are left alone and are
                        // not counted.
                        const string query = @"
                            -- Alle Akten mit abweichender Unternehmensnummer oder -bezeichnung zu einer UnternehmensId korrigieren
                            UPDATE [dbo].[N_AKTE] 
	                            SET [KZL_UNT_NR] = unt.[KZL_UNT_NR],
	                            [KZL_UNT_BEZ] = unt.[KZL_UNT_BEZ]
	                            FROM [dbo].[N_AKTE] akte
	                            INNER JOIN [dbo].[N_KZL_UNTERNEHMEN] unt
	                            ON akte.[KZL_UNT_GUID] = unt.[KZL_UNT_GUID]
                            WHERE ((akte.[KZL_UNT_ID] = @UNT_ID) AND (unt.[KZL_UNT_ID] = @UNT_ID))
								AND	(akte.[KZL_UNT_NR] IS NULL OR akte.[KZL_UNT_NR] != unt.[KZL_UNT_NR]
		                            OR akte.[KZL_UNT_BEZ] IS NULL OR akte.[KZL_UNT_BEZ] != unt.[KZL_UNT_BEZ]);

                            -- Alle Akten mit abweichender Niederlassungsnummer oder -bezeichnung zu einer UnternehmensId korrigieren
                            UPDATE [dbo].[N_AKTE] 
	                            SET [KZL_NL_NR] = nl.[KZL_NL_NR],
	                            [KZL_NL_BEZ] = nl.[KZL_NL_BEZ]
                            FROM [dbo].[N_AKTE] akte
	                            INNER JOIN [dbo].[N_KZL_NL] nl
	                            ON akte.[KZL_NL_GUID] = nl.[KZL_NL_GUID]
                            WHERE ((akte.[KZL_UNT_ID] = @UNT_ID) AND (nl.[KZL_UNT_LINK] = @UNT_ID))
								AND (akte.[KZL_NL_NR] IS NULL OR akte.[KZL_NL_NR] != nl.[KZL_NL_NR]
		                            OR akte.[KZL_NL_BEZ] IS NULL OR akte.[KZL_NL_BEZ] != nl.[KZL_NL_BEZ]);
                            ";

                        // The transaction argument is required whenever the connection has an open
                        // transaction; otherwise ADO.NET refuses to execute the command.
                        using (var cmd = new SqlCommand(query, con.SqlConnection, con.SqlTransaction))
                        {
                            // AddWithValue infers the parameter type from the argument, so an int
                            // parameter is sent here and compared with the KZL_UNT_ID columns.
                            cmd.Parameters.AddWithValue("@UNT_ID", companyId);
                            // The timeout is in seconds, so 600 allows each batch up to ten
                            // minutes.
                            cmd.CommandTimeout = 600;
                            // For a multi-statement batch ExecuteNonQuery adds up the rows changed
                            // by both UPDATEs. Example: if one case file has a stale company name
                            // and a stale branch name, it is changed once by each statement and
                            // the logged count is 2.
                            int count = cmd.ExecuteNonQuery();
                            DmsRecorder.RecordInformation(Interfaces.Recorder.Implementation.Reasons.DataModel,
                                CaseFileDataConsistencyManagerModule.RefreshRedundantRelationCompanyAndStructures,
                                "RefreshRedundantRelationCompanyAndStructures - companyId: {0} Count: {1}",
                                companyId, count);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is written to the log before wrapping, so the original exception
                    // appears there even if the caller later swallows the DmsDataAccessException.
                    DmsRecorder.RecordError(CaseFileDataConsistencyManagerModule.RefreshRedundantRelationCompanyAndStructures, ex);
                    // The company id goes into the message and the original exception is kept as
                    // the inner exception, so callers only need to catch DmsDataAccessException.
                    throw new DmsDataAccessException("Error while refreshing redundant case file data - company and structures for companyId: " + companyId, ex);
                }
            }
        }

        /// <summary>
        /// Refreshs the redundant relation CompanyNumber, CompanyName, CompanyBranchNumber and CompanyBranchName of the casefiles between the database and the doorsway for all companies.
        /// After create, update or delete the CompanyNumber, CompanyName, CompanyBranchNumber or CompanyBranchName in the doorsway the doorsway calls 
        /// this method to refresh the redundant relation in the casefile data.
        /// </summary>
        public void RefreshRedundantRelationCompaniesAndStructures()
        {
            // Works like the single-company refresh without any id filter, so every case file in
            // N_AKTE is compared with its company and its branch.
            using (DmsRecorder.RecordScope(Interfaces.Recorder.Implementation.Reasons.Constructor,
                       CaseFileDataConsistencyManagerModule.RefreshRedundantRelationCompaniesAndStructures))
            {
                try
                {
                    using (var con = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // The same two UPDATEs as the single-company version, without the id
                        // conditions. Case files whose company GUID or branch GUID has no match in
                        // the master table are excluded by the inner joins and keep their current
                        // copies.
                        const string query = @"
                            -- Alle Akten mit abweichender Unternehmensnummer oder -bezeichnung korrigieren
                            UPDATE [dbo].[N_AKTE] 
	                            SET [KZL_UNT_NR] = unt.[KZL_UNT_NR],
	                            [KZL_UNT_BEZ] = unt.[KZL_UNT_BEZ]
	                            FROM [dbo].[N_AKTE] akte
	                            INNER JOIN [dbo].[N_KZL_UNTERNEHMEN] unt
	                            ON akte.[KZL_UNT_GUID] = unt.[KZL_UNT_GUID]
                            WHERE (akte.[KZL_UNT_NR] IS NULL OR akte.[KZL_UNT_NR] != unt.[KZL_UNT_NR]
		                            OR akte.[KZL_UNT_BEZ] IS NULL OR akte.[KZL_UNT_BEZ] != unt.[KZL_UNT_BEZ]);

                            -- Alle Akten mit abweichender Niederlassungsnummer oder -bezeichnung korrigieren
                            UPDATE [dbo].[N_AKTE] 
	                            SET [KZL_NL_NR] = nl.[KZL_NL_NR],
	                            [KZL_NL_BEZ] = nl.[KZL_NL_BEZ]
                            FROM [dbo].[N_AKTE] akte
	                            INNER JOIN [dbo].[N_KZL_NL] nl
	                            ON akte.[KZL_NL_GUID] = nl.[KZL_NL_GUID]
                            WHERE (akte.[KZL_NL_NR] IS NULL OR akte.[KZL_NL_NR] != nl.[KZL_NL_NR]
		                            OR akte.[KZL_NL_BEZ] IS NULL OR akte.[KZL_NL_BEZ] != nl.[KZL_NL_BEZ]);
                            ";

                        using (var cmd = new SqlCommand(query, con.SqlConnection, con.SqlTransaction))
                        {
                            cmd.CommandTimeout = 600;
                            // The count covers both UPDATEs across all companies. A case file
                            // fixed in both company and branch columns is counted twice.
                            int count = cmd.ExecuteNonQuery();
                            DmsRecorder.RecordInformation(Interfaces.Recorder.Implementation.Reasons.DataModel,
                                CaseFileDataConsistencyManagerModule.RefreshRedundantRelationCompaniesAndStructures,
                                "RefreshRedundantRelationCompaniesAndStructures Count: {0}", count);
                        }
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(CaseFileDataConsistencyManagerModule.RefreshRedundantRelationCompaniesAndStructures, ex);
                    throw new DmsDataAccessException("Error while refreshing redundant case file data - company and structures.", ex);
                }
            }
        }

        /// <summary>
        /// Refreshs the redundant relation ClientNumber and ClientName of the casefiles between the database and the doorsway for a single client.
        /// After create, update or delete the ClientNumber or ClientName in the doorsway the doorsway calls 
        /// this method to refresh the redundant relation in the casefile data.
        /// </summary>
        public void RefreshRedundantRelationClient(string clientId)
        {
            using (DmsRecorder.RecordScope(Interfaces.Recorder.Implementation.Reasons.Constructor,
                       CaseFileDataConsistencyManagerModule.RefreshRedundantRelationClient))
            {
                // A null, empty or whitespace-only client id ends the call silently before any
                // connection is opened.
                if (String.IsNullOrWhiteSpace(clientId))
                {
                    return;
                }

                try
                {
                    using (var con = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // Matches case files to N_MANDANT by MANDANT_ID, limited to the given
                        // client, and copies MANDANT_NR and MANDANT_BEZ only where a copy is NULL
                        // or differs. Unchanged rows are neither written nor counted.
                        const string query = @"
                         -- Alle Akten mit abweichender Mandantennummer/ -bezeichnung zu einer MandantId korrigieren
                        UPDATE [dbo].[N_AKTE] 
	                        SET [MANDANT_NR] = mdt.[MANDANT_NR],
	                        [MANDANT_BEZ] = mdt.[MANDANT_BEZ]
	                        FROM [dbo].[N_AKTE] akte
	                        INNER JOIN [dbo].[N_MANDANT] mdt
	                        ON akte.[MANDANT_ID] = mdt.[MANDANT_ID]
                        WHERE  (akte.[MANDANT_ID] = @MANDANT_ID) AND (akte.[MANDANT_NR] IS NULL OR akte.[MANDANT_NR] != mdt.[MANDANT_NR]
		                        OR akte.[MANDANT_BEZ] IS NULL OR akte.[MANDANT_BEZ] != mdt.[MANDANT_BEZ]);
                            ";

                        using (var cmd = new SqlCommand(query, con.SqlConnection, con.SqlTransaction))
                        {
                            // The id is sent as a string parameter and compared directly with the
                            // case file's MANDANT_ID, so it must match the stored value exactly,
                            // with the same spacing and format.
                            cmd.Parameters.AddWithValue("@MANDANT_ID", clientId);
                            cmd.CommandTimeout = 600;
                            int count = cmd.ExecuteNonQuery();
                            DmsRecorder.RecordInformation(Interfaces.Recorder.Implementation.Reasons.DataModel,
                                CaseFileDataConsistencyManagerModule.RefreshRedundantRelationClient,
                                "RefreshRedundantRelationClient - clientId: {0} Count: {1}", clientId, count);
                        }
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(CaseFileDataConsistencyManagerModule.RefreshRedundantRelationClient, ex);
                    throw new DmsDataAccessException("Error while refreshing redundant case file data - clientId: " + clientId, ex);
                }
            }
        }
        
        /// <summary>
        /// Refreshs the redundant relation ClientNumber and ClientName of the casefiles between the database and the doorsway for all clients.
        /// After create, update or delete the ClientNumber or ClientName in the doorsway the doorsway calls 
        /// this method to refresh the redundant relation in the casefile data.
        /// </summary>
        public void RefreshRedundantRelationClients()
        {
            using (DmsRecorder.RecordScope(Interfaces.Recorder.Implementation.Reasons.Constructor,
                       CaseFileDataConsistencyManagerModule.RefreshRedundantRelationClients))
            {
                try
                {
                    using (var con = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // Same comparison as the single-client query, applied to every case file
                        // that has a matching N_MANDANT row. Case files with no client match are
                        // skipped by the inner join.
                        const string query = @"
                            -- Alle Akten mit abweichender Mandantennummer/ -bezeichnung korrigieren
                            UPDATE [dbo].[N_AKTE] 
	                            SET [MANDANT_NR] = mdt.[MANDANT_NR],
	                            [MANDANT_BEZ] = mdt.[MANDANT_BEZ]
	                            FROM [dbo].[N_AKTE] akte
	                            INNER JOIN [dbo].[N_MANDANT] mdt
	                            ON akte.[MANDANT_ID] = mdt.[MANDANT_ID]
                            WHERE (akte.[MANDANT_NR] IS NULL OR akte.[MANDANT_NR] != mdt.[MANDANT_NR]
		                            OR akte.[MANDANT_BEZ] IS NULL OR akte.[MANDANT_BEZ] != mdt.[MANDANT_BEZ]);
                            ";

                        using (var cmd = new SqlCommand(query, con.SqlConnection, con.SqlTransaction))
                        {
                            cmd.CommandTimeout = 600;
                            // Each case file is changed at most once by this single UPDATE, so the
                            // count equals the number of case files whose client copy was
                            // corrected.
                            int count = cmd.ExecuteNonQuery();
                            DmsRecorder.RecordInformation(Interfaces.Recorder.Implementation.Reasons.DataModel,
                                CaseFileDataConsistencyManagerModule.RefreshRedundantRelationClients,
                                "RefreshRedundantRelationClients Count: {0}", count);
                        }
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(CaseFileDataConsistencyManagerModule.RefreshRedundantRelationClients, ex);
                    throw new DmsDataAccessException("Error while refreshing redundant case file data - clients.", ex);
                }
            }
        }

        /// <summary>
        /// Refreshs the redundant relation OrderName of the casefiles between the database and the doorsway for orders with the given order number.
        /// After create, update or delete the OrderName in the doorsway the doorsway calls 
        /// this method to refresh the redundant relation in the casefile data.
        /// These orders are compared over the order number.
        /// </summary>
        public void RefreshRedundantRelationOrderForNumber(string number)
        {
            using (DmsRecorder.RecordScope(Interfaces.Recorder.Implementation.Reasons.Constructor,
                       CaseFileDataConsistencyManagerModule.RefreshRedundantRelationOrderForNumber))
            {
                // A null, empty or whitespace-only number ends the call without a database round
                // trip.
                if (String.IsNullOrWhiteSpace(number))
                {
                    return;
                }

                try
                {
                    using (var con = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // The number filters N_AUFTRAG on its RA_AKTEN_NR column, and the join
                        // then works over AUFTRAG_AJ_NR. Every case file that shares a matched
                        // order's AUFTRAG_AJ_NR gets that order's name, not only a case file whose
                        // own number equals the argument. Example: if an order with RA_AKTEN_NR
                        // 'A1' has AUFTRAG_AJ_NR '2023/5', all case files carrying '2023/5' are
                        // refreshed.
                        const string query = @"
                            -- Akte mit abweichender Auftragsbezeichnung zu einer number korrigieren
                            UPDATE [dbo].[N_AKTE] 
                                SET [AUFTRAG_BEZ] = auf.[AUFTRAG_BEZ]
                            FROM [dbo].[N_AKTE] akte
                                INNER JOIN [dbo].[N_AUFTRAG] auf
                                ON auf.[AUFTRAG_AJ_NR] = akte.[AUFTRAG_AJ_NR]
                            WHERE
                            (auf.[RA_AKTEN_NR] = @RA_AKTEN_NR)
                            AND
                            (akte.[AUFTRAG_BEZ] IS NULL OR auf.[AUFTRAG_BEZ] != akte.[AUFTRAG_BEZ]);
                            ";

                        using (var cmd = new SqlCommand(query, con.SqlConnection, con.SqlTransaction))
                        {
                            // Sent as a string parameter and compared exactly with
                            // N_AUFTRAG.RA_AKTEN_NR.
                            cmd.Parameters.AddWithValue("@RA_AKTEN_NR", number);
                            cmd.CommandTimeout = 600;
                            int count = cmd.ExecuteNonQuery();
                            DmsRecorder.RecordInformation(Interfaces.Recorder.Implementation.Reasons.DataModel,
                                CaseFileDataConsistencyManagerModule.RefreshRedundantRelationOrderForNumber,
                                "RefreshRedundantRelationOrder number: {0} Count: {1}", number, count);
                        }
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(CaseFileDataConsistencyManagerModule.RefreshRedundantRelationOrderForNumber, ex);
                    throw new DmsDataAccessException("Error while refreshing redundant case file data - order: " + number, ex);
                }
            }
        }

        /// <summary>
        /// Refreshs the redundant relation OrderName of the casefiles between the database and the doorsway for orders with the given year number.
        /// After create, update or delete the OrderName in the doorsway the doorsway calls 
        /// this method to refresh the redundant relation in the casefile data.
        /// These orders are compared over the year number.
        /// </summary>
        public void RefreshRedundantRelationOrderForYearNumber(string yearNumber)
        {
            using (DmsRecorder.RecordScope(Interfaces.Recorder.Implementation.Reasons.Constructor,
                       CaseFileDataConsistencyManagerModule.RefreshRedundantRelationOrderForYearNumber))
            {
                if (String.IsNullOrWhiteSpace(yearNumber))
                {
                    return;
                }

                try
                {
                    using (var con = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // Here the year number filters N_AUFTRAG directly on AUFTRAG_AJ_NR, the
                        // same column used for the join. So only case files carrying exactly that
                        // AUFTRAG_AJ_NR are checked, and their AUFTRAG_BEZ is overwritten only
                        // when it is NULL or differs.
                        const string query = @"
                            -- Alle Akten mit abweichender Auftragsbezeichnung zu einer AuftragAjNr korrigieren
                            UPDATE [dbo].[N_AKTE] 
                                SET [AUFTRAG_BEZ] = auf.[AUFTRAG_BEZ]
                            FROM [dbo].[N_AKTE] akte
                                INNER JOIN [dbo].[N_AUFTRAG] auf
                                ON auf.[AUFTRAG_AJ_NR] = akte.[AUFTRAG_AJ_NR]
                            WHERE (auf.[AUFTRAG_AJ_NR] = @AUFTRAG_AJ_NR)
                            AND
                            (akte.[AUFTRAG_BEZ] IS NULL OR auf.[AUFTRAG_BEZ] != akte.[AUFTRAG_BEZ]);
                            ";

                        using (var cmd = new SqlCommand(query, con.SqlConnection, con.SqlTransaction))
                        {
                            // Passed as a string and compared with AUFTRAG_AJ_NR on both sides of
                            // the join through the filter on the order.
                            cmd.Parameters.AddWithValue("@AUFTRAG_AJ_NR", yearNumber);
                            cmd.CommandTimeout = 600;
                            int count = cmd.ExecuteNonQuery();
                            DmsRecorder.RecordInformation(Interfaces.Recorder.Implementation.Reasons.DataModel,
                                CaseFileDataConsistencyManagerModule.RefreshRedundantRelationOrderForYearNumber,
                                "RefreshRedundantRelationOrder yearNumber: {0} Count: {1}", yearNumber, count);
                        }
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(CaseFileDataConsistencyManagerModule.RefreshRedundantRelationOrderForYearNumber, ex);
                    throw new DmsDataAccessException("Error while refreshing redundant case file data - orders: " + yearNumber, ex);
                }
            }
        }

        /// <summary>
        /// Refreshs the redundant relation OrderName of the casefiles between the database and the doorsway for all orders.
        /// After create, update or delete the OrderName in the doorsway the doorsway calls 
        /// this method to refresh the redundant relation in the casefile data.
        /// </summary>
        public void RefreshRedundantRelationOrders()
        {
            using (DmsRecorder.RecordScope(Interfaces.Recorder.Implementation.Reasons.Constructor,
                       CaseFileDataConsistencyManagerModule.RefreshRedundantRelationOrders))
            {
                try
                {
                    using (var con = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // Without a filter, every case file whose AUFTRAG_AJ_NR matches an order
                        // is compared. If several N_AUFTRAG rows share one AUFTRAG_AJ_NR, the join
                        // gives the case file more than one candidate name.
                        const string query = @"
                            -- Alle Akten mit abweichender Auftragsbezeichnung korrigieren
                            UPDATE [dbo].[N_AKTE] 
                                SET [AUFTRAG_BEZ] = auf.[AUFTRAG_BEZ]
                            FROM [dbo].[N_AKTE] akte
                                INNER JOIN [dbo].[N_AUFTRAG] auf
                                ON auf.[AUFTRAG_AJ_NR] = akte.[AUFTRAG_AJ_NR]
                            WHERE akte.[AUFTRAG_BEZ] IS NULL OR auf.[AUFTRAG_BEZ] != akte.[AUFTRAG_BEZ];
                            ";

                        using (var cmd = new SqlCommand(query, con.SqlConnection, con.SqlTransaction))
                        {
                            cmd.CommandTimeout = 600;
                            // The count is the number of case files whose order name was written
                            // by the single UPDATE.
                            int count = cmd.ExecuteNonQuery();
                            DmsRecorder.RecordInformation(Interfaces.Recorder.Implementation.Reasons.DataModel,
                                CaseFileDataConsistencyManagerModule.RefreshRedundantRelationOrders,
                                "RefreshRedundantRelationOrders Count: {0}", count);
                        }
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(CaseFileDataConsistencyManagerModule.RefreshRedundantRelationOrders, ex);
                    throw new DmsDataAccessException("Error while refreshing redundant case file data - orders.", ex);
                }
            }
        }
        
        /// <summary>
        /// Saves a list of CaseFileXml with the given xml in the DataBase.
        /// </summary>
        public void SaveCaseFiles(string xml, string sysModifyUserName)
        {
            using (DmsRecorder.RecordScope(Interfaces.Recorder.Implementation.Reasons.Constructor,
                       CaseFileDataConsistencyManagerModule.SaveCaseFiles))
            {
                // Empty or whitespace XML is treated as an empty list: a zero count is logged and
                // the method returns without opening a connection.
                if (String.IsNullOrWhiteSpace(xml))
                {
                    DmsRecorder.RecordInformation(Interfaces.Recorder.Implementation.Reasons.DataModel,
                        CaseFileDataConsistencyManagerModule.SaveCaseFiles,
                        "SaveCaseFiles XML is null or empty: Count: {0}", 0);
                    return;
                }

                // The user name is checked only after the XML, so an empty XML with an empty user
                // name still returns quietly instead of throwing.
                if (String.IsNullOrWhiteSpace(sysModifyUserName))
                {
                    string error = "Error while saving casefiles with xml: SysModifyUserName is null or empty!";
                    DmsRecorder.RecordError(CaseFileDataConsistencyManagerModule.SaveCaseFiles, error);
                    // This throw sits before the try block, so it reaches the caller unwrapped and
                    // without the extra inner exception the catch below would add.
                    throw new DmsDataAccessException(error);
                }

                try
                {
                    using (var con = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // This must come before the SqlCommand is built, because the command takes
                        // con.SqlTransaction at construction. All four write statements then
                        // commit or fail together.
                        con.BeginTransaction();
                        int count;
                        // Taken once before the batch and passed as a parameter, so every updated
                        // and inserted row in N_AKTE and N_RA_GER_AZ gets the same SYSTIMESTAMP.
                        DateTime sysTimeStamp = DmsDateTimeExtender.TrimMilliseconds(DateTime.Now);                        

                        // The batch parses the XML once with sp_xml_preparedocument and reads it
                        // four times through OPENXML with flag 2, where values come from child
                        // elements of each CaseFileXml under the ArrayOfCaseFileXml root. It first
                        // updates existing case files matched by Number, and only then inserts the
                        // Numbers that are still missing. In the reverse order the new rows would
                        // be updated again and counted twice. Court references follow the same
                        // update-then-insert pattern keyed on GerAzNumberReference, and elements
                        // without one leave N_RA_GER_AZ untouched. A missing element reads as NULL
                        // and overwrites the stored column. New rows get a SYSROWID made from
                        // NEWID without dashes (32 characters) plus twelve zeros, 44 characters in
                        // all, and SYSINDEXSTATE 0. The document handle is removed last, after
                        // every statement that uses it.
                        using (var cmd = new SqlCommand(
                                   @"DECLARE @hdoc int                        
	                    --Create an internal representation of the XML document.
	                    EXEC sp_xml_preparedocument @hdoc OUTPUT, @doc;

	                    -- Alle bestehenden Akten über die RA_AKTEN_NR anpassen.
	                    UPDATE [dbo].[N_AKTE]
		                    SET 
		                    [RA_AZ] = mapping.FileReference, 
		                    [RA_RUBRUM] = mapping.Rubrum,
		                    [RA_REGISTER_NR] = mapping.RegisterNumber,
		                    [RA_AKTEN_LFD_NR] = mapping.CurrentNumber,
		                    [RA_AKTEN_JAHR] = mapping.Year,
		                    [RA_AKTEN_STANDORT] = mapping.Location,
		                    [RA_AKTEN_U_STANDORT] = mapping.CompanyLocation,
		                    [RA_PROJEKT_NR] = mapping.ProjectNumber,
		                    [RA_SB] =  mapping.AccountingClerkName,
		                    [RA_SB_NR] = mapping.AccountingClerkNumber,
		                    [RA_PARTNER] = mapping.Partner,
		                    [RA_PARTNER_NR] = mapping.PartnerNumber,
		                    [RA_AKTE_ABGELEGT] = mapping.CastOff,
		                    [RA_AKTEN_GUID] = mapping.Guid,
		                    [RA_REFERAT] = mapping.UnitName,
		                    [AUFTRAG_AJ_NR] = mapping.OrderYearNumber,
		                    [AUFTRAG_BEZ] = mapping.OrderName,
		                    [MANDANT_ID] = mapping.ClientIdentifier,
		                    [MANDANT_NR] = mapping.ClientNumber,
		                    [MANDANT_BEZ] = mapping.ClientName,
		                    [KZL_NL_GUID] = mapping.BranchGuid,
		                    [KZL_NL_ID] = mapping.BranchIdentifier,
		                    [KZL_NL_NR] = mapping.BranchNumber,
		                    [KZL_NL_BEZ] = mapping.BranchName,
		                    [KZL_UNT_GUID] = mapping.CompanyGuid,
		                    [KZL_UNT_ID] = mapping.CompanyIdentifier,
		                    [KZL_UNT_NR] = mapping.CompanyNumber,
		                    [KZL_UNT_BEZ] = mapping.CompanyName,
		                    [SYSMODIFYUSER] = @SYSMODIFYUSER, 
		                    [SYSTIMESTAMP] = @SYSTIMESTAMP
	                    FROM [dbo].[N_AKTE] akte
                        INNER JOIN OPENXML (@hdoc, 'ArrayOfCaseFileXml/CaseFileXml', 2)
                            WITH 
			                    (Number nvarchar(20), 
			                    FileReference nvarchar(80),
			                    Rubrum nvarchar(80),
			                    RegisterNumber nvarchar(16),
			                    CurrentNumber int,
			                    Year int,
			                    Location int,
			                    CompanyLocation int,
			                    ProjectNumber nvarchar(40),
			                    AccountingClerkName nvarchar(100),
			                    AccountingClerkNumber int,
			                    Partner nvarchar(100),
			                    PartnerNumber int,
			                    CastOff nvarchar(2),
			                    Guid nvarchar(128),
			                    UnitName nvarchar(40),
			                    OrderYearNumber nvarchar(15),
			                    OrderName nvarchar(80),
			                    ClientIdentifier nvarchar(10),
			                    ClientNumber nvarchar(10),
			                    ClientName nvarchar(50),
			                    BranchGuid nvarchar(128),
			                    BranchIdentifier nvarchar(20),
			                    BranchNumber nvarchar(10),
			                    BranchName nvarchar(60),
			                    CompanyGuid nvarchar(128),
			                    CompanyIdentifier int,
			                    CompanyNumber nvarchar(10),
			                    CompanyName nvarchar(60)
			                    ) as mapping
                        ON akte.RA_AKTEN_NR = mapping.Number;

	                    -- Neue Akten - Prüfung über RA_AKTEN_NR einfügen.
	                    Insert INTO [dbo].[N_AKTE]
	                    ( 
		                    [RA_AKTEN_NR], 
		                    [RA_AZ], 
		                    [RA_RUBRUM],
		                    [RA_REGISTER_NR],
		                    [RA_AKTEN_LFD_NR],
		                    [RA_AKTEN_JAHR],
		                    [RA_AKTEN_STANDORT],
		                    [RA_AKTEN_U_STANDORT],
		                    [RA_PROJEKT_NR],
		                    [RA_SB],
		                    [RA_SB_NR],
		                    [RA_PARTNER],
		                    [RA_PARTNER_NR],
		                    [RA_AKTE_ABGELEGT],
		                    [RA_AKTEN_GUID],
		                    [RA_REFERAT],
		                    [AUFTRAG_AJ_NR],
		                    [AUFTRAG_BEZ],
		                    [MANDANT_ID],
		                    [MANDANT_NR],
		                    [MANDANT_BEZ],
		                    [KZL_NL_GUID],
		                    [KZL_NL_ID],
		                    [KZL_NL_NR],
		                    [KZL_NL_BEZ],
		                    [KZL_UNT_GUID],
		                    [KZL_UNT_ID],
		                    [KZL_UNT_NR],
		                    [KZL_UNT_BEZ],
		                    [SYSMODIFYUSER], 
		                    [SYSTIMESTAMP],
		                    [SYSROWID],
		                    [SYSINDEXSTATE]
	                    )
	                    SELECT							
		                    mapping.Number,
		                    mapping.FileReference, 
		                    mapping.Rubrum,
		                    mapping.RegisterNumber,
		                    mapping.CurrentNumber,
		                    mapping.Year,
		                    mapping.Location,
		                    mapping.CompanyLocation,
		                    mapping.ProjectNumber,
		                    mapping.AccountingClerkName,
		                    mapping.AccountingClerkNumber,
		                    mapping.Partner,
		                    mapping.PartnerNumber,
		                    mapping.CastOff,
		                    mapping.Guid,
		                    mapping.UnitName,
		                    mapping.OrderYearNumber,
		                    mapping.OrderName,
		                    mapping.ClientIdentifier,
		                    mapping.ClientNumber,
		                    mapping.ClientName,
		                    mapping.BranchGuid,
		                    mapping.BranchIdentifier,
		                    mapping.BranchNumber,
		                    mapping.BranchName,
		                    mapping.CompanyGuid,
		                    mapping.CompanyIdentifier,
		                    mapping.CompanyNumber,
		                    mapping.CompanyName,
		                    @SYSMODIFYUSER, 
		                    @SYSTIMESTAMP,
		                    (REPLACE(NEWID() , '-', '') + '000000000000'),
		                    0 
	                    FROM OPENXML (@hdoc, 'ArrayOfCaseFileXml/CaseFileXml', 2)
		                    WITH 
			                    (Number nvarchar(20), 
			                    FileReference nvarchar(80),
			                    Rubrum nvarchar(80),
			                    RegisterNumber nvarchar(16),
			                    CurrentNumber int,
			                    Year int,
			                    Location int,
			                    CompanyLocation int,
			                    ProjectNumber nvarchar(40),
			                    AccountingClerkName nvarchar(100),
			                    AccountingClerkNumber int,
			                    Partner nvarchar(100),
			                    PartnerNumber int,
			                    CastOff nvarchar(2),
			                    Guid nvarchar(128),
			                    UnitName nvarchar(40),
			                    OrderYearNumber nvarchar(15),
			                    OrderName nvarchar(80),
			                    ClientIdentifier nvarchar(10),
			                    ClientNumber nvarchar(10),
			                    ClientName nvarchar(50),
			                    BranchGuid nvarchar(128),
			                    BranchIdentifier nvarchar(20),
			                    BranchNumber nvarchar(10),
			                    BranchName nvarchar(60),
			                    CompanyGuid nvarchar(128),
			                    CompanyIdentifier int,
			                    CompanyNumber nvarchar(10),
			                    CompanyName nvarchar(60)
			                    ) as mapping
			                    LEFT OUTER JOIN N_AKTE as akte
				                    ON akte.RA_AKTEN_NR = mapping.Number
			                    where akte.RA_AKTEN_NR is null

	                    -- Bestehenden GrAktenzeichen über die RA_AKTEN_NR_GER_AZ anpassen.
	                    UPDATE [dbo].[N_RA_GER_AZ]
		                    SET 
		                    [RA_AKTEN_NR] = mapping.Number,
		                    [RA_GER_AZ] = mapping.FileReference, 
		                    [RA_AKTEN_LFD_NR] = mapping.CurrentNumber,
		                    [RA_AKTEN_JAHR] = mapping.Year,
		                    [RA_AKTEN_STANDORT] = mapping.Location,
		                    [RA_AKTEN_U_STANDORT] = mapping.CompanyLocation,
		                    [RA_RUBRUM] = mapping.Rubrum,
		                    [RA_REGISTER_NR] = mapping.RegisterNumber,
		                    [SYSMODIFYUSER] = @SYSMODIFYUSER, 
		                    [SYSTIMESTAMP] = @SYSTIMESTAMP
	                    FROM [dbo].[N_RA_GER_AZ] AS gerAz
                        INNER JOIN OPENXML (@hdoc, 'ArrayOfCaseFileXml/CaseFileXml', 2)
                            WITH 
			                    (Number nvarchar(20), 
			                    FileReference nvarchar(80),
			                    CurrentNumber int,
			                    Year int,
			                    Location int,
			                    CompanyLocation int,
			                    Rubrum nvarchar(80),
			                    RegisterNumber nvarchar(16),
			                    GerAzNumberReference  nvarchar(102)
			                    ) as mapping
                        ON gerAz.RA_AKTEN_NR_GER_AZ = mapping.GerAzNumberReference and mapping.GerAzNumberReference is not null;

	                    -- Neue GrAktenzeichen - Prüfung über RA_AKTEN_NR_GER_AZ einfügen.
	                    Insert INTO [dbo].[N_RA_GER_AZ]
	                    ( 
		                    [RA_AKTEN_NR], 
		                    [RA_GER_AZ], 
		                    [RA_AKTEN_LFD_NR],
		                    [RA_AKTEN_JAHR],
		                    [RA_AKTEN_STANDORT],
		                    [RA_AKTEN_U_STANDORT],
		                    [RA_RUBRUM],
		                    [RA_REGISTER_NR],
		                    [RA_AKTEN_NR_GER_AZ],
		                    [SYSMODIFYUSER], 
		                    [SYSTIMESTAMP],
		                    [SYSROWID],
		                    [SYSINDEXSTATE]
	                    )
	                    SELECT							
		                    mapping.Number,
		                    mapping.FileReference, 
		                    mapping.CurrentNumber,
		                    mapping.Year,
		                    mapping.Location,
		                    mapping.CompanyLocation,
		                    mapping.Rubrum,
		                    mapping.RegisterNumber,
		                    mapping.GerAzNumberReference,
		                    @SYSMODIFYUSER, 
		                    @SYSTIMESTAMP,
		                    (REPLACE(NEWID() , '-', '') + '000000000000'),
		                    0 
	                    FROM OPENXML (@hdoc, 'ArrayOfCaseFileXml/CaseFileXml', 2)
		                    WITH 
			                    (Number nvarchar(20), 
			                    FileReference nvarchar(80),
			                    CurrentNumber int,
			                    Year int,
			                    Location int,
			                    CompanyLocation int,
			                    Rubrum nvarchar(80),
			                    RegisterNumber nvarchar(16),
			                    GerAzNumberReference  nvarchar(102)
			                    ) as mapping
			                    LEFT OUTER JOIN N_RA_GER_AZ AS gerAz
				                    ON gerAz.RA_AKTEN_NR_GER_AZ = mapping.GerAzNumberReference
			                    where mapping.GerAzNumberReference is not null and gerAz.RA_AKTEN_NR_GER_AZ is null;

                        -- Remove the internal representation.
                        EXEC sp_xml_removedocument @hdoc", con.SqlConnection, con.SqlTransaction))
                        {
                            // Zero removes the ADO.NET time limit entirely, so a very large XML
                            // list can run as long as the server needs.
                            cmd.CommandTimeout = 0;
                            cmd.Parameters.AddWithValue("@SYSMODIFYUSER", sysModifyUserName);
                            cmd.Parameters.AddWithValue("@SYSTIMESTAMP", sysTimeStamp);
                            // The whole XML string goes into one parameter. Its structure is
                            // checked only by sp_xml_preparedocument on the server, and malformed
                            // XML surfaces as a SqlException in the catch below.
                            cmd.Parameters.AddWithValue("@doc", xml);
                            // The count adds up the rows changed by all four statements. Example:
                            // three case files where two exist and one is new, and one element
                            // carries a GerAzNumberReference not yet stored, gives 2 updated + 1
                            // inserted + 0 + 1 inserted = 4.
                            count = cmd.ExecuteNonQuery();
                        }
                        // If any statement throws, this line is never reached, and the transaction
                        // is left to the handler when the using block disposes it.
                        con.CommitTransaction();
                        // Logged only after a successful commit, so a count in the log means the
                        // rows were committed.
                        DmsRecorder.RecordInformation(Interfaces.Recorder.Implementation.Reasons.DataModel,
                            CaseFileDataConsistencyManagerModule.SaveCaseFiles,
                            "SaveCaseFiles XML: Count: {0}", count);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure after the user-name check is logged and wrapped in the same
                    // exception type; the message leaves out the XML so that large payloads do not
                    // end up in it.
                    DmsRecorder.RecordError(CaseFileDataConsistencyManagerModule.SaveCaseFiles, ex);
                    throw new DmsDataAccessException("Error while saving casefiles with xml.", ex);
                }
            }
        }

        /// <summary>
        /// Deletes duplicates by number in the Unit table.
        /// </summary>
        public void DeleteDuplicateUnitsByNumber()
        {
            using (DmsRecorder.RecordScope(Interfaces.Recorder.Implementation.Reasons.Constructor,
                       CaseFileDataConsistencyManagerModule.DeleteDuplicateUnitsByNumber))
            {
                try
                {
                    using (var con = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // Runs the stored procedure TORDEREL.p_dms_DeleteDuplicates with the table
                        // name N_RA_REFERAT and the key column RA_REFERAT_NR; how a surviving row
                        // is chosen is decided inside that procedure.
                        const string query = @"
                            -- Duplikate löschen: Referate mit doppelter Nummber
                            BEGIN
                            EXECUTE TORDEREL.p_dms_DeleteDuplicates 'N_RA_REFERAT', 'RA_REFERAT_NR';
                            END;
                            ";

                        // Like the refresh methods, the command joins the handler's current
                        // transaction instead of starting its own.
                        using (var cmd = new SqlCommand(query, con.SqlConnection, con.SqlTransaction))
                        {
                            // No CommandTimeout is set, so the SqlCommand default of 30 seconds
                            // applies. The logged count is whatever ExecuteNonQuery reports for
                            // the procedure call.
                            int count = cmd.ExecuteNonQuery();
                            DmsRecorder.RecordInformation(Interfaces.Recorder.Implementation.Reasons.DataModel,
                                CaseFileDataConsistencyManagerModule.DeleteDuplicateUnitsByNumber,
                                "DeleteDuplicateUnitsByNumber Count: {0}", count);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message does not name the table. The wrapped inner exception keeps the
                    // server's error, so the cause can be found through it.
                    DmsRecorder.RecordError(CaseFileDataConsistencyManagerModule.DeleteDuplicateUnitsByNumber, ex);
                    throw new DmsDataAccessException("Error while deleting duplicate units by number.", ex);
                }
            }
        }

        #endregion
    }
}
