/*
 * Backs the client-mapping settings page by keeping document type groups, subject mappings and
 * subject entries in the shared State bag, next to the view that is added on run start and given
 * this work item. LoadMappings fills those slots; until it runs they are null, so ResetMappings
 * and TryAutoMapping would hand null to the manager. Every change goes through the injected
 * subject mapping manager and sets IsDirty. The other services are fetched from Services on first
 * use and then cached in their fields.
 */
namespace PeldeRel.Pea.Client.Base.Workflow
{
    using PeldeRel.Pea.Client.Base.InternalInterface.Business;
    using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
    using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.Help;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    [WorkItem(typeof(IPeaSubjectMappingWorkItem), Singleton = true)]
    public sealed class PeaSubjectMappingWorkItem : UIWorkItem, IPeaSubjectMappingWorkItem, ISettingsWorkItemBase
    {
        private readonly IPeaSubjectMappingManager subjectMappingManager;
        private Torderel.Framework.Messages.IMessageManager messageManager;
        private IHelpManager helpManager;
        private IDocTypeGroupManager docTypeGroupManager;
        private ISmartPartManager smartPartManager;

        private IDocTypeGroupManager DocTypeGroupManager => this.docTypeGroupManager ?? (this.docTypeGroupManager = Services.Get<IDocTypeGroupManager>());

        internal Torderel.Framework.Messages.IMessageManager MessageManager => this.messageManager ?? (this.messageManager = Services.Get<Torderel.Framework.Messages.IMessageManager>());

        private IHelpManager HelpManager => this.helpManager ?? (this.helpManager = Services.Get<IHelpManager>());

        private ISmartPartManager SmartPartManager => this.smartPartManager ?? (this.smartPartManager = Services.Get<ISmartPartManager>());

        /// <summary>
        /// Unlike the other service properties this one is not cached, so every read asks Services
        /// again.
        /// </summary>
        private IPeaAuthorizationService PeaAuthorizationService => Services.Get<IPeaAuthorizationService>(true);

        /// <summary>
        /// Initializes a new instance of the <see cref="PeaSubjectMappingWorkItem"/> class.
        /// </summary>
        /// <param name="subjectMappingManager">The subject mapping manager.</param>
        [InjectionConstructor]
        public PeaSubjectMappingWorkItem([ServiceDependency] IPeaSubjectMappingManager subjectMappingManager)
        {
            this.subjectMappingManager = subjectMappingManager;
        }

        /// <inheritdoc/>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Registers this instance so that a lookup for IPeaSubjectMappingWorkItem resolves to
            // it; OnTerminated removes the same key before base termination runs.
            this.Services.RegisterDependency(typeof(IPeaSubjectMappingWorkItem), this);
        }

        /// <inheritdoc/>
        protected override void OnTerminated()
        {
            this.Services.UnregisterDependency(new DependencyResolutionLocatorKey(typeof(IPeaSubjectMappingWorkItem), null));
            base.OnTerminated();
        }

        /// <inheritdoc/>
        protected override void OnRunStarted()
        {
            base.OnRunStarted();

            this.SmartPart = this.SmartPartManager.AddNewSmartPart("SettingsPeaSubjectMappingView", "PeldeRel.Pea.Client.Base.Presentation.SettingsPeaSubjectMappingView", this);

            // Clearing the slots makes each run load fresh data; SubjectEntries in particular is
            // fetched only while its slot is null, so without this reset a new run would keep the
            // previous entries.
            this.State[@"SubjectEntries"] = null;
            this.State[@"SubjectMappings"] = null;
            this.State[@"DocumentTypeGroups"] = null;
        }

        /// <inheritdoc/>
        protected override void OnActivated()
        {
            base.OnActivated();

            // Checked on every activation, so a change in permission takes effect the next time
            // the page is shown.
            this.State[@"AreSubjectsEditable"] = this.PeaAuthorizationService.IsUserAllowedToChangeSettings();

            var helpState = this.HelpManager.GetHelpState("SettingsFormState");
            // The help state can be absent; the help topic is then simply not set.
            if (helpState != null)
            {
                helpState.State[@"PeaHelpState"] = "PeaSubjectMapping";
            }
        }

