/*
 * Runs the check against the archive table and keeps the single status object the host reads.
 * Initialize records an archive setup for each known table that exists. Execute reads the flagged
 * documents, builds their index configuration, turns them into issues and then groups them;
 * GetStatus only hands back the status. All three share the lazily created PlugInStatus,
 * DataAccess and IssueHandler, each built from the work item given to the constructor. Every step
 * runs inside a recorder scope named by the matching opcode.
 */
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.Business;
using Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.Data;
using Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.Properties;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;

namespace Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr
{
    public class ValidationStrategy
    {
        #region Private Properties

        /// <summary>
        /// Gets the work item.
        /// </summary>
        /// <value>The work item.</value>
        private WorkItem WorkItem { get; }

        /// <summary>
        /// Shared by Initialize, Execute and GetStatus. It is created on first use and never
        /// replaced, so setups and exceptions pile up across calls.
        /// </summary>
        private DQToolPlugInStatus _plugInStatus;

        /// <summary>
        /// Gets the plug in status.
        /// </summary>
        /// <value>The plug in status.</value>
        private DQToolPlugInStatus PlugInStatus => _plugInStatus ?? (_plugInStatus = new DQToolPlugInStatus(Resources.PlugInId));

        private DataAccess _dataAccess;

        private DataAccess DataAccess => _dataAccess ?? (_dataAccess = new DataAccess(WorkItem));

        private IssueHandler _issueHandler;

        private IssueHandler IssueHandler => _issueHandler ?? (_issueHandler = new IssueHandler(WorkItem));

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationStrategy"/> class.
        /// </summary>
        /// <param name="workItem">The work item.</param>
        public ValidationStrategy(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        /// <summary>
        /// Adds an archive setup for each existing table.
        /// </summary>
        internal void Initialize()
        {
            using (DmsRecorder.RecordScope(OpCodes.ValidationStrategyModule.Initialize))
            {
                foreach (var existingTable in GetExistingTables())
                {
                    PlugInStatus.ArchiveSetup.Add(new DQToolArchivSetup(existingTable));
                }
            }
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        /// <returns>The plugin status.</returns>
        internal DQToolPlugInStatus Execute()
        {
            using (var playInStatusScope = DmsRecorder.RecordScope(OpCodes.ValidationStrategyModule.Execute))
            {
                try
                {
                    // Reading documents and creating issues both need I_ARCHIV, the table Document
                    // maps to. If only I_KAMMER exists, this block is skipped and only
                    // HandleGroups runs.
                    if (GetExistingTables().Contains("I_ARCHIV"))
                    {
                        var documents = DataAccess.ReadDocumentIssues();
                        DataAccess.ReadMetaType(typeof(DataModel.Document));
                        var type = typeof(DataModel.Document);
                        var docConfig = new DataModel.DocumentConfig(DataAccess.ReadMetaType(type), type);
                        // The meta type and the type both come from the Document class, so the
                        // config matches the rows being reported.
                        IssueHandler.HandleDocuments(documents, docConfig);

                    }
                    // Grouping runs after all documents have been added, even when the archive
                    // table is missing.
                    IssueHandler.HandleGroups();
                }
                catch (DQPlugInException exception)
                {
                    // DataAccess already wraps query failures in DQPlugInException, so those
                    // failures land here. They are recorded in the status and rethrown unchanged.
                    PlugInStatus.PlugInExceptions.Add(exception);
                    PlugInStatus.HasErrors = true;

                    throw;
                }
                catch (Exception exception)
                {
                    PlugInStatus.PlugInExceptions.Add(exception);
                    PlugInStatus.HasErrors = true;
                    DmsRecorder.RecordError(OpCodes.ValidationStrategyModule.Execute, exception);
                    // Any other failure is logged, marked on the status and rethrown wrapped, so
                    // the caller only ever sees DQPlugInException.
                    throw new DQPlugInException(Resources.EXC00001, exception);
                }
                
                playInStatusScope.SetScopeReturnValue(PlugInStatus);
                return PlugInStatus;
            }
        }

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <returns>The current execution status of the plugin.</returns>
        public DQToolPlugInStatus GetStatus()
        {
            using (var playInStatusScope = DmsRecorder.RecordScope(OpCodes.ValidationStrategyModule.GetStatus))
            {
                playInStatusScope.SetScopeReturnValue(PlugInStatus);
                return PlugInStatus;
            }
        }

        #region Private Helper

        private IList<string> GetExistingTables()
        {
            using (var _ = DmsRecorder.RecordScope(OpCodes.ValidationStrategyModule.GetExistingTables))
            {
                // The system manager is fetched from the work item on every call. Because this
                // runs both in Initialize and in Execute, the table check reflects the database at
                // execution time.
                var dbManager = WorkItem.Services.Get<IDQToolSystemManager>();
                IList<string> result = new List<string>();
                // Only these two names are checked, in this order. With both tables present the
                // list is I_ARCHIV then I_KAMMER; with neither it is empty, and Initialize adds no
                // setup.
                if (dbManager.ExistsTable("I_ARCHIV"))
                {
                    result.Add("I_ARCHIV");
                }

                if (dbManager.ExistsTable("I_KAMMER"))
                {
                    result.Add("I_KAMMER");
                }
                _.SetScopeReturnValue(result);
                return result;
            }
        }
        
		#endregion
	}

}
