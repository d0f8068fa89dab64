/*
 * Asks the mail archive database to delete a stored e-mail by running the stored procedure
 * TORDEREL.p_p_dms_DeleteMailsInEMADB on the calling thread's shared connection. The connection
 * manager is taken from the work item's services on first use and then kept. The command joins any
 * transaction already running on the thread, so it commits or rolls back together with that work.
 * Errors are recorded and not passed to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.Shared.Base.Data.PlugIn
{
    /// <summary>
    /// PIL Service to handle Events for Mail data consistency
    /// </summary>
    /// <seealso cref="IMailDataConsistencyManager" />
    [Service(typeof(IMailDataConsistencyManager))]
    public class MailDataConsistencyManager : IMailDataConsistencyManager
    {
        private readonly WorkItem _workItem;
        private IDmsDataModelConnectionManager _dataModelConnectionManager;
        /// <summary>
        /// Looked up lazily, so the service only has to be registered by the time the first request
        /// arrives, not when this object is built.
        /// </summary>
        private IDmsDataModelConnectionManager DataModelConnectionManager
        {
            get
            {
                return this._dataModelConnectionManager =
                       LazyInitializer.EnsureInitialized(ref _dataModelConnectionManager,
                           () => _workItem.Services.Get<IDmsDataModelConnectionManager>());
            }
        }

        public MailDataConsistencyManager([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        #region trigger save mail EMA-DB via stored procedure

        /// <summary>
        /// Calls Stored procedure to trigger the EMA to delete a email.
        /// </summary>
        /// <param name="sysElmId">The system elemten id of the email</param>
        /// <param name="userName">Name of the user</param>
        public void RequestEmaDelete(string sysElmId, string userName)
        {
            try
            {
                // Disposing the handler at the end of the block closes the connection only if this
                // handler opened it, so a connection already in use on the thread stays open.
                using (IConnectionHandler ch = this.DataModelConnectionManager.GetConnectionHandler())
                {
                    // The thread's transaction has to be passed along, because SqlCommand does not
                    // run on a connection with a pending local transaction unless that transaction
                    // is assigned to it; when none is running the value is null.
                    using (System.Data.SqlClient.SqlCommand comm =
                           new System.Data.SqlClient.SqlCommand("TORDEREL.p_p_dms_DeleteMailsInEMADB", ch.SqlConnection,
                               ch.SqlTransaction))
                    {
                        comm.Parameters.AddWithValue("@sysElmId", sysElmId);
                        comm.Parameters.AddWithValue("@userName", userName);
                        // 600 seconds, ten minutes, instead of the default 30 seconds.
                        comm.CommandTimeout = 600;
                        comm.CommandType = CommandType.StoredProcedure;
                        // The scalar returned by the procedure is discarded.
                        comm.ExecuteScalar();
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is swallowed after its message is recorded, so the caller cannot
                // tell whether the deletion was requested.
                DmsRecorder.RecordError(DataModelManagerModule.ExecuteScalar,
                    "Error while calling procedure to inform EMA." + e.Message);
            }
        }

        #endregion
    }
}