        /// <inheritdoc/>
        public bool IsDirty { get; set; }

        /// <inheritdoc/>
        public ISmartPart SmartPart { get; private set; }

        /// <inheritdoc/>
        public SubjectMappingDictionary SubjectMappings => State[@"SubjectMappings"] as SubjectMappingDictionary;

        /// <inheritdoc/>
        public void ResetMappings()
        {
            // The manager returns the dictionary that replaces the stored one, and the settings
            // are marked changed whatever the result.
            var result = this.subjectMappingManager.ResetMappings(this.State[@"SubjectMappings"] as SubjectMappingDictionary);
            this.State[@"SubjectMappings"] = result;

            this.IsDirty = true;
        }

        /// <inheritdoc/>
        public void TryAutoMapping()
        {
            var mappingStore = this.State[@"SubjectMappings"] as SubjectMappingDictionary;

            // Runs before auto mapping so that every entry without a Guid goes in with
            // MappingType.None.
            EnsureMappingForEmptyValues(mappingStore);

            // The flag stays true only while the manager call runs and is cleared after the
            // dictionary is written back.
            this.State[@"SuppressSubjectEntryChanges"] = true;
            try
            {
                this.subjectMappingManager.TryAutoMapping(mappingStore, this.State[@"SubjectEntries"] as System.Collections.Generic.IDictionary<string, string>);
                // Writes the same dictionary instance back into its slot after the manager call.
                this.State[@"SubjectMappings"] = mappingStore;
            }
            finally
            {
                this.State[@"SuppressSubjectEntryChanges"] = false;
            }

            this.IsDirty = true;
        }

        /// <inheritdoc/>
        public void LoadMappings()
        {
            try
            {
                this.State[@"DocumentTypeGroups"] = this.DocTypeGroupManager.GetDocumentTypeGroups();
                this.State[@"SubjectMappings"] = this.subjectMappingManager.GetSubjectMappings();

                // Entries are fetched once per run and kept, while groups and mappings are fetched
                // again on every call.
                if (this.State[@"SubjectEntries"] == null)
                {
                    this.State[@"SubjectEntries"] = this.subjectMappingManager.GetSubjectEntries();
                }
            }
            catch (PeldeRel.Pea.Client.Base.InternalInterface.ExceptionHandling.PeaException ex)
            {
                // Only slots that are still null get empty defaults, so values already loaded are
                // kept; if groups load and mappings throw, the groups stay, mappings becomes an
                // empty dictionary, and entries stays as it was or becomes empty.
                if (this.State[@"DocumentTypeGroups"] == null)
                {
                    this.State[@"DocumentTypeGroups"] = new System.Collections.Generic.List<DocumentTypeGroup>();
                }

                if (this.State[@"SubjectMappings"] == null)
                {
                    this.State[@"SubjectMappings"] = new SubjectMappingDictionary();
                }

                if (this.State[@"SubjectEntries"] == null)
                {
                    this.State[@"SubjectEntries"] = new System.Collections.Generic.Dictionary<string, string>();
                }

                // The message is shown only after every slot holds a value.
                ex.ShowMessage(this);
            }
        }

        /// <summary>
        /// Changes the dictionary's SubjectMapping objects in place; a null dictionary is ignored.
        /// </summary>
        private void EnsureMappingForEmptyValues(SubjectMappingDictionary dictionary)
        {
            if (dictionary != null)
            {
                foreach (SubjectMapping guidEntry in dictionary.Values)
                {
                    if (string.IsNullOrWhiteSpace(guidEntry.Guid))
                    {
                        guidEntry.Type = MappingType.None;
                    }
                }
            }
        }

        /// <inheritdoc/>
        void ISettingsWorkItemBase.Run()
        {
            // The explicit interface member forwards to the work item's own Run.
            this.Run();
        }
    }
}
