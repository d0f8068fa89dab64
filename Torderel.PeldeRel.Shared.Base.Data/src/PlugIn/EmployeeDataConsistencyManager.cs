/*
 * Rewrites the MANDANT_NR copied onto N_PERSONAL rows from the matching N_MANDANT row, either for
 * all employees or only for those with one MANDANT_ID. Both methods resolve the connection manager
 * lazily through the work item's services and run one UPDATE ... FROM join on the handler's
 * connection and transaction. They record the affected row count and turn any failure into a
 * DmsDataAccessException after recording it. The cached manager is their only shared state, so
 * they can be called in any order.
 */
using System;
using System.Data.SqlClient;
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
    /// Definiert das Plug-In 'DM: Service zur Konsistenzprüfung der Mitarbeiterdaten'.
    /// </summary>
    [Service(typeof(IEmployeeDataConsistencyManager))]
    public class EmployeeDataConsistencyManager : IEmployeeDataConsistencyManager
    {
        private readonly WorkItem _workItem;
        private IDmsDataModelConnectionManager _dataModelConnectionManager;

        /// <summary>
        /// On the first call this fetches the manager from the work item's services inside a
        /// recording scope. EnsureInitialized stores a single instance even if two threads race,
        /// and later calls return the cached field without opening a scope.
        /// </summary>
        private IDmsDataModelConnectionManager DataModelConnectionManager
        {
            get
            {
                if (_dataModelConnectionManager == null)
                {
                    using (DmsRecorder.RecordScope(Reasons.Logging, EmployeeDataConsistencyManagerModule.DataModelConnectionManager))
                    {
                        _dataModelConnectionManager = LazyInitializer.EnsureInitialized(
                            ref _dataModelConnectionManager,
                            () => _workItem.Services.Get<IDmsDataModelConnectionManager>());
                    }
                }
                return _dataModelConnectionManager;
            }
        }

        /// <summary>Erstellt eine neue Instanz der <see cref="EmployeeDataConsistencyManager"/> Klasse mit dem
        /// angegebenen <see cref="WorkItem"/>-Container.</summary>
        /// <param name="workItem">Der <see cref="WorkItem"/>-Container, der das <see cref="EmployeeDataConsistencyManager"/>-Objekt beinhaltet.
        /// </param>
        public EmployeeDataConsistencyManager(
            [ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        public void RefreshRedundantRelationClients()
        {
            using (DmsRecorder.RecordScope(Reasons.Logging, EmployeeDataConsistencyManagerModule.RefreshRedundantRelationClients))
            {
                try
                {
                    using (IConnectionHandler connectionHandler = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // The inner join skips employees whose MANDANT_ID has no N_MANDANT row,
                        // and the IS NULL test is needed because != never matches a null
                        // MANDANT_NR. For example, an employee holding 7 whose client row holds 9
                        // is set to 9, while one already holding 9 is left out.
                        using (SqlCommand command = new SqlCommand(@"
                            -- Alle Mitarbeiter mit abweichender Mandantennummer korrigieren
                            UPDATE [dbo].[N_PERSONAL] 
	                            SET [MANDANT_NR] = mdt.[MANDANT_NR]
	                            FROM [dbo].[N_PERSONAL] per
	                            INNER JOIN [dbo].[N_MANDANT] mdt
	                            ON per.[MANDANT_ID] = mdt.[MANDANT_ID]
                            WHERE (per.[MANDANT_NR] IS NULL OR per.[MANDANT_NR] != mdt.[MANDANT_NR]);
                            ", connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                        {
                            // This gives the unfiltered update over all employee rows up to 600
                            // seconds instead of the SqlCommand default of 30.
                            command.CommandTimeout = 600;
                            // The count covers only rows that differed or had no number, so
                            // repeating the call with nothing changed in between records 0.
                            int count = command.ExecuteNonQuery();
                            DmsRecorder.RecordInformation(Reasons.Debugging, EmployeeDataConsistencyManagerModule.RefreshRedundantRelationClients, "RefreshRedundantRelationClients Count: {0}", count);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The original exception is recorded before wrapping, so the SQL error is
                    // logged and also kept as the inner exception.
                    DmsRecorder.RecordError(EmployeeDataConsistencyManagerModule.RefreshRedundantRelationClients, ex);
                    throw new DmsDataAccessException("Error while refreshing redundant employee data - clients.", ex);
                }
            }
        }

        public void RefreshRedundantRelationClient(string clientId)
        {
            using (DmsRecorder.RecordScope(Reasons.Logging, EmployeeDataConsistencyManagerModule.RefreshRedundantRelationClient))
            {
                try
                {
                    using (IConnectionHandler connectionHandler = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // This is the same update restricted to one MANDANT_ID, so a run for one
                        // client never changes employees of another.
                        using (SqlCommand command = new SqlCommand(@"

                            -- Alle Mitarbeiter mit abweichender Mandantennummer zu einer MandantId korrigieren
                            UPDATE [dbo].[N_PERSONAL] 
	                            SET [MANDANT_NR] = mdt.[MANDANT_NR]
	                            FROM [dbo].[N_PERSONAL] per
	                            INNER JOIN [dbo].[N_MANDANT] mdt
	                            ON per.[MANDANT_ID] = mdt.[MANDANT_ID]
                            WHERE (per.[MANDANT_ID] = @MANDANT_ID) AND (per.[MANDANT_NR] IS NULL OR per.[MANDANT_NR] != mdt.[MANDANT_NR]);
                            ", connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                        {
                            // AddWithValue sends the string as nvarchar. A null clientId leaves
                            // the parameter without a value, so the server rejects the command and
                            // the catch below wraps that error.
                            command.Parameters.AddWithValue("@MANDANT_ID", clientId);
                            command.CommandTimeout = 600;
                            int count = command.ExecuteNonQuery();
                            DmsRecorder.RecordInformation(Reasons.Debugging, EmployeeDataConsistencyManagerModule.RefreshRedundantRelationClient, "RefreshRedundantRelationClient - clientId: {0} Count: {1}", clientId, count);
                        }
                    }
                }
                catch (Exception ex)
                {
                    DmsRecorder.RecordError(EmployeeDataConsistencyManagerModule.RefreshRedundantRelationClient, ex);
                    // The client id is appended so the failing client can be told apart in the
                    // message; a null id leaves nothing after the colon.
                    throw new DmsDataAccessException("Error while refreshing redundant employee data - clientId: " + clientId, ex);
                }
            }
        }
    }
}
