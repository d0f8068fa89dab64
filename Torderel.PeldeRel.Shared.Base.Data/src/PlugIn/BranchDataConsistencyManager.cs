/*
 * Clears KZL_NL_GUID on every N_KZL_NL row whose KZL_UNT_LINK is null, using one UPDATE run
 * through a connection handler from a lazily resolved connection manager. The work item given to
 * the constructor is used only for that lookup. Every failure inside the operation is recorded and
 * rethrown as DmsDataAccessException, with the original kept as the inner exception.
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
    /// Definiert das Plug-In 'DM: Service zur Konsistenzprüfung der Betriebsdaten'.
    /// </summary>
    [Service(typeof(IBranchDataConsistencyManager))]
    public class BranchDataConsistencyManager : IBranchDataConsistencyManager
    {
        private readonly WorkItem _workItem;
        private IDmsDataModelConnectionManager _dataModelConnectionManager;

        /// <summary>
        /// The recording scope opens only while the field is still null. EnsureInitialized keeps
        /// one stored instance if two threads race past that check, though both may run the lookup.
        /// </summary>
        private IDmsDataModelConnectionManager DataModelConnectionManager
        {
            get
            {
                if (_dataModelConnectionManager == null)
                {
                    using (DmsRecorder.RecordScope(Reasons.Logging, BranchDataConsistencyManagerModule.DataModelConnectionManager))
                    {
                        _dataModelConnectionManager = LazyInitializer.EnsureInitialized(
                            ref _dataModelConnectionManager,
                            () => _workItem.Services.Get<IDmsDataModelConnectionManager>());
                    }
                }
                return _dataModelConnectionManager;
            }
        }

        /// <summary>Erstellt eine neue Instanz der <see cref="BranchDataConsistencyManager"/> Klasse mit dem
        /// angegebenen <see cref="WorkItem"/>-Container.</summary>
        /// <param name="workItem">Der <see cref="WorkItem"/>-Container, der das <see cref="BranchDataConsistencyManager"/>-Objekt beinhaltet.
        /// </param>
        public BranchDataConsistencyManager(
            [ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        public void DeleteGuidForBranchMissingCompany()
        {
            using (DmsRecorder.RecordScope(Reasons.Logging, BranchDataConsistencyManagerModule.DeleteGuidForBranchMissingCompany))
            {
                try
                {
                    using (IConnectionHandler connectionHandler = DataModelConnectionManager.GetConnectionHandler())
                    {
                        // The command joins the handler's transaction because ADO.NET will not
                        // execute a command on a connection that has a pending local transaction
                        // unless the command is enlisted in it.
                        using (SqlCommand command = new SqlCommand(@"
                            Update [dbo].[N_KZL_NL] SET [KZL_NL_GUID] = null WHERE [KZL_UNT_LINK] IS NULL AND KZL_NL_GUID IS NOT NULL;
                            ", connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                        {
                            // Rows whose identifier is already null are filtered out, so three
                            // orphaned rows give a count of 3 and an immediate rerun gives 0.
                            int count = command.ExecuteNonQuery();
                            DmsRecorder.RecordInformation(Reasons.Debugging, BranchDataConsistencyManagerModule.DeleteGuidForBranchMissingCompany, "DeleteGuidForBranchMissingCompany Count: {0}", count);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This also catches failures from resolving the manager or opening the
                    // handler, so those reach callers only as DmsDataAccessException.
                    DmsRecorder.RecordError(BranchDataConsistencyManagerModule.DeleteGuidForBranchMissingCompany, ex);
                    throw new DmsDataAccessException("Error while deleting the guids for branches with missing company.", ex);
                }
            }
        }
    }
}
