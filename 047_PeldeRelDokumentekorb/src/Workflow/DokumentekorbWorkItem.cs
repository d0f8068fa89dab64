/*
 * The document tray's main work item, which 047's shell work item resolves by the name
 * "PeldeRel.Dokumentekorb.Workflow.DokumentekorbWorkItem" and runs inside the shell (written for the tray; the repo
 * has only its start-up shell). It sets going the tray's parts that are built so far:
 * - the automation (PEA or Fred client): the IAutomationExtender whose type-catalog name the root state
 *   "PeldeRel.Dokumentekorb.State.DocTrayGlobals.PeaAutomationExtenderEntryPoint" holds (taken from the program's
 *   setting of that name where the state has none) is created among this work item's items and run; 133's PEA manager
 *   finds it there;
 * - each tray data provider found in the services (the Diva2 mailbox, 013) is activated and asked for its documents,
 *   which it puts into the tray's import folder; what each brought in is traced;
 * - the tray's documents: one per file of its import folders;
 * - where there are documents, the plug-in's tax-office filing mask (002's IndexMaskPresentation), created among this
 *   work item's items and given the first document; selecting the next document stores the mask's index data on the
 *   one left (ITrayDocument.IndexData);
 * - in an association (chambers) environment, the association filing mask (002/071) with its view, given the first
 *   document in place of the tax-office mask (an association environment has the association mask parts only, 058);
 * - in a company environment, the company filing mask (002's CompanyMaskPresentation) in place of the tax-office mask
 *   (058 gives a company environment the company mask parts only).
 * The plug-ins that hold the parts are loaded by the program's configuration (app.config "PlugIns").
 */
namespace PeldeRel.Dokumentekorb.Workflow
{
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using PeldeRel.Dokumentekorb.Business;
    using PeldeRel.Dokumentekorb.Communication.Diva2.Interface;
    using PeldeRel.Dokumentekorb.Communication.Interface;
    using PeldeRel.Dokumentekorb.Public;
    using Torderel.Framework.Collections;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.PeldeRel.DocTrayPlugIn.Presentation.Association;
    using Torderel.PeldeRel.DocTrayPlugIn.Workflow;
    using Torderel.PeldeRel.DocTrayPlugIn.Workflow.Association;
    using Torderel.PeldeRel.DocTrayPlugIn.Workflow.IndexMask;

    [WorkItem("PeldeRel.Dokumentekorb.Workflow.DokumentekorbWorkItem")]
    public sealed class DokumentekorbWorkItem : UIWorkItem
    {
        /// <summary>The automation extender created and run, or null.</summary>
        public IAutomationExtender AutomationExtender { get; private set; }

        /// <summary>The tray's documents: the files of its import folders.</summary>
        public IList<ITrayDocument> Documents { get; } = new List<ITrayDocument>();

        /// <summary>The plug-in's tax-office filing mask.</summary>
        public IndexMaskPresentation IndexMask { get; private set; }

        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod(Level.Method, Namespace.TraceCategory, this))
            {
                base.OnRunStarted();
                if (this.Services.Get<IInstalledEnvironmentManager>()?.GetInstalledEnvironment()?.IsCompanyBusiness == true)
                {
                    this.CompanyMask = this.Items.AddNew<Torderel.PeldeRel.DocTrayPlugIn.Workflow.Company.CompanyMaskPresentation>();
                }

                this.StartAutomationExtender();
                IDataProviderExtender[] providers = { this.Services.Get<IDivaDataProviderExtender>() };
                foreach (var provider in providers)
                {
                    if (provider == null || !provider.IsActive || !provider.ActivateExtender())
                    {
                        continue;
                    }

                    var result = provider.ProvideData(null);
                    Tracer.Information(Namespace.TraceCategory, "{0}: {1} document(s) brought in, {2} error(s)", provider.GetType().Name, result.TransferredFiles.Count, result.Errors.Count);
                }

                foreach (var file in this.Services.Get<IImportFolderManager>(true).ImportFolders.Where(f => Directory.Exists(f.Path)).SelectMany(f => Directory.GetFiles(f.Path)))
                {
                    this.Documents.Add(new TrayDocument(this.Documents.Count + 1, file));
                }

                this.StartAssociationMask();
                if (this.Documents.Count > 0 && this.AssociationMask == null && this.CompanyMask == null)
                {
                    this.IndexMask = this.Items.AddNew<IndexMaskPresentation>();
                    this.IndexMask.SelectDocument(this.Documents[0], false);
                }
            }
        }

        /// <summary>The association (chambers) filing mask, or null outside an association environment.</summary>
        public AssociationMaskPresentation AssociationMask { get; private set; }

        /// <summary>
        /// In an association (chambers) environment the tray files with the association mask: its presentation (on the
        /// DMS lists of the data service) goes into the state its view's controller reads, its view is added, and it is
        /// given the first document (selecting the next one stores the mask's index data on the one left).
        /// </summary>
        private void StartAssociationMask()
        {
            var environment = this.Services.Get<IInstalledEnvironmentManager>()?.GetInstalledEnvironment();
            if (environment == null || !environment.IsKammernUndVerbaende)
            {
                return;
            }

            // The mask's initial values (the user's area, the author) wait for the archive login, which runs alongside.
            this.WorkItems.AddNew<LogInAsyncWorkItem>().Run();
            this.AssociationMask = new AssociationMaskPresentation(this);
            this.State[AssociationMaskController.PresentationStateKey] = this.AssociationMask;
            this.Services.Get<ISmartPartManager>(true).AddNewSmartPart("Torderel.PeldeRel.DocTrayPlugIn.Association.ArchiveData", "Torderel.PeldeRel.DocTrayPlugIn.Association.ArchiveData", this);
            if (this.Documents.Count > 0)
            {
                this.AssociationMask.SelectDocument(this.Documents[0], false);
            }

            Tracer.Information(Namespace.TraceCategory, "Association mask: {0}", this.AssociationMask.StoreIndexData());
        }

        private void StartAutomationExtender()
        {
            var state = this.RootWorkItem.State;
            if (string.IsNullOrEmpty(state[DocTrayAutomationManager.EntryPointStateKey] as string))
            {
                state[DocTrayAutomationManager.EntryPointStateKey] = ConfigurationManager.AppSettings[DocTrayAutomationManager.EntryPointStateKey];
            }

            var entryPoint = state[DocTrayAutomationManager.EntryPointStateKey] as string;
            var type = string.IsNullOrEmpty(entryPoint) ? null : this.Services.Get<ITypeCatalog>()?.GetRegisteredType(entryPoint);
            if (type == null)
            {
                Tracer.Information(Namespace.TraceCategory, "No automation extender: '{0}' not registered", entryPoint);
                return;
            }

            this.AutomationExtender = this.Items.AddNew(type, entryPoint) as IAutomationExtender;
            (this.AutomationExtender as WorkItem)?.Run();
            Tracer.Information(Namespace.TraceCategory, "Automation extender {0} running, enabled: {1}", type.Name, this.AutomationExtender?.Enabled);
        }

        /// <summary>The plug-in's company (enterprise) filing mask.</summary>
        public Torderel.PeldeRel.DocTrayPlugIn.Workflow.Company.CompanyMaskPresentation CompanyMask { get; private set; }
    }
}
