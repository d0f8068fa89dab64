/*
 * Serves as the base for the DMS work items. When a run starts, it loads the document management
 * plug-in and merges the plug-in resources into the presentations. It then fetches the
 * IDibuDocumentManagement work item, registers it as a dependency in Items and runs it, and
 * termination removes that registration again. Derived items use DocumentManagement, which stays
 * null until OnRunStarted has completed. The message service and index data converter are resolved
 * lazily on first access through ServicesOrFail.
 */
using System;
using System.ComponentModel;
using PeldeRel.HelperLibrary.Interface.Recorder;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.PlugIn.Dibu.Workflow.OpCodes;
using Torderel.Framework.Collections;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PublicationModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.PlugIn.Dibu.Workflow
{
    public class DibuWorkItem : UIWorkItem
    {
        private readonly Lazy<IDibuMessageService> messageService;
        private readonly Lazy<IDibuIndexDataConverter> indexDataConverter;
        /// <summary>
        /// Key returned by RegisterDependency; it stays null if the run never reached registration,
        /// which OnTerminating checks before unregistering.
        /// </summary>
        private DependencyResolutionLocatorKey dependencyDocumentManagement;

        protected DibuWorkItem()
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Trace, DibuWorkItemOpCodes.Constructor, GetType().Name);
            messageService = new Lazy<IDibuMessageService>(() => ServicesOrFail.Get<IDibuMessageService>(true));
            indexDataConverter =
                new Lazy<IDibuIndexDataConverter>(() => ServicesOrFail.Get<IDibuIndexDataConverter>(true));
        }

        protected bool InitFailed { get; set; }

        protected IDibuIndexDataConverter IndexDataConverter => indexDataConverter.Value;

        protected IDibuDocumentManagement DocumentManagement { get; private set; }

        protected IDibuMessageService MessageService => messageService.Value;

        #region overridden methods from UIWorkItem

        protected override void OnRunStarted()
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Trace, DibuWorkItemOpCodes.OnRunStarted, GetType().Name);
            // The steps run in a fixed order: the loader call happens before the work item lookup
            // in InitializeDocumentManagement, and the resources are updated before the document
            // management runs.
            base.OnRunStarted();

            // load document management
            ServicesOrFail.Get<IDibuPlugInLoader>(true).LoadDocumentManagement();
            // add resources to ui
            ServicesOrFail.Get<IPresentationManager>(true).UpdatePresentations("PeldeRel.PlugIn.Dibu.Resources", false);
            // get and init DocumentManagement
            InitializeDocumentManagement();
        }

        private void InitializeDocumentManagement()
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Trace, DibuWorkItemOpCodes.InitializeDocumentManagement, GetType().Name);

            DocumentManagement = ServicesOrFail.Get<IWorkItemManager>(true).GetWorkItem<IDibuDocumentManagement>(this);
            // A missing work item stops the run with a PlugInException instead of leaving
            // DocumentManagement null for derived items.
            if (DocumentManagement is null)
            {
                throw new PlugInException("Dokumentenmanagement ist nicht verfügbar. Möglicherweise ist die Anwendung nicht korrekt installiert.");
            }

            // register dokument management in WorkItem
            dependencyDocumentManagement = Items.RegisterDependency(typeof(IDibuDocumentManagement), null, DocumentManagement);

            // Run is called only after registration, so the dependency is already present in Items
            // while the document management runs.
            DocumentManagement.Run();
        }
              
        protected override void OnTerminating(CancelEventArgs args)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Trace, DibuWorkItemOpCodes.OnTerminating, GetType().Name);
            // Base termination runs first; the unregister step then happens only when
            // InitializeDocumentManagement got past registration.
            base.OnTerminating(args);

            // unregister dokument management in WorkItem
            if (!args.Cancel && dependencyDocumentManagement != null)
            {
                Items.UnregisterDependency(dependencyDocumentManagement);
                dependencyDocumentManagement = null;
            }
        }

        #endregion
    }
}
