/*
 * Builds and drives a tabbed settings page made of child work items, and saves their changes. On
 * run it registers the settings view once and checks the database version through the state
 * manager. If the check passes, it runs the excluded-list, subject-mapping, assignment-mapping and
 * time-span children and shows their views in the settings workspace. If it fails, only a message
 * work item is shown. Dependencies resolve lazily through caching properties, and the mapping tabs
 * load their data on first request. SaveSettings writes only the dirty sections, combines their
 * error flags, reinitializes recognition after client or subject changes, and publishes a saved
 * event.
 */
using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services;
using PeldeRel.Pea.Client.Base.InternalInterface;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Pea.OpCodes;
using PeaOpCodes = PeldeRel.Pea.OpCodes;
using System;
using System.ComponentModel;

namespace PeldeRel.Pea.Client.Dms.Workflow
{
    [WorkItem(typeof(IPeaSettingsWorkItem), Singleton = true)]
    public class DmsPeaSettingsWorkItem : UIWorkItem, IPeaSettingsWorkItem
    {
        #region Felder
        private ISmartPartManager smartPartManager;
        private IWorkspace workspace;
        private IPeaMessageWorkItem peaMessageWorkItem;
        private IPeaSaveManager peaSaveManager;
        private ISmartfixManager smartfixManager;
        private IWorkspaceManager workspaceManager;
        private IWorkItemManager workItemManager;
        private IMessageManager messageManager;
        private IPeaExcludedListWorkItem peaExcludedListWorkItem;
        private IPeaConfigureWorkItem peaConfigureWorkItem;
        private IPeaSubjectMappingWorkItem peaSubjectMappingWorkItem;
        private IPeaAssignmentMappingWorkItem peaAssignmentMappingWorkItem;
        /// <summary>
        /// Set after the first LoadMappings call so revisiting the tab does not reload. The shown
        /// code never resets it, so a mapping view loads at most once per instance.
        /// </summary>
        private bool isSubjectMappingViewInitialized;
        private bool isAssignmentMappingViewInitialized;
        private IInstalledEnvironment installedEnvironment;
        #endregion Felder


        #region Properties
        /// <summary>
        /// Each property resolves its dependency on first access and keeps it in the backing field.
        /// Child work items come from WorkItemManager with this work item as parent, services from
        /// Services.Get. A null result is not stored, so the lookup repeats on the next access.
        /// </summary>
        private IPeaMessageWorkItem PeaMessageWorkItem => peaMessageWorkItem ?? (peaMessageWorkItem = GetWorkItem<IPeaMessageWorkItem>());

        private IPeaSaveManager PeaSaveManager => peaSaveManager ?? (peaSaveManager = Services.Get<IPeaSaveManager>(true));

        private ISmartfixManager SmartfixManager => smartfixManager ?? (smartfixManager = Services.Get<ISmartfixManager>(true));

        private ISmartPartManager SmartPartManager => smartPartManager ?? (smartPartManager = Services.Get<ISmartPartManager>(true));

        private IWorkspaceManager WorkspaceManager => workspaceManager ?? (workspaceManager = Services.Get<IWorkspaceManager>(true));

        /// <summary>
        /// The workspace is looked up by name, scoped to this work item; all tab views are shown
        /// into it.
        /// </summary>
        private IWorkspace Workspace => workspace ?? (workspace = WorkspaceManager.GetWorkspace("tabWorkspacePeaSettings", this));

        private IWorkItemManager WorkItemManager => workItemManager ?? (workItemManager = Services.Get<IWorkItemManager>(true));

        private IMessageManager MessageManager => messageManager ?? (messageManager = Services.Get<IMessageManager>(true));

        private IPeaExcludedListWorkItem PeaExcludedListWorkItem => peaExcludedListWorkItem ?? (peaExcludedListWorkItem = GetWorkItem<IPeaExcludedListWorkItem>());

