/*
 * The document tray's main work item, which 047's shell work item resolves by the name
 * "PeldeRel.Dokumentekorb.Workflow.DokumentekorbWorkItem" and runs inside the shell (written for the tray; the repo
 * has only its start-up shell). It sets going the tray's parts that are built so far:
 * - the automation (PEA or Fred client): the IAutomationExtender whose type-catalog name the root state
 *   "PeldeRel.Dokumentekorb.State.DocTrayGlobals.PeaAutomationExtenderEntryPoint" holds (taken from the program's
 *   setting of that name where the state has none) is created among the root work item's items and run; 133's PEA
 *   manager finds it there;
 * - each tray data provider found in the services (the Diva2 mailbox, 013) is activated and asked for its documents,
 *   which it puts into the tray's import folder; what each brought in is traced; the metadata that came with a file
 *   (the mailbox's client number and tax type) becomes its document's index data through the plug-in's external-data
 *   provider (002's ExternalDataIndexMaskManager), which the mask shows when the document is selected;
 * - the tray's documents: one per file of its import folders;
 * - where there are documents, the plug-in's tax-office filing mask (002's IndexMaskPresentation), created among this
 *   work item's items and given the first document; selecting the next document stores the mask's index data on the
 *   one left (ITrayDocument.IndexData);
 * - in an association (chambers) environment, the association filing mask (002/071) with its view, given the first
 *   document in place of the tax-office mask (an association environment has the association mask parts only, 058);
 * - in a company environment, the company filing mask (002's CompanyMaskPresentation) in place of the tax-office mask
 *   (058 gives a company environment the company mask parts only), with its view, given the first document as the
 *   association mask is;
 * - the tray's view in the shell's workspace: the list of its documents (name, type) and beside it the mask's view (the
 *   association or company view of 071, text boxes bound to the tax-office mask's main fields); choosing another document
 *   hands it to the mask, which stores its index data on the one left. Its "Einstellungen" button opens the tray's
 *   settings dialog: the global settings page and the pages of the plug-in's settings extension (002).
 * A start for scanning (/ScanStart=1, from the scan add-on) is traced; what the tray does then is not in the repo.
 * The plug-ins that hold the parts are loaded by the program's configuration (app.config "PlugIns").
 */
namespace PeldeRel.Dokumentekorb.Workflow
{
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using PeldeRel.Dokumentekorb.Business;
    using PeldeRel.Dokumentekorb.Communication.Diva2.Interface;
    using PeldeRel.Dokumentekorb.Communication.Interface;
    using PeldeRel.Dokumentekorb.Public;
    using Torderel.Framework.Collections;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services;
    using Torderel.Framework.MicroParts.SettingsDialog;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.PresentationModel.Workspaces;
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

