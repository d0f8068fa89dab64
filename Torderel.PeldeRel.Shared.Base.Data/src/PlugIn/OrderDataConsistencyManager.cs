/*
 * Copies numbers and names from the master tables for companies, branches, subject areas, cost
 * centres, clients and case files into the matching columns of N_AUFTRAG wherever they have
 * drifted, either for one key or for every order. It also updates and inserts order rows in bulk
 * from an XML list. Every public method follows the same path: it gets a connection handler from
 * the lazily resolved connection manager, runs one SQL batch, records the affected row count and
 * wraps any failure in a DmsDataAccessException. The only state shared between calls is the cached
 * connection manager, and the methods need no particular calling order.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Threading;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.Shared.Base.Data.PlugIn
{
    /// <summary>
    /// Manager zum aktualisieren nicht synchronsiserter Daten im Auftrag. Dies umfasst 
    /// unteranderem Daten der Akte, Mandant, Unternehmen, Niederlassung, Sachgebiet und Kosten.
    /// </summary>
    [Service(typeof(IOrderDataConsistencyManager))]
    public class OrderDataConsistencyManager : IOrderDataConsistencyManager
    {
        #region Fields (2)

        /// <summary>
        /// Work item whose service collection supplies the connection manager on first use; it is
        /// kept only for that lookup.
        /// </summary>
        private readonly WorkItem _workItem;
        /// <summary>
        /// Cached connection manager; it stays null until the DataModelConnectionManager property
        /// first reads it, and from then on every method uses the same instance.
        /// </summary>
        private IDmsDataModelConnectionManager _dataModelConnectionManager;

        #endregion Fields

        #region Properties (1)

        /// <summary>
        /// Resolves the connection manager from the work item on first access and returns the
        /// cached instance afterwards, so construction does not need the service to be registered
        /// yet.
        /// </summary>
        private IDmsDataModelConnectionManager DataModelConnectionManager
        {
            get
            {
                // This plain null check skips the recorder scope and the initializer on every call
                // after the first; the race between two first callers is handled by the
                // initializer below.
                if (_dataModelConnectionManager == null)
                {
                    using (DmsRecorder.RecordScope(Reasons.Enter, OrderDataConsistencyManagerModule.DataModelConnectionManager))
                    {
                        // EnsureInitialized stores the factory result only if the field is still
                        // null, so concurrent first calls end up sharing one stored instance even
                        // if the factory runs more than once.
                        LazyInitializer.EnsureInitialized(ref _dataModelConnectionManager, () => _workItem.Services.Get<IDmsDataModelConnectionManager>());
                    }
                }

                return _dataModelConnectionManager;
            }
        }

        #endregion Properties

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderDataConsistencyManager"/> class.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        public OrderDataConsistencyManager([ServiceDependency] WorkItem workItem)
        {
            // Only the work item is stored here; nothing is resolved until a method actually
            // touches the database.
            _workItem = workItem;
        }

        #endregion Constructors

        #region Public Methods (7)

        /// <summary>
        /// Aktualisiert die Beziehung (Unternehmen, Niederlassung, Sachgebiet, Kostenstelle) des Auftrags für eine konkrete Unternehmens-Id.
        /// </summary>
        /// <param name="companyId">Unternehmens-Id, zu welcher die relevanten (redundanten) Auftragsdaten aktualisiert werden sollen.</param>
        public void RefreshRedundantRelationCompanyAndStructures(int companyId)
        {
            using (DmsRecorder.RecordScope(Reasons.Enter, OrderDataConsistencyManagerModule.RefreshRedundantRelationCompanyAndStructures))
            {
                // Any failure in opening the handler, building the command or running the batch
                // lands in the catch below, is recorded and then rethrown wrapped together with
                // the company id.
                try
                {
                    // A fresh handler is taken for each call and disposed when the block ends, so
                    // no connection is held between calls.
                    using (var connectionHandler = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // Four UPDATE ... FROM statements run in one batch, one each for company,
                        // branch, subject area and cost centre, and each copies the master number
                        // and name onto orders of this company whose stored values are NULL or
                        // differ. For branch, subject area and cost centre the master row must
                        // also carry KZL_UNT_LINK equal to the id, so a structure row linked to
                        // another company is never copied in. A master value that is NULL makes
                        // the != test unknown, so such an order is left as it is unless its own
                        // value is NULL.
                        const string sql =
                            @"
                            -- Alle Aufträge mit abweichender Unternehmensnummer oder -bezeichnung zu einer UnternehmensId korrigieren
                            UPDATE [dbo].[N_AUFTRAG] 
							SET [KZL_UNT_NR] = unt.[KZL_UNT_NR],
								[AUFTRAG_UNTERNEHMEN] = unt.[KZL_UNT_BEZ]
                            FROM [dbo].[N_AUFTRAG] auf
	                            INNER JOIN [dbo].[N_KZL_UNTERNEHMEN] unt
	                            ON auf.KZL_UNT_ID = unt.KZL_UNT_ID
                            WHERE  (auf.[KZL_UNT_ID] = @UNT_ID) 
								AND (auf.KZL_UNT_ID != 0) 
								AND (auf.[KZL_UNT_NR] IS NULL OR auf.[KZL_UNT_NR] != unt.[KZL_UNT_NR]
									OR auf.[AUFTRAG_UNTERNEHMEN] IS NULL OR auf.[AUFTRAG_UNTERNEHMEN] != unt.[KZL_UNT_BEZ]);

                            -- Alle Aufträge  mit abweichender Niederlassungsnummer oder -bezeichnung zu einer UnternehmensId korrigieren
                            UPDATE [dbo].[N_AUFTRAG] 
	                            SET [KZL_NL_NR] = nl.[KZL_NL_NR],
									[AUFTRAG_NL] = nl.[KZL_NL_BEZ]
                            FROM [dbo].[N_AUFTRAG] auf
	                            INNER JOIN [dbo].[N_KZL_NL] nl
	                            ON auf.KZL_NL_ID = nl.KZL_NL_ID
                            WHERE ((auf.[KZL_UNT_ID] = @UNT_ID) AND (nl.[KZL_UNT_LINK] = @UNT_ID)) 
								AND (auf.[KZL_NL_NR] IS NULL OR auf.[KZL_NL_NR] != nl.[KZL_NL_NR]
									OR auf.[AUFTRAG_NL] IS NULL OR auf.[AUFTRAG_NL] != nl.[KZL_NL_BEZ]);

                            -- Alle Aufträge  mit abweichender Sachgebietsnummer oder -bezeichnung zu einer UnternehmensId korrigieren
                            UPDATE [dbo].[N_AUFTRAG] 
	                            SET [KZL_SG_NR] = sg.[KZL_SG_NR],
									[AUFTRAG_SACHGEBIET] = sg.[KZL_SG_BEZ]
                            FROM [dbo].[N_AUFTRAG] auf
	                            INNER JOIN [dbo].[N_KZL_SACHGEBIET] sg
	                            ON auf.KZL_SG_ID = sg.KZL_SG_ID
                            WHERE ((auf.[KZL_UNT_ID] = @UNT_ID) AND (sg.[KZL_UNT_LINK] = @UNT_ID))
								AND (auf.[KZL_SG_NR] IS NULL OR auf.[KZL_SG_NR] != sg.[KZL_SG_NR]
									OR auf.[AUFTRAG_SACHGEBIET] IS NULL OR auf.[AUFTRAG_SACHGEBIET] != sg.[KZL_SG_BEZ]);

                            -- Alle Aufträge  mit abweichender Kostnummer oder -bezeichnung zu einer UnternehmensId korrigieren
                            UPDATE [dbo].[N_AUFTRAG] 
	                            SET [KZL_KST_NR] = kst.[KZL_KST_NR],
									[AUFTRAG_KST] = kst.[KZL_KST_BEZ]
                            FROM [dbo].[N_AUFTRAG] auf
	                            INNER JOIN [dbo].[N_KZL_KST] kst
	                            ON auf.KZL_KST_ID = kst.KZL_KST_ID
                            WHERE ((auf.[KZL_UNT_ID] = @UNT_ID) AND (kst.[KZL_UNT_LINK] = @UNT_ID))
								AND (auf.[KZL_KST_NR] IS NULL OR auf.[KZL_KST_NR] != kst.[KZL_KST_NR]
									OR auf.[AUFTRAG_KST] IS NULL OR auf.[AUFTRAG_KST] != kst.[KZL_KST_BEZ]);
                            ";

                        // The handler's transaction is passed along so the command is enlisted in
                        // whatever transaction that connection currently has; SqlCommand requires
                        // this whenever the connection has one open.
                        using (var sqlCommand = new SqlCommand(sql, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                        {
                            // The same @UNT_ID value filters all four statements. With a companyId
                            // of 0 the first statement matches nothing because of its KZL_UNT_ID
                            // != 0 test, while the other three still run for id 0.
                            sqlCommand.Parameters.AddWithValue("@UNT_ID", companyId);
                            // The timeout is given in seconds, so 600 allows ten minutes for the
                            // whole batch.
                            sqlCommand.CommandTimeout = 600;
                            // Without SET NOCOUNT the value returned is the total of rows affected
                            // by all four statements. For example, 3 orders fixed for company data
                            // and 2 for branch data are logged as 5, and an order fixed in two
                            // statements is counted twice.
                            int count = sqlCommand.ExecuteNonQuery();

                            DmsRecorder.RecordInformation(Reasons.Processing, OrderDataConsistencyManagerModule.RefreshRedundantRelationCompanyAndStructures,
                                "RefreshRedundantRelationCompanyAndStructures - companyId: {0} Count: {1}", companyId, count);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The error is recorded before wrapping so the original exception appears in
                    // the log even if a caller swallows the DmsDataAccessException.
                    DmsRecorder.RecordError(OrderDataConsistencyManagerModule.RefreshRedundantRelationCompanyAndStructures, exception);
                    throw new DmsDataAccessException("Error while refreshing redundant order data for companyId: " + companyId, exception);
                }
            }
        }

        /// <summary>
        /// Aktualisiert alle Beziehungen (Unternehmen, Niederlassung, Sachgebiet, Kostenstelle) des Auftrags.
        /// </summary>
        public void RefreshRedundantRelationCompaniesAndStructures()
        {
            // Same pattern as the single-company method, but the batch covers every order in the
            // table, so it can run much longer and touch many rows.
            using (DmsRecorder.RecordScope(Reasons.Enter, OrderDataConsistencyManagerModule.RefreshRedundantRelationCompaniesAndStructures))
            {
                try
                {
                    using (var connectionHandler = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // Only the company statement keeps the KZL_UNT_ID != 0 filter. The branch,
                        // subject area and cost centre statements match purely on their own id and
                        // do not check KZL_UNT_LINK against the order's company, so any order
                        // whose structure id exists in the master table gets that row's number and
                        // name.
                        const string sql =
                            @"
                            -- Alle Aufträge mit abweichender Unternehmensnummer oder -bezeichnung korrigieren
                            UPDATE [dbo].[N_AUFTRAG] 
							SET [KZL_UNT_NR] = unt.[KZL_UNT_NR],
								[AUFTRAG_UNTERNEHMEN] = unt.[KZL_UNT_BEZ]
                            FROM [dbo].[N_AUFTRAG] auf
	                            INNER JOIN [dbo].[N_KZL_UNTERNEHMEN] unt
	                            ON auf.KZL_UNT_ID = unt.KZL_UNT_ID
                            WHERE auf.KZL_UNT_ID != 0 
								AND (auf.[KZL_UNT_NR] IS NULL OR auf.[KZL_UNT_NR] != unt.[KZL_UNT_NR]
									OR auf.[AUFTRAG_UNTERNEHMEN] IS NULL OR auf.[AUFTRAG_UNTERNEHMEN] != unt.[KZL_UNT_BEZ]);

                            -- Alle Aufträge  mit abweichender Niederlassungsnummer oder -bezeichnung korrigieren
                            UPDATE [dbo].[N_AUFTRAG] 
	                            SET [KZL_NL_NR] = nl.[KZL_NL_NR],
									[AUFTRAG_NL] = nl.[KZL_NL_BEZ]
                            FROM [dbo].[N_AUFTRAG] auf
	                            INNER JOIN [dbo].[N_KZL_NL] nl
	                            ON auf.KZL_NL_ID = nl.KZL_NL_ID
                            WHERE auf.[KZL_NL_NR] IS NULL OR auf.[KZL_NL_NR] != nl.[KZL_NL_NR]
									OR auf.[AUFTRAG_NL] IS NULL OR auf.[AUFTRAG_NL] != nl.[KZL_NL_BEZ];

                            -- Alle Aufträge  mit abweichender Sachgebietsnummer oder -bezeichnung korrigieren
                            UPDATE [dbo].[N_AUFTRAG] 
	                            SET [KZL_SG_NR] = sg.[KZL_SG_NR],
									[AUFTRAG_SACHGEBIET] = sg.[KZL_SG_BEZ]
                            FROM [dbo].[N_AUFTRAG] auf
	                            INNER JOIN [dbo].[N_KZL_SACHGEBIET] sg
	                            ON auf.KZL_SG_ID = sg.KZL_SG_ID
                            WHERE auf.[KZL_SG_NR] IS NULL OR auf.[KZL_SG_NR] != sg.[KZL_SG_NR]
									OR auf.[AUFTRAG_SACHGEBIET] IS NULL OR auf.[AUFTRAG_SACHGEBIET] != sg.[KZL_SG_BEZ];

                            -- Alle Aufträge  mit abweichender Kostnummer oder -bezeichnung korrigieren
                            UPDATE [dbo].[N_AUFTRAG] 
	                            SET [KZL_KST_NR] = kst.[KZL_KST_NR],
									[AUFTRAG_KST] = kst.[KZL_KST_BEZ]
                            FROM [dbo].[N_AUFTRAG] auf
	                            INNER JOIN [dbo].[N_KZL_KST] kst
	                            ON auf.KZL_KST_ID = kst.KZL_KST_ID
                            WHERE auf.[KZL_KST_NR] IS NULL OR auf.[KZL_KST_NR] != kst.[KZL_KST_NR]
									OR auf.[AUFTRAG_KST] IS NULL OR auf.[AUFTRAG_KST] != kst.[KZL_KST_BEZ];
                            ";

                        using (var sqlCommand = new SqlCommand(sql, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                        {
                            sqlCommand.CommandTimeout = 600;
                            // The count is the sum over all four statements, as in the
                            // single-company method.
                            int count = sqlCommand.ExecuteNonQuery();

                            DmsRecorder.RecordInformation(Reasons.Processing, OrderDataConsistencyManagerModule.RefreshRedundantRelationCompaniesAndStructures,
                                "RefreshRedundantRelationCompanyAndStructures Count: {0}", count);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The failure is recorded and then rethrown wrapped, without any company id,
                    // since this variant has none.
                    DmsRecorder.RecordError(OrderDataConsistencyManagerModule.RefreshRedundantRelationCompaniesAndStructures, exception);
                    throw new DmsDataAccessException("Error while refreshing redundant order data - company and structures", exception);
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Mandantenbeziehung des Auftrags für eine bestimmte Mandanten-Id.
        /// </summary>
        /// <param name="clientId">Mandanten-Id, zu welcher die relevanten (redundanten) Auftragsdaten aktualisiert werden sollen.</param>
        public void RefreshRedundantRelationClient(string clientId)
        {
            // Refreshes only MANDANT_NR for orders of one client; client names are not stored on
            // the order by this code.
            using (DmsRecorder.RecordScope(Reasons.Enter, OrderDataConsistencyManagerModule.RefreshRedundantRelationClient))
            {
                try
                {
                    using (var connectionHandler = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // Orders are joined to N_MANDANT by MANDANT_ID and updated only where
                        // their MANDANT_NR is NULL or differs. An order whose MANDANT_ID has no
                        // row in N_MANDANT drops out of the inner join and is left unchanged.
                        const string sql =
                            @"
                            -- Alle Aufträge mit abweichender Mandantennummer zu einer MandantId korrigieren
                            UPDATE [dbo].[N_AUFTRAG] 
                            SET [MANDANT_NR] = mdt.[MANDANT_NR]
                            FROM [dbo].[N_AUFTRAG] auf
	                            INNER JOIN [dbo].[N_MANDANT] mdt
	                            ON auf.[MANDANT_ID] = mdt.[MANDANT_ID]
                            WHERE (auf.[MANDANT_ID] = @MANDANT_ID) AND (auf.[MANDANT_NR] IS NULL OR auf.[MANDANT_NR] != mdt.[MANDANT_NR]);
                            ";

                        using (var sqlCommand = new SqlCommand(sql, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                        {
                            // AddWithValue types the parameter from the .NET string as nvarchar. A
                            // null clientId leaves the parameter value null, which ADO.NET sends
                            // as an unsupplied parameter, so the batch fails and ends in the catch
                            // below.
                            sqlCommand.Parameters.AddWithValue("@MANDANT_ID", clientId);
                            sqlCommand.CommandTimeout = 600;
                            // The count is the number of orders whose client number was rewritten;
                            // zero means they were already consistent or no order has this client.
                            int count = sqlCommand.ExecuteNonQuery();

                            DmsRecorder.RecordInformation(Reasons.Processing, OrderDataConsistencyManagerModule.RefreshRedundantRelationClient,
                                "RefreshRedundantRelationClients - clientId: {0} Count: {1}", clientId, count);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The failure is recorded and rethrown wrapped with the client id in the
                    // message.
                    DmsRecorder.RecordError(OrderDataConsistencyManagerModule.RefreshRedundantRelationClient, exception);
                    throw new DmsDataAccessException("Error while refreshing redundant order  data -  - clientId: " + clientId, exception);
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Mandantenbeziehung des Auftrags für alle Mandanten.
        /// </summary>
        public void RefreshRedundantRelationClients()
        {
            // Same update as the single-client method but without the id filter, so every order
            // with a known client is checked.
            using (DmsRecorder.RecordScope(Reasons.Enter, OrderDataConsistencyManagerModule.RefreshRedundantRelationClients))
            {
                try
                {
                    using (var connectionHandler = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // The WHERE clause is the same mismatch test as in the single-client
                        // batch; only orders whose MANDANT_ID matches a row in N_MANDANT are
                        // reached.
                        const string sql =
                            @"
                            -- Alle Aufträge mit abweichender Mandantennummer korrigieren
                            UPDATE [dbo].[N_AUFTRAG] 
                            SET [MANDANT_NR] = mdt.[MANDANT_NR]
                            FROM [dbo].[N_AUFTRAG] auf
	                            INNER JOIN [dbo].[N_MANDANT] mdt
	                            ON auf.[MANDANT_ID] = mdt.[MANDANT_ID]
                            WHERE  (auf.[MANDANT_NR] IS NULL OR auf.[MANDANT_NR] != mdt.[MANDANT_NR]);
                            ";

                        using (var sqlCommand = new SqlCommand(sql, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                        {
                            sqlCommand.CommandTimeout = 600;
                            // The count is the total number of orders in the whole table whose
                            // client number changed.
                            int count = sqlCommand.ExecuteNonQuery();

                            DmsRecorder.RecordInformation(Reasons.Processing, OrderDataConsistencyManagerModule.RefreshRedundantRelationClients,
                                "RefreshRedundantRelationClients Count: {0}", count);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The failure is recorded and rethrown wrapped, with no identifier to add.
                    DmsRecorder.RecordError(OrderDataConsistencyManagerModule.RefreshRedundantRelationClients, exception);
                    throw new DmsDataAccessException("Error while refreshing redundant order  data - clients.", exception);
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Beziehung des Auftrags zu Akten für eine bestimmte Akte.
        /// </summary>
        /// <param name="number">Akten-Nr, zu welcher die relevanten (redundanten) Auftragsdaten aktualisiert werden sollen.</param>
        public void RefreshRelationToCaseFile(string number)
        {
            // Realigns RA_AKTEN_NR on orders for one case file number, both by assigning it to the
            // order the case file points to and by clearing it from orders it no longer belongs
            // to.
            using (DmsRecorder.RecordScope(Reasons.Enter, OrderDataConsistencyManagerModule.RefreshRelationToCaseFile))
            {
                try
                {
                    using (var connectionHandler = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // Order matters here. The first statement writes the number onto the order
                        // whose AUFTRAG_AJ_NR the case file names, and the second then clears it
                        // from any other order still holding it. Trace: if case file X now names
                        // order A2 while order A1 still stores X, the first statement sets A2 to X
                        // and the second nulls A1. A2 is not cleared again because its
                        // AUFTRAG_AJ_NR equals the case file's. LTRIM removes only leading blanks
                        // before the order numbers '333333' and '999999' are excluded.
                        const string sql =
                            @"
                         -- Alle Aufträge  mit abweichender AktenNr zu einer Akte korrigieren
                            UPDATE [dbo].[N_AUFTRAG] 
	                            SET [RA_AKTEN_NR] = akte.[RA_AKTEN_NR]
                            FROM [dbo].[N_AUFTRAG] auf
	                            INNER JOIN [dbo].[N_AKTE] akte
	                            ON auf.[AUFTRAG_AJ_NR] = akte.[AUFTRAG_AJ_NR]
                            WHERE 
                            (akte.[RA_AKTEN_NR] = @RA_AKTEN_NR)
                            AND
                            ((auf.[RA_AKTEN_NR] IS NULL 
                            OR auf.[RA_AKTEN_NR] != akte.[RA_AKTEN_NR])
                            AND LTRIM(auf.[AUFTRAG_AJ_NR]) !='333333' 
                            AND LTRIM(auf.[AUFTRAG_AJ_NR]) !='999999');

                            -- Alle Aufträge zu einer Akte aktualisieren: AktenNr auf Null setzen, zu denen die AktenNr nicht mehr passt.
                            UPDATE [dbo].[N_AUFTRAG] 
                            set [RA_AKTEN_NR] = null 
                            FROM [dbo].[N_AUFTRAG] auf
                            left outer JOIN [dbo].[N_AKTE] akte
                            ON auf.[RA_AKTEN_NR] = akte.[RA_AKTEN_NR]
                            WHERE 
                            (akte.[RA_AKTEN_NR] = @RA_AKTEN_NR)
                            AND
                            (LTRIM(auf.[AUFTRAG_AJ_NR]) != '' -- Auftragsnummer im Auftrag gesetzt und nicht Systemaufträge
                            and LTRIM(auf.[AUFTRAG_AJ_NR]) != '333333'  
                            and LTRIM(auf.[AUFTRAG_AJ_NR]) != '999999'
                            and auf.[RA_AKTEN_NR] is not null -- es gibt eine Aktennummer im Auftrag
                            and 
                            (akte.[AUFTRAG_AJ_NR] IS NULL 
		                            OR LTRIM(akte.[AUFTRAG_AJ_NR]) = ''-- die Aktennummer gibt es nicht mehr in der N_Akte
		                            OR auf.[AUFTRAG_AJ_NR] != akte.[AUFTRAG_AJ_NR] -- die Aktennummer ist einen anderen Auftrag zugeorden
                            )); 	
                        ";

                        using (var sqlCommand = new SqlCommand(sql, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                        {
                            // In the second statement the filter on akte.[RA_AKTEN_NR] =
                            // @RA_AKTEN_NR only lets through orders that found a matching case
                            // file. So here an order is cleared only when that case file's
                            // AUFTRAG_AJ_NR is NULL, blank or names another order.
                            sqlCommand.Parameters.AddWithValue("@RA_AKTEN_NR", number);
                            sqlCommand.CommandTimeout = 600;
                            // The count adds the orders given the number to the orders that had it
                            // cleared.
                            int count = sqlCommand.ExecuteNonQuery();

                            DmsRecorder.RecordInformation(Reasons.Processing, OrderDataConsistencyManagerModule.RefreshRelationToCaseFile,
                                "RefreshRelationToCaseFile - number: {0} Count: {1}", number, count);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The failure is recorded and rethrown wrapped with the case file number
                    // attached to the message.
                    DmsRecorder.RecordError(OrderDataConsistencyManagerModule.RefreshRelationToCaseFile, exception);
                    throw new DmsDataAccessException("Error while refreshing redundant order data - number: " + number, exception);
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Beziehung des Auftrags zu Akten für alle Akten.
        /// </summary>
        public void RefreshRelationToCaseFiles()
        {
            // Runs the case-file realignment for all orders at once; it follows the same two steps
            // as the single-number method.
            using (DmsRecorder.RecordScope(Reasons.Enter, OrderDataConsistencyManagerModule.RefreshRelationToCaseFiles))
            {
                try
                {
                    using (var connectionHandler = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // Without a number filter the LEFT OUTER JOIN in the second statement also
                        // keeps orders whose RA_AKTEN_NR has no row in N_AKTE. Their akte columns
                        // come back NULL, so the IS NULL branch clears those numbers too. Orders
                        // with a blank AUFTRAG_AJ_NR or one of the two excluded numbers are never
                        // touched by either statement.
                        const string sql =
                            @"
                           --- Alle Aufträge  mit abweichender AktenNr korrigieren
                        UPDATE [dbo].[N_AUFTRAG] 
	                        SET [RA_AKTEN_NR] = akte.[RA_AKTEN_NR]
                        FROM [dbo].[N_AUFTRAG] auf
	                        INNER JOIN [dbo].[N_AKTE] akte
	                        ON auf.[AUFTRAG_AJ_NR] = akte.[AUFTRAG_AJ_NR]
                        WHERE 
	                    (auf.[RA_AKTEN_NR] IS NULL 
	                    OR auf.[RA_AKTEN_NR] != akte.[RA_AKTEN_NR])
	                    AND LTRIM(auf.[AUFTRAG_AJ_NR]) !='333333' 
	                    AND LTRIM(auf.[AUFTRAG_AJ_NR]) !='999999';

                        -- Alle Aufträge aktualisieren AktenNr auf Null setzen, zu denen die AktenNr nicht mehr passt.
                        UPDATE [dbo].[N_AUFTRAG] set [RA_AKTEN_NR] = null from [dbo].[N_AUFTRAG] auf
                        left outer JOIN [dbo].[N_AKTE] akte
                        ON auf.[RA_AKTEN_NR] = akte.[RA_AKTEN_NR]
                        WHERE 
                        LTRIM(auf.[AUFTRAG_AJ_NR]) != '' -- Auftragsnummer im Auftrag gesetzt und nicht Systemaufträge
                        and LTRIM(auf.[AUFTRAG_AJ_NR]) != '333333'  
                        and LTRIM(auf.[AUFTRAG_AJ_NR]) != '999999'
                        and auf.[RA_AKTEN_NR] is not null -- es gibt eine Aktennummer im Auftrag
                        and 
                        (akte.[AUFTRAG_AJ_NR] IS NULL 
		                    OR LTRIM(akte.[AUFTRAG_AJ_NR]) = ''-- die Aktennummer gibt es nicht mehr in der N_Akte
		                    OR auf.[AUFTRAG_AJ_NR] != akte.[AUFTRAG_AJ_NR] -- die Aktennummer ist einen anderen Auftrag zugeorden			
		                    ); 		
                        ";
                        using (var sqlCommand = new SqlCommand(sql, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                        {
                            sqlCommand.CommandTimeout = 600;
                            // The count adds the numbers assigned by the first statement to the
                            // numbers cleared by the second, across the whole table.
                            int count = sqlCommand.ExecuteNonQuery();

                            DmsRecorder.RecordInformation(Reasons.Processing, OrderDataConsistencyManagerModule.RefreshRelationToCaseFiles,
                            "RefreshRelationToCaseFiles Count: {0}", count);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The failure is recorded and rethrown wrapped, with no identifier to add.
                    DmsRecorder.RecordError(OrderDataConsistencyManagerModule.RefreshRelationToCaseFiles, exception);
                    throw new DmsDataAccessException("Error while refreshing redundant order data - caseFiles", exception);
                }
            }
        }

        /// <summary>
        /// Speichert die Aufträge aus der XML.
        /// </summary>
        /// <param name="xml">Die XML mit den Aufträgen.</param>
        /// <param name="sysModifyUserName">Das SystemmodifyUser-Flag, mit welchem die Speicherung der Aufträge ermöglicht wird.</param>
        public void SaveOrders(string xml, string sysModifyUserName)
        {
            using (DmsRecorder.RecordScope(Reasons.Enter, OrderDataConsistencyManagerModule.SaveOrders))
            {
                // An empty or whitespace-only list is not an error. The method logs a count of 0
                // and returns before any connection is opened.
                if (string.IsNullOrWhiteSpace(xml))
                {
                    DmsRecorder.RecordInformation(Reasons.Processing, OrderDataConsistencyManagerModule.SaveOrders,
                        "SaveOrders XML is null or empty: Count: {0}", 0);
                    return;
                }

                // A missing user name is rejected before any database work, so no order is written
                // without a SYSMODIFYUSER value.
                if (string.IsNullOrWhiteSpace(sysModifyUserName))
                {
                    string errorMessage = "Error while saving orders with xml: SysModifyUserName is null or empty!";
                    DmsRecorder.RecordError(OrderDataConsistencyManagerModule.SaveOrders, errorMessage);
                    throw new DmsDataAccessException(errorMessage);
                }

                try
                {
                    // Unlike the refresh methods, this one opens its own transaction on the
                    // handler, so the update and insert steps are committed together.
                    using (IConnectionHandler connectionHandler = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // The transaction starts before the command is built, so the command
                        // receives a non-null SqlTransaction from the handler.
                        connectionHandler.BeginTransaction();

                        int count;
                        // Local time is the default for SYSTIMESTAMP and is passed through
                        // TrimMilliseconds before use.
                        DateTime sysTimeStamp = DateTime.Now.TrimMilliseconds();
                        // The presence of a file named utctime.flg in the assembly's folder
                        // switches the timestamp to UTC. If the folder cannot be found,
                        // GetAssemblyPath returns an empty string, so Path.Combine yields just the
                        // file name and the check then looks in the process's current directory.
                        if (File.Exists(Path.Combine(GetAssemblyPath(), "utctime.flg")))
                        {
                            sysTimeStamp = DateTime.UtcNow.TrimMilliseconds();
                        };

                        // sp_xml_preparedocument parses @doc into a handle. OPENXML with flag 2
                        // reads element-centric data, so each field is a child element of an
                        // OrderXml element under the root ArrayOfOrderXml. An element that is
                        // missing comes back as NULL. The UPDATE runs first and overwrites every
                        // listed column of orders whose AUFTRAG_AJ_NR equals YearNumber, NULLs
                        // included. The INSERT then adds only entries with no such row, with a
                        // SYSROWID made of the hyphen-free NEWID followed by twelve zeros (44
                        // characters) and SYSINDEXSTATE 0. Finally sp_xml_removedocument frees the
                        // parsed document on the server.
                        using (var sqlCommand = new SqlCommand(
                            @"DECLARE @hdoc int
                        
	                    --Create an internal representation of the XML document.
	                    EXEC sp_xml_preparedocument @hdoc OUTPUT, @doc;

	                    -- Alle bestehenden Aufträge über die AUFTRAG_AJ_NR anpassen.
	                    UPDATE [dbo].[N_AUFTRAG]
		                    SET 
		                    [AUFTRAG_ABRECHNUNG] = mapping.StateOfSettlement,
		                    [AUFTRAG_ABWICKLUNG] = mapping.StateOfOrder,
		                    [AUFTRAG_ANLAGEDATUM] = mapping.CreationDate,
		                    [AUFTRAG_ARTENGRUPPE] = mapping.TypeGroup,
		                    [AUFTRAG_BEZ] = mapping.Name,
		                    [AUFTRAG_VERANTW] = mapping.ResponsibleEmployee,
		                    [AUFTRAG_VJ] = mapping.AssessmentYear,
		                    [AUFTRAG_WJ] =  mapping.FiscalYear,
		                    [AUFTRAG_ARTENGR_BEZ] = mapping.TypeGroupName,
		                    [AUFTRAG_ART] = mapping.Type,
		                    [AUFTRAG_ART_BEZ] = mapping.TypeName,
		                    [AUFTRAG_PARTNER_NAME] = mapping.PartnerName,
		                    [AUFTRAG_PARTNER_NR] = mapping.PartnerNumber,
		                    [MANDANT_ID] = mapping.ClientIdentifier,
		                    [MANDANT_NR] = mapping.ClientNumber,
		                    [KZL_NL_ID] = mapping.BranchIdentifier,
		                    [KZL_NL_NR] = mapping.BranchNumber,
		                    [AUFTRAG_NL] = mapping.BranchName,
		                    [KZL_SG_ID] = mapping.SubjectIdentiefer,
		                    [KZL_SG_NR] = mapping.SubjectGroupNumber,
		                    [AUFTRAG_SACHGEBIET] = mapping.SubjectGroupName,
		                    [KZL_KST_ID] = mapping.CostCentreIdentifier,
		                    [KZL_KST_NR] = mapping.CostCentreNumber,
		                    [AUFTRAG_KST] = mapping.CostCentreName,
		                    [KZL_UNT_ID] = mapping.CompanyIdentifier,
		                    [KZL_UNT_NR] = mapping.CompanyNumber,
		                    [AUFTRAG_UNTERNEHMEN] = mapping.CompanyName,
		                    [AUFTRAG_GUID] = mapping.Guid,
		                    [SYSMODIFYUSER] = @SYSMODIFYUSER, 
		                    [SYSTIMESTAMP] = @SYSTIMESTAMP
	                    FROM [dbo].[N_AUFTRAG] auftrag
                        INNER JOIN OPENXML (@hdoc, 'ArrayOfOrderXml/OrderXml', 2)
                            WITH 
			                    (YearNumber nvarchar(15), 
			                    StateOfSettlement nvarchar(40),
			                    StateOfOrder nvarchar(40),
			                    CreationDate datetime,
			                    TypeGroup nvarchar(10),
			                    Name nvarchar(80),
			                    ResponsibleEmployee nvarchar(75),
			                    AssessmentYear nvarchar(4),
			                    FiscalYear nvarchar(4),
			                    TypeGroupName nvarchar(30),
			                    Type  nvarchar(10),
			                    TypeName nvarchar(60),
			                    PartnerName nvarchar(65),
			                    PartnerNumber int,
			                    ClientIdentifier nvarchar(10),
			                    ClientNumber nvarchar(10),
			                    BranchIdentifier nvarchar(20),
			                    BranchNumber nvarchar(10),
			                    BranchName nvarchar(60),
			                    SubjectIdentiefer nvarchar(20),
			                    SubjectGroupNumber nvarchar(10),
			                    SubjectGroupName nvarchar(30),
			                    CostCentreIdentifier nvarchar(20),
			                    CostCentreNumber nvarchar(10),
			                    CostCentreName nvarchar(30),
			                    CompanyGuid nvarchar(128),
			                    CompanyIdentifier int,
			                    CompanyNumber nvarchar(10),
			                    CompanyName nvarchar(60),
			                    Guid nvarchar(128)
			                    ) as mapping
                        ON auftrag.AUFTRAG_AJ_NR = mapping.YearNumber;

	                    -- Neue Akten - Prüfung über AUFTRAG_AJ_NR einfügen.
	                    Insert INTO [dbo].[N_AUFTRAG]
	                    ( 
		                    [AUFTRAG_AJ_NR], 
		                    [AUFTRAG_ABRECHNUNG],
		                    [AUFTRAG_ABWICKLUNG],
		                    [AUFTRAG_ANLAGEDATUM],
		                    [AUFTRAG_ARTENGRUPPE],
		                    [AUFTRAG_BEZ],
		                    [AUFTRAG_VERANTW],
		                    [AUFTRAG_VJ],
		                    [AUFTRAG_WJ],
		                    [AUFTRAG_ARTENGR_BEZ],
		                    [AUFTRAG_ART],
		                    [AUFTRAG_ART_BEZ],
		                    [AUFTRAG_PARTNER_NAME],
		                    [AUFTRAG_PARTNER_NR],
		                    [MANDANT_ID],
		                    [MANDANT_NR],
		                    [KZL_NL_ID],
		                    [KZL_NL_NR],
		                    [AUFTRAG_NL],
		                    [KZL_SG_ID],
		                    [KZL_SG_NR],
		                    [AUFTRAG_SACHGEBIET],
		                    [KZL_KST_ID],
		                    [KZL_KST_NR],
		                    [AUFTRAG_KST],
		                    [KZL_UNT_ID],
		                    [KZL_UNT_NR],
		                    [AUFTRAG_UNTERNEHMEN],
		                    [AUFTRAG_GUID],
		                    [SYSMODIFYUSER], 
		                    [SYSTIMESTAMP],
		                    [SYSROWID],
		                    [SYSINDEXSTATE]
	                    )
	                    SELECT			
		                    mapping.YearNumber,
		                    mapping.StateOfSettlement,
		                    mapping.StateOfOrder,
		                    mapping.CreationDate,
		                    mapping.TypeGroup,
		                    mapping.Name,
		                    mapping.ResponsibleEmployee,
		                    mapping.AssessmentYear,
		                    mapping.FiscalYear,
		                    mapping.TypeGroupName,
		                    mapping.Type,
		                    mapping.TypeName,
		                    mapping.PartnerName,
		                    mapping.PartnerNumber,
		                    mapping.ClientIdentifier,
		                    mapping.ClientNumber,
		                    mapping.BranchIdentifier,
		                    mapping.BranchNumber,
		                    mapping.BranchName,
		                    mapping.SubjectIdentiefer,
		                    mapping.SubjectGroupNumber,
		                    mapping.SubjectGroupName,
		                    mapping.CostCentreIdentifier,
		                    mapping.CostCentreNumber,
		                    mapping.CostCentreName,
		                    mapping.CompanyIdentifier,
		                    mapping.CompanyNumber,
		                    mapping.CompanyName,
		                    mapping.Guid,
		                    @SYSMODIFYUSER, 
		                    @SYSTIMESTAMP,
		                    (REPLACE(NEWID() , '-', '') + '000000000000'),
		                    0 
	                    FROM OPENXML (@hdoc, 'ArrayOfOrderXml/OrderXml', 2)
		                    WITH 
			                    (YearNumber nvarchar(15), 
			                    StateOfSettlement nvarchar(40),
			                    StateOfOrder nvarchar(40),
			                    CreationDate datetime,
			                    TypeGroup nvarchar(10),
			                    Name nvarchar(80),
			                    ResponsibleEmployee nvarchar(75),
			                    AssessmentYear nvarchar(4),
			                    FiscalYear nvarchar(4),
			                    TypeGroupName nvarchar(30),
			                    Type  nvarchar(10),
			                    TypeName nvarchar(60),
			                    PartnerName nvarchar(65),
			                    PartnerNumber int,
			                    ClientIdentifier nvarchar(10),
			                    ClientNumber nvarchar(10),
			                    BranchIdentifier nvarchar(20),
			                    BranchNumber nvarchar(10),
			                    BranchName nvarchar(60),
			                    SubjectIdentiefer nvarchar(20),
			                    SubjectGroupNumber nvarchar(10),
			                    SubjectGroupName nvarchar(30),
			                    CostCentreIdentifier nvarchar(20),
			                    CostCentreNumber nvarchar(10),
			                    CostCentreName nvarchar(30),
			                    CompanyIdentifier int,
			                    CompanyNumber nvarchar(10),
			                    CompanyName nvarchar(60),
			                    Guid nvarchar(128)
			                    ) as mapping
			                    LEFT OUTER JOIN N_AUFTRAG as auftrag
				                    ON auftrag.AUFTRAG_AJ_NR = mapping.YearNumber
			                    where auftrag.AUFTRAG_AJ_NR is null

	                    -- Remove the internal representation.
                        EXEC sp_xml_removedocument @hdoc",
                            connectionHandler.SqlConnection,
                            connectionHandler.SqlTransaction))
                        {
                            // A timeout of 0 means ADO.NET waits without limit, since a large list
                            // can take longer than the 600 seconds used elsewhere.
                            sqlCommand.CommandTimeout = 0;
                            // All updated and inserted rows get the same user name and the same
                            // timestamp, so one import can be recognised by this pair.
                            sqlCommand.Parameters.AddWithValue("@SYSMODIFYUSER", sysModifyUserName);
                            sqlCommand.Parameters.AddWithValue("@SYSTIMESTAMP", sysTimeStamp);
                            // The whole XML is sent as a single parameter and parsed on the
                            // server; no XML is read in .NET.
                            sqlCommand.Parameters.AddWithValue("@doc", xml);
                            // The count adds the rows updated to the rows inserted. For example,
                            // 10 entries of which 7 already exist are logged as 17 only if the
                            // update also matched each existing order once; normally it is 7
                            // updated plus 3 inserted, giving 10.
                            count = sqlCommand.ExecuteNonQuery();
                        }

                        // The commit is reached only after the batch has succeeded. If an
                        // exception is thrown, the commit is skipped and control passes straight
                        // to the catch.
                        connectionHandler.CommitTransaction();
                        DmsRecorder.RecordInformation(Reasons.Processing, OrderDataConsistencyManagerModule.SaveOrders,
                            "SaveOrders xml: Count: {0}", count);
                    }
                }
                catch (Exception exception)
                {
                    // The error is recorded and rethrown wrapped; the message does not include the
                    // XML, which may be large.
                    DmsRecorder.RecordError(OrderDataConsistencyManagerModule.SaveOrders, exception);
                    throw new DmsDataAccessException("Error while saving orders with xml.", exception);
                }
            }
        }

        /// <summary>
        /// Gets the assembly path.
        /// </summary>
        /// <returns>The complete path.</returns>
        private string GetAssemblyPath()
        {
            // CodeBase is a file URI, so UriBuilder extracts its path and UnescapeDataString turns
            // escapes such as %20 back into spaces. Path.GetDirectoryName then drops the file name
            // to leave the folder.
            try
            {
                var uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
            catch
            {
                // Any failure yields an empty string instead of an exception, so the UTC flag
                // check in SaveOrders then falls back to the current directory.
                return string.Empty;
            }
        }

        #endregion Public Methods
    }
}