        private IPeaConfigureWorkItem PeaConfigureWorkItem => peaConfigureWorkItem ?? (peaConfigureWorkItem = GetWorkItem<IPeaConfigureWorkItem>());

        private IPeaSubjectMappingWorkItem PeaSubjectMappingWorkItem => peaSubjectMappingWorkItem ?? (peaSubjectMappingWorkItem = GetWorkItem<IPeaSubjectMappingWorkItem>());

        private IPeaAssignmentMappingWorkItem PeaAssignmentMappingWorkItem => peaAssignmentMappingWorkItem ?? (peaAssignmentMappingWorkItem = GetWorkItem<IPeaAssignmentMappingWorkItem>());

        /// <summary>
        /// Used only for the edition check that decides whether the assignment-mapping tab is
        /// shown.
        /// </summary>
        private IInstalledEnvironment InstalledEnvironment => installedEnvironment ?? (installedEnvironment = Services.Get<IInstalledEnvironmentManager>(true).GetInstalledEnvironment());
        #endregion Properties


        #region Ereignisse

        /// <summary>
        /// Subscribers to this topic are notified at the end of every SaveSettings call.
        /// </summary>
        [EventPublication("topics://PeldeRel.Pea.Client.Base.Workflow.PeaSettingsSaved")] 
        public event EventHandler OnPeaSettingsSaved;

        public void FireOnPeaSettingsSaved()
        {
            OnPeaSettingsSaved?.Invoke(this, EventArgs.Empty);
        }
        #endregion Ereignisse


        #region Methoden

        protected override void OnRunStarted()
        {
            base.OnRunStarted();

            try
            {
                // The settings view is added only when this work item has none yet, so a second
                // run does not register it again.
                if (SmartPartManager.GetSmartPart("Options.Pea", this) == null)
                {
                    SmartPartManager.AddNewSmartPart("Options.Pea", "PeldeRel.Pea.Client.Base.Presentation.SettingsPeaView", this);
                }

                // A missing state manager counts as a wrong version, so the page then shows only
                // the message view.
                if (IsDbVersionOk())
                {
                    // Each child is run before its SmartPart is read and shown below.
                    PeaExcludedListWorkItem.Run();
                    PeaSubjectMappingWorkItem.Run();
                    PeaAssignmentMappingWorkItem.Run();
                    PeaConfigureWorkItem.Run();

                    Workspace.Show(PeaExcludedListWorkItem.SmartPart);
                    Workspace.Show(PeaSubjectMappingWorkItem.SmartPart);
                    // The assignment-mapping work item is always run, but its tab is shown only in
                    // these two environments.
                    if (InstalledEnvironment.IsEOComfort || InstalledEnvironment.IsEOComfortPro)
                    {
                        Workspace.Show(PeaAssignmentMappingWorkItem.SmartPart);
                    }

                    Workspace.Show(PeaConfigureWorkItem.SmartPart);

                    // The excluded list is shown a second time after all the others, so it is the
                    // last view shown.
                    Workspace.Show(PeaExcludedListWorkItem.SmartPart);
                }
                else
                {
                    PeaMessageWorkItem.Run();
                    Workspace.Show(PeaMessageWorkItem.SmartPart);
                }
            }
            catch (Exception e)
            {
                // Any failure is only traced and not rethrown, so the page may stay partly built.
                Tracer.Error(Namespace.TraceCategory, e);
            }
        }

        protected override void OnTerminating(CancelEventArgs args)
        {
            // Base termination runs first. The casts skip any child that does not derive from
            // WorkItem, and the properties resolve children that were not yet fetched.
            base.OnTerminating(args);

            (PeaMessageWorkItem as WorkItem)?.Dispose();
            (PeaExcludedListWorkItem as WorkItem)?.Dispose();
            (PeaConfigureWorkItem as WorkItem)?.Dispose();
            (PeaAssignmentMappingWorkItem as WorkItem)?.Dispose();
            (PeaSubjectMappingWorkItem as WorkItem)?.Dispose();
        }

