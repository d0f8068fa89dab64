/*
 * Runs the two reset steps for a failed move, the file-system reset and the database reset, by
 * handing each to a reset manager. Each call runs inside its own recorder scope marked as a UI
 * command, so the two resets are logged as separate operations. Nothing in this class makes one
 * call depend on the other.
 */
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Service.Interface;
using PeldeRel.Migration.Service.Interface.Business;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Workflow
{
    [Service(typeof(IResetMigrationWorkItem))]
    public class ResetMigrationWorkItem : WorkItemBase, IResetMigrationWorkItem
    {
        #region Properties

        /// <summary>
        /// Resolved from Services the first time it is used and kept in this field, so later calls
        /// reuse the same manager.
        /// </summary>
        private IResetMigrationManager _resetMigrationManager;
        private IResetMigrationManager ResetMigrationManager { get { return _resetMigrationManager ?? (_resetMigrationManager = Services.Get<IResetMigrationManager>(true)); } }

        #endregion

        #region Functions

        public void ResetFileSystem()
        {
            // The using block disposes the scope even if the manager throws, so the recorded
            // operation is always closed, while the exception still reaches the caller.
            using (DmsRecorder.RecordScope(Reasons.UICommand, OpCodes.ResetMigrationWorkItemModule.ResetFileSystem)) 
            {
                this.ResetMigrationManager.ResetFileSystem();
            }                
        }

        public void ResetDatabase()
        {
            using (DmsRecorder.RecordScope(Reasons.UICommand, OpCodes.ResetMigrationWorkItemModule.ResetDatabase)) 
            { 
                this.ResetMigrationManager.ResetDatabase();
            }
        }
        #endregion
    }
}