        /// <summary>The shell's workspace, which 047's shell work item gives while it builds this work item.</summary>
        [Dependency(Name = "PeldeRel.Dokumentekorb.DependencyKey.ShellWorkspace", NotPresentBehavior = NotPresentBehavior.ReturnNull)]
        public IWorkspace ShellWorkspace { get; set; }

        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod(Level.Method, Namespace.TraceCategory, this))
            {
                base.OnRunStarted();
                if (this.Services.Get<IInstalledEnvironmentManager>()?.GetInstalledEnvironment()?.IsCompanyBusiness == true)
                {
                    this.CompanyMask = this.Items.AddNew<Torderel.PeldeRel.DocTrayPlugIn.Workflow.Company.CompanyMaskPresentation>();
                }

                if (this.Services.Get<IDocTrayStartParametersManager>()?.ScanStart == true)
                {
                    // The tray's scan mode is not in this repository: the start for scanning shows the tray as it is.
                    Tracer.Information(Namespace.TraceCategory, "Started for scanning (/ScanStart=1)");
                }

                this.StartAutomationExtender();
                var metadata = new Dictionary<string, IExternalMetadataContainer>();
                IDataProviderExtender[] providers = { this.Services.Get<IDivaDataProviderExtender>() };
                foreach (var provider in providers)
                {
                    if (provider == null || !provider.IsActive || !provider.ActivateExtender())
                    {
                        continue;
                    }

                    var result = provider.ProvideData(null);
                    Tracer.Information(Namespace.TraceCategory, "{0}: {1} document(s) brought in, {2} error(s)", provider.GetType().Name, result.TransferredFiles.Count, result.Errors.Count);
                    foreach (var pair in result.Metadata)
                    {
                        metadata[Path.GetFullPath(pair.Key)] = pair.Value;
                    }
                }

                foreach (var file in this.Services.Get<IImportFolderManager>(true).ImportFolders.Where(f => Directory.Exists(f.Path)).SelectMany(f => Directory.GetFiles(f.Path)))
                {
                    this.Documents.Add(new TrayDocument(this.Documents.Count + 1, file));
                    if (metadata.TryGetValue(Path.GetFullPath(file), out var external))
                    {
                        this.Services.Get<IExternalDataIndexMaskProvider>(true).CreateWithExternalMetadata(this.Documents.Last(), external);
                    }
                }

                this.StartAssociationMask();
                if (this.Documents.Count > 0 && this.AssociationMask == null && this.CompanyMask == null)
                {
                    this.IndexMask = this.Items.AddNew<IndexMaskPresentation>();
                    this.IndexMask.SelectDocument(this.Documents[0], false);
                }

                this.StartCompanyMask();
                this.ShowTray(this.AssociationMaskView ?? this.CompanyMaskView ?? (this.IndexMask == null ? null : FieldsView(this.IndexMask)));
            }
        }

        private Control AssociationMaskView { get; set; }

        /// <summary>The plainest view of the tax-office mask: a text box bound to each of its main fields.</summary>
        private static Control FieldsView(object mask)
        {
            var view = new TableLayoutPanel { Name = "IndexMaskView", ColumnCount = 2, AutoScroll = true };
            foreach (var field in new[] { "Mandant:SelectedClientNumber", "Mandantenname:SelectedClientName", "Veranlagungsjahr:SelectedYearOfAssessment", "Monat:SelectedMonthOfAssessment", "Steuerart (Diva):DivaTaxType", "Dokumentdatum:DocumentDate", "Bereich:SelectedBereich", "Ordner:SelectedOrdner", "Register:SelectedRegister", "Betreff:Topic", "Notiz:Note" })
            {
                var parts = field.Split(':');
                var box = new TextBox { Name = "txt" + parts[1], Width = 320 };
                box.DataBindings.Add("Text", mask, parts[1], true, DataSourceUpdateMode.OnValidation);
                view.Controls.Add(new Label { Text = parts[0], AutoSize = true, Anchor = AnchorStyles.Left });
                view.Controls.Add(box);
            }

            return view;
        }

        private Control CompanyMaskView { get; set; }

        /// <summary>The company mask's presentation goes into the state its view's controller reads, its view is added,
        /// and it is given the first document.</summary>
        private void StartCompanyMask()
        {
            if (this.CompanyMask == null)
            {
                return;
            }

            this.State[Torderel.PeldeRel.DocTrayPlugIn.Presentation.Company.CompanyMaskController.PresentationStateKey] = this.CompanyMask;
            this.CompanyMaskView = (Control)this.Services.Get<ISmartPartManager>(true).AddNewSmartPart("Torderel.PeldeRel.DocTrayPlugIn.Company.ArchiveData", typeof(Torderel.PeldeRel.DocTrayPlugIn.Presentation.Company.CompanyArchiveDataView), this);
            if (this.Documents.Count > 0)
            {
                this.CompanyMask.SelectDocument(this.Documents[0], false);
            }
        }

        /// <summary>Hands the chosen document to the tray's mask (which stores its index data on the one left).</summary>
        public void SelectDocument(ITrayDocument document)
        {
            this.IndexMask?.SelectDocument(document, false);
            this.AssociationMask?.SelectDocument(document, false);
            this.CompanyMask?.SelectDocument(document, false);
        }

        /// <summary>Shows the tray in the shell's workspace: its settings button, the list of its documents and the mask's view.</summary>
        private void ShowTray(Control maskView)
        {
            var list = new ListView { Name = "lvwDocuments", Dock = DockStyle.Left, Width = 260, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
            list.Columns.Add("Name", 180);
            list.Columns.Add("Typ", 60);
            list.Items.AddRange(this.Documents.Select(d => new ListViewItem(new[] { d.ToString(), d.Application }) { Tag = d }).ToArray());
            if (list.Items.Count > 0)
            {
                list.Items[0].Selected = true;
            }

            list.SelectedIndexChanged += (sender, e) =>
            {
                if (list.SelectedItems.Count == 1)
                {
                    this.SelectDocument((ITrayDocument)list.SelectedItems[0].Tag);
                }
            };
            var tools = new ToolStrip { Name = "tsTray" };
            tools.Items.Add("Einstellungen", null, (sender, e) => this.ShowSettings());
            var view = new UserControl { Name = "DokumentekorbView", Dock = DockStyle.Fill };
            if (maskView != null)
            {
                maskView.Dock = DockStyle.Fill;
                view.Controls.Add(maskView);
            }

            view.Controls.AddRange(new Control[] { new Splitter { Dock = DockStyle.Left }, list, tools });
            this.Items.Add(view, "PeldeRel.Dokumentekorb.Presentation.DokumentekorbView");
            this.ShellWorkspace?.Show(view);
        }

        /// <summary>The tray's settings dialog: the global settings page and the pages of the plug-in's settings extension;
        /// the extension follows the chosen page; OK saves the global page and the extension's pages.</summary>
        public void ShowSettings()
        {
            var extension = this.Services.Get<IWorkItemManager>(true).GetWorkItem<IDocTraySettingsExtension>(this);
            var global = this.WorkItems.AddNew<GlobalSettingsWorkItem>();
            global.Items.AddNew<Torderel.Framework.ActionModel.ActionSourceHost>().AddNewActionSource("PeldeRel.Dokumentekorb.DiagPro.PlugIn.ActionKey.SaveGlobalSettings");
            global.Run();
            using (var dialog = new SettingsDialog("Einstellungen", null))
            {
                dialog.Root.AddItem("GlobalSettings", "Allgemein", global.Items.Get("Torderel.PeldeRel.DocTrayPlugIn.Presentation.GlobalSettingsView"), global);
                extension.LoadSettingsWorkItems(dialog.Root);
                dialog.ItemSelected += (sender, e) => extension.UpdateSettingsPage(e.Data);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    global.SaveGlobalSettings();
                    extension.SaveSettings();
                }

                extension.DisposeSettingsWorkItems();
                global.Terminate();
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
            this.AssociationMaskView = this.Services.Get<ISmartPartManager>(true).AddNewSmartPart("Torderel.PeldeRel.DocTrayPlugIn.Association.ArchiveData", "Torderel.PeldeRel.DocTrayPlugIn.Association.ArchiveData", this).PlatformObject as Control;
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

            // 133's PEA manager looks for it below the root work item, whose child work items the shell work item (a service) is not among.
            this.AutomationExtender = this.RootWorkItem.Items.AddNew(type, entryPoint) as IAutomationExtender;
            (this.AutomationExtender as WorkItem)?.Run();
            Tracer.Information(Namespace.TraceCategory, "Automation extender {0} running, enabled: {1}", type.Name, this.AutomationExtender?.Enabled);
        }

        /// <summary>The plug-in's company (enterprise) filing mask.</summary>
        public Torderel.PeldeRel.DocTrayPlugIn.Workflow.Company.CompanyMaskPresentation CompanyMask { get; private set; }
    }
}