        /// <summary>
        /// Load the items for the subject mapping view as late as possible (in this case when the tab is showed).
        /// </summary>
        public void LoadSubjectMappingView()
        {
            if (!isSubjectMappingViewInitialized)
            {
                PeaSubjectMappingWorkItem.LoadMappings();
                isSubjectMappingViewInitialized = true;
            }
        }

        /// <summary>
        /// Load the items for the assignment mapping view as late as possible (in this case when the tab is showed).
        /// </summary>
        public void LoadAssignmentMappingView()
        {
            if (!isAssignmentMappingViewInitialized)
            {
                PeaAssignmentMappingWorkItem.LoadMappings();
                isAssignmentMappingViewInitialized = true;
            }
        }

        public SettingsSaveError SaveSettings()
        {
            // Starts with no error flags set. Each dirty section ORs its result in, so failures
            // from several sections combine in one return value.
            var saveError = default(SettingsSaveError);

            // A section is saved only when dirty. Its dirty flag is cleared right after the save
            // call, whatever error that call returned.
            if (PeaExcludedListWorkItem.IsDirty)
            {
                saveError |= PeaSaveManager.SaveExcludedClients(PeaExcludedListWorkItem.ExcludedClients,
                    PeaExcludedListWorkItem.ClientsToRemove);
                PeaExcludedListWorkItem.IsDirty = false;

                // A failed reinitialization is traced and reported with message PEA00012, but it
                // does not change saveError because the save already went through.
                try
                {
                    SmartfixManager.ReinitializeSmartfixClient();
                }
                catch (RemoteServiceException e)
                {
                    Tracer.Error(Namespace.TraceCategory, e);
                    MessageManager.Show("PeldeRel.Pea.Client.Base.Messages.PEA00012");
                }
            }

            // A time-span change triggers no reinitialization, only an interaction trace event.
            if (PeaConfigureWorkItem.IsDirty)
            {
                saveError |= PeaSaveManager.SaveTimeSpan(PeaConfigureWorkItem.TimeSpan);
                PeaConfigureWorkItem.IsDirty = false;
                TraceEvent.Trace(PeaOpCodes.PerfAnalyzerModule.Interaction, "Client.DocTray.Settings.ChangeTimeSpan");
            }

            if (PeaSubjectMappingWorkItem.IsDirty)
            {
                saveError |= PeaSaveManager.SaveSubjectMappings(PeaSubjectMappingWorkItem.SubjectMappings);
                PeaSubjectMappingWorkItem.IsDirty = false;

                // Changed subject mappings need the document-type recognition reinitialized, just
                // as changed excluded clients need the client recognition reinitialized above.
                try
                {
                    SmartfixManager.ReinitializeSmartfixDoctype();
                }
                catch (RemoteServiceException e)
                {
                    Tracer.Error(Namespace.TraceCategory, e);
                    MessageManager.Show("PeldeRel.Pea.Client.Base.Messages.PEA00012");
                }
            }

            // Assignment mappings are saved without any reinitialization afterwards.
            if (PeaAssignmentMappingWorkItem.IsDirty)
            {
                saveError |= PeaSaveManager.SaveAssignmentMappings(PeaAssignmentMappingWorkItem.AssignmentMappings);
                PeaAssignmentMappingWorkItem.IsDirty = false;
            }

            // Fired even when no section was dirty or a save reported errors.
            FireOnPeaSettingsSaved();

            return saveError;
        }

        private bool IsDbVersionOk()
        {
            // Services.Get is called here without the true argument, and the result may be null,
            // so the null check guards the version call.
            var peaStateManager = Services.Get<IPeaStateManager>(); 
            return (peaStateManager != null && peaStateManager.IsDbVersionOk()); 
        }

        private T GetWorkItem<T>() where T : class
        {
            // Passing this scopes the child lookup to this work item.
            return WorkItemManager.GetWorkItem<T>(this);
        }
        #endregion Methoden
    }
}
