/*
 * Hosts the document-intake options page and coordinates the child work items for setup, excluded
 * clients, subject mappings, assignment mappings, time span and database-version message.
 * OnRunStarted registers the page, checks the database version, then runs each child and shows its
 * view in one shared workspace tab. Each child tracks its own IsDirty flag. SaveSettings writes
 * only the dirty parts through the save manager, clears their flags, merges the returned error
 * flags and then publishes the saved event. OnTerminating disposes every child, which closes the
 * page down.
 */
using System;
using System.ComponentModel;
using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
using PeldeRel.Pea.Client.DmsClassic.Business;
using PeldeRel.Pea.Client.DmsClassic.InternalInterface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.EventModel;
using Torderel.Framework.Hosting.Interface.Services;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.DmsClassic.Workflow
{
    /// <summary>
    /// Registered as a singleton work item, so all callers asking for IPeaSettingsWorkItem share
    /// one instance and its cached services, children and load flags.
    /// </summary>
    [WorkItem(typeof(IPeaSettingsWorkItem), Singleton = true)]
    public class PeaSettingsWorkItem : UIWorkItem, IPeaSettingsWorkItem
    {
        #region InternalInterface.Workflow.IPeaSettingsWorkItem Members

        /// <summary>
        /// Published under a topic, so subscribers elsewhere are told after every SaveSettings
        /// call, whether or not anything was dirty.
        /// </summary>
        [EventPublication("topics://PeldeRel.Pea.Client.Base.Workflow.PeaSettingsSaved")]
        public event EventHandler OnPeaSettingsSaved;

        public void FireOnPeaSettingsSaved()
        {
            // With no subscribers the event is null and nothing is raised.
            if (OnPeaSettingsSaved != null)
            {
                OnPeaSettingsSaved(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Each child work item is fetched once through GetWorkItem on first use and then cached.
        /// Even a call from OnTerminating fetches it if it was never used before.
        /// </summary>
        private IPeaSetupWorkItem PeaSetupWorkItem => peaSetupWorkItem ?? (peaSetupWorkItem = GetWorkItem<IPeaSetupWorkItem>());

        #region PrivateProperties

        private ISmartPartManager SmartPartManager
        {
            get { return smartPartManager ?? (smartPartManager = Services.Get<ISmartPartManager>(true)); }
        }

        private IWorkspaceManager WorkspaceManager
        {
            get { return workspaceManager ?? (workspaceManager = Services.Get<IWorkspaceManager>(true)); }
        }

        private IWorkspace Workspace
        {
            // The workspace is looked up by its fixed name with this work item as owner. All child
            // views are shown into this one workspace.
            get { return workspace ?? (workspace = WorkspaceManager.GetWorkspace("tabWorkspacePeaSettings", this)); }
        }

        private IPeaSaveManager PeaSaveManager
        {
            get { return peaSaveManager ?? (peaSaveManager = Services.Get<IPeaSaveManager>(true)); }
        }

        private ISmartfixManager SmartfixManager
        {
            get { return smartfixManager ?? (smartfixManager = Services.Get<ISmartfixManager>(true)); }
        }

        private IMessageManager MessageManager
        {
            get { return messageManager ?? (messageManager = Services.Get<IMessageManager>(true)); }
        }

        private IWorkItemManager WorkItemManager
        {
            get { return workItemManager ?? (workItemManager = Services.Get<IWorkItemManager>(true)); }
        }

        private IPeaExcludedListWorkItem PeaExcludedListWorkItem => peaExcludedListWorkItem ?? (peaExcludedListWorkItem = GetWorkItem<IPeaExcludedListWorkItem>());

        private IPeaSubjectMappingWorkItem PeaSubjectMappingWorkItem => peaSubjectMappingWorkItem ?? (peaSubjectMappingWorkItem = GetWorkItem<IPeaSubjectMappingWorkItem>());


        private IPeaAssignmentMappingWorkItem PeaAssignmentMappingWorkItem => peaAssignmentMappingWorkItem ?? (peaAssignmentMappingWorkItem = GetWorkItem<IPeaAssignmentMappingWorkItem>());

        private IPeaConfigureWorkItem PeaConfigureWorkItem => peaConfigureWorkItem ?? (peaConfigureWorkItem = GetWorkItem<IPeaConfigureWorkItem>());


        private IPeaMessageWorkItem PeaMessageWorkItem => peaMessageWorkItem ?? (peaMessageWorkItem = GetWorkItem<IPeaMessageWorkItem>());

        /// <summary>
        /// The installed environment is read once and cached. It decides whether the
        /// assignment-mapping view is shown.
        /// </summary>
        private IInstalledEnvironment InstalledEnvironment => installedEnvironment ?? (installedEnvironment = Services.Get<IInstalledEnvironmentManager>(true).GetInstalledEnvironment());

        #endregion

        protected override void OnRunStarted()
        {
            base.OnRunStarted();

            // Any exception in this block is only traced. A failure partway leaves the remaining
            // children not run and their views not shown.
            try
            {
                // Add smart parts to smart part manager
                if (SmartPartManager.GetSmartPart("Options.Pea", this) == null)
                {
                    SmartPartManager.AddNewSmartPart("Options.Pea", "PeldeRel.Pea.Client.Base.Presentation.SettingsPeaView", this);
                }

                // If the database version is not accepted, only the message view is shown and none
                // of the settings children are run.
                if (!IsDbVersionOk())
                {
                    PeaMessageWorkItem.Run();
                    Workspace.Show(PeaMessageWorkItem.SmartPart);
                    return;
                }

                // Every child must run before its SmartPart is read, because each child creates
                // its smart part during its own run.
                PeaExcludedListWorkItem.Run();
                PeaSetupWorkItem.Run();
                PeaSubjectMappingWorkItem.Run();
                PeaAssignmentMappingWorkItem.Run();
                PeaConfigureWorkItem.Run();

                Workspace.Show(PeaSetupWorkItem.SmartPart);
                Workspace.Show(PeaExcludedListWorkItem.SmartPart);
                Workspace.Show(PeaSubjectMappingWorkItem.SmartPart);
                // The assignment-mapping work item has already run above. Only its view depends on
                // the environment, and its dirty state is still saved in SaveSettings.
                if (InstalledEnvironment.IsEOComfort || InstalledEnvironment.IsEOComfortPro)
                    Workspace.Show(PeaAssignmentMappingWorkItem.SmartPart);
                Workspace.Show(PeaConfigureWorkItem.SmartPart);
                // The setup view is shown again after all other parts, so it is the last part
                // handed to the workspace.
                Workspace.Show(PeaSetupWorkItem.SmartPart);
            }
            catch (Exception ex)
            {
                Tracer.Error(Business.Namespace.TraceCategory, ex);
            }
        }

        protected override void OnTerminating(CancelEventArgs args)
        {
            base.OnTerminating(args);

            ((WorkItem)PeaSetupWorkItem).Dispose();
            ((WorkItem)PeaExcludedListWorkItem).Dispose();
            ((WorkItem)PeaSubjectMappingWorkItem).Dispose();
            ((WorkItem)PeaConfigureWorkItem).Dispose();
            ((WorkItem)PeaAssignmentMappingWorkItem).Dispose();
            ((WorkItem)PeaMessageWorkItem).Dispose();
        }

        #region IPeaSettingsWorkItem Members

        public void LoadSubjectMappingView()
        {
            // Mappings are loaded only on the first call. The flag is never reset here, so later
            // calls do nothing for the life of this singleton.
            if (isSubjectMappingViewInitialized == false)
            {
                PeaSubjectMappingWorkItem.LoadMappings();
                isSubjectMappingViewInitialized = true;
            }
        }

        public void LoadAssignmentMappingView()
        {
            if (isAssignmentMappingViewInitialized == false)
            {
                PeaAssignmentMappingWorkItem.LoadMappings();
                isAssignmentMappingViewInitialized = true;
            }
        }

        public SettingsSaveError SaveSettings()
        {
            // The result is the bitwise OR of the flags returned by the individual saves. If only
            // the excluded list is dirty, the result is exactly the flags from
            // SaveExcludedClients. If nothing is dirty, it stays None.
            SettingsSaveError saveResult = SettingsSaveError.None;

            if (PeaSetupWorkItem.IsDirty)
            {
                // The result of the setup save is not merged into saveResult, and the dirty flag
                // is cleared right after the call.
                PeaSaveManager.SaveSettings(PeaSetupWorkItem.SetupSettings);
                PeaSetupWorkItem.IsDirty = false;
            }

            if (PeaConfigureWorkItem.IsDirty)
            {
                // Each dirty flag is cleared after the save call, whatever flags that save
                // returned, so a second SaveSettings does not write the same part again.
                saveResult |= PeaSaveManager.SaveTimeSpan(PeaConfigureWorkItem.TimeSpan);
                PeaConfigureWorkItem.IsDirty = false;

                TraceEvent.Trace(OpCodes.PerfAnalyzerModule.Interaction, "Client.DocTray.Settings.ChangeTimeSpan");
            }

            if (PeaExcludedListWorkItem.IsDirty)
            {
                saveResult |= PeaSaveManager.SaveExcludedClients(PeaExcludedListWorkItem.ExcludedClients, PeaExcludedListWorkItem.ClientsToRemove);
                PeaExcludedListWorkItem.IsDirty = false;

                // A remote failure while reinitialising is traced and reported to the user but
                // does not stop the remaining saves. Other exception types propagate out of
                // SaveSettings.
                try
                {
                    SmartfixManager.ReinitializeSmartfixClient();
                }
                catch (RemoteServiceException remoteException)
                {
                    Tracer.Error(Business.Namespace.TraceCategory, remoteException);
                    MessageManager.Show("PeldeRel.Pea.Client.Base.Messages.PEA00012");
                }
            }

            if (PeaSubjectMappingWorkItem.IsDirty)
            {
                saveResult |= PeaSaveManager.SaveSubjectMappings(PeaSubjectMappingWorkItem.SubjectMappings);
                PeaSubjectMappingWorkItem.IsDirty = false;

                try
                {
                    SmartfixManager.ReinitializeSmartfixDoctype();
                }
                catch (RemoteServiceException remoteException)
                {
                    Tracer.Error(Business.Namespace.TraceCategory, remoteException);
                    MessageManager.Show("PeldeRel.Pea.Client.Base.Messages.PEA00012");
                }
            }

            if (PeaAssignmentMappingWorkItem.IsDirty)
            {
                saveResult |= PeaSaveManager.SaveAssignmentMappings(PeaAssignmentMappingWorkItem.AssignmentMappings);
                PeaAssignmentMappingWorkItem.IsDirty = false;
            }

            // Raised on every call, after all dirty parts have been written.
            FireOnPeaSettingsSaved();
            return saveResult;
        }

        #endregion

        #region PrivateMethods

        private bool IsDbVersionOk()
        {
            // Get IPeaStateManager Service
            IPeaStateManager stateManager = Services.Get<IPeaStateManager>();
            // A missing state-manager service counts as an unaccepted version, so the page falls
            // back to the message view.
            return (stateManager != null && stateManager.IsDbVersionOk());
        }

        private T GetWorkItem<T>() where T : class
        {
            // Children are requested with this work item as parent, which ties them to this
            // settings page.
            return WorkItemManager.GetWorkItem<T>(this);
        }

        #endregion

        #region PrivateFields

        private IPeaSetupWorkItem peaSetupWorkItem;
        private IPeaExcludedListWorkItem peaExcludedListWorkItem;
        private ISmartPartManager smartPartManager;
        private IPeaSubjectMappingWorkItem peaSubjectMappingWorkItem;
        private IPeaAssignmentMappingWorkItem peaAssignmentMappingWorkItem;
        private IPeaConfigureWorkItem peaConfigureWorkItem;
        private IWorkspace workspace;

        private bool isSubjectMappingViewInitialized;
        private bool isAssignmentMappingViewInitialized;

        private IPeaSaveManager peaSaveManager;
        private ISmartfixManager smartfixManager;
        private IMessageManager messageManager;
        private IPeaMessageWorkItem peaMessageWorkItem;
        private IInstalledEnvironment installedEnvironment;
        private IWorkspaceManager workspaceManager;
        private IWorkItemManager workItemManager;

        #endregion
    }
}
