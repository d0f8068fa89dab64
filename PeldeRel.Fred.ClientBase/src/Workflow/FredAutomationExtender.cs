/*
 * Drives automatic document analysis for the document tray. It keeps an on/off switch in the root
 * work item state and in the user settings, and offers the toggle and the analyse action to menus
 * and the toolbar. It turns each document's or container's serialized analyzer data into a row
 * icon. Imported documents get an initial state on a background task and, while the switch is on,
 * are sent to the recognition service through AnalyseTrayDocument. That method builds an
 * instruction with a synchronous waiting-state step and an asynchronous load, analyse and save
 * sequence. Merge, split, move, group, rotate and delete handlers clear or rebuild stored
 * fulltexts and analyzer data through the public tray manager, and raise
 * NewTrayInformationReceived so the tray redraws.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Threading.Tasks;

using Torderel.Framework.ActionModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.EventModel;
using Torderel.Framework.ExceptionManagement;
using Torderel.Framework.MicroKernel;
using Torderel.Framework.Messages;
using Torderel.Framework.MicroParts.SettingsDialog;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.CommandBars;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.RemoteServices.Messaging;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceBus;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Forms;
using PeldeRel.Fred.ClientBase.Interface;
using PeldeRel.Recognition;
using PeldeRel.Recognition.Business;
using PeldeRel.Pea.Client.Base.InternalInterface;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Dokumentekorb.Public;
using PeldeRel.Dokumentekorb.Public.Business;
using PeldeRel.Recognition.ServiceContracts.Business;
using PeldeRel.Recognition.ServiceContracts.BusinessObjects;
using PeldeRel.Recognition.ServiceContracts.Interfaces;

namespace PeldeRel.Fred.ClientBase.Workflow
{
    using Globals = PeldeRel.Pea.Client.Base.InternalInterface.Globals;

    /// <summary>
    /// FredAutomationExtender für die Steuerung der automatischen Analyse im Dokumentenkorb.
    /// </summary>
    [WorkItem(typeof(IAutomationExtender))]
    public sealed class FredAutomationExtender : UIWorkItem, IAutomationExtender
    {
        #region Fields

        /// <summary>
        /// Lazily filled caches for services from the work item's service collection; every read in
        /// this class goes through the matching property, so the first access does the lookup.
        /// </summary>
        private IClientHelper clientHelper;
        private IRecognitionServices recognitionService;
        private IDiagnosticServices diagnosticServices;
        private IResourceDataManager resourceDataManager;
        private IMessagingManager messagingManager;
        private IMessageManager messageManager;
        private IDocTrayApplicationUser docTrayApplicationUser;
        private IPublicTrayManager publicTrayManager;
        private IInvoiceManager invoiceManager;
        private IFredAutomationSettingsManager fredAutomationSettingsManager;
        /// <summary>
        /// Last scaled 16x16 images for the state column; the properties below refill them on each
        /// access and fall back to the stored value when the icon resource is not found.
        /// </summary>
        private Image analyzedImage;
        private Image waitForAnalysisImage;
        private Image analysisErrorOccurredImage;
        private Image analysisPossibleImage;
        private Image analysisNotPossibleImage;
        /// <summary>
        /// Set once ShowDdaNotConfiguredMessage has shown its message; nothing in this class resets
        /// it, so the message appears at most once per instance even when many documents fail in a
        /// row.
        /// </summary>
        private bool ddaNotConfiguredShown;

        #endregion

        #region Properties

        /// <summary>
        /// Status, ob Fred aktiv ist. Dieser wird im WorkItem-State gespeichert.
        /// </summary>
        private bool IsFredActive
        {
            // Unboxes the flag from the shared root work item state; the cast needs a bool to have
            // been stored there, which OnRunStarted does through the setter before imports or
            // status queries read it.
            get
            {
                return (bool)RootWorkItem.State["PeldeRel.Fred.ClientBase.StateKeys.IsFredActive"];
            }
            set
            {
                // The user setting is written together with the shared state so the next start
                // restores the same choice; in this class the settings are saved when
                // OnApplicationShutDown calls WriteUserSettings.
                FredAutomationSettingsManager.UserSettings.ActiveOnStartUp = value;
                RootWorkItem.State["PeldeRel.Fred.ClientBase.StateKeys.IsFredActive"] = value;
            }
        }

        /// <summary>
        /// Erhalt die ClientHelper-Instanz.
        /// </summary>
        private IClientHelper ClientHelper
        {
            get
            {
                // Resolved once and cached; a null result is not cached, so a failed lookup is
                // retried on the next access.
                return clientHelper ?? (clientHelper = Services.Get<IClientHelper>());
            }
        }

        /// <summary>
        /// Liefert den RecognitionService.
        /// </summary>
        private IRecognitionServices RecognitionService
        {
            get
            {
                // Obtained from ClientHelper rather than the service collection and cached only
                // once it is non-null; while ClientHelper is missing this returns null, which
                // AnalyseTrayDocument turns into a ConfigurationNotAvailable error.
                if ((ClientHelper != null) && (recognitionService == null))
                {
                    recognitionService = ClientHelper.GetRecognitionService();
                }

                return recognitionService;
            }
        }

        /// <summary>
        /// Liefert den DiagnosticServices.
        /// </summary>
        private IDiagnosticServices DiagnosticServices
        {
            get
            {
                // Same lazy pattern as RecognitionService; a null result makes
                // OnTrayDocumentsDeleted skip the queue removal.
                if ((ClientHelper != null) && (diagnosticServices == null))
                {
                    diagnosticServices = ClientHelper.GetDiagnosticService();
                }

                return diagnosticServices;
            }
        }

        /// <summary>
        /// Liefert den DocTrayApplicationUser.
        /// </summary>
        private IDocTrayApplicationUser DocTrayApplicationUser
        {
            get
            {
                return docTrayApplicationUser ?? (docTrayApplicationUser = Services.Get<IDocTrayApplicationUser>());
            }
        }

        /// <summary>
        /// Liefert den ResourceDataManager.
        /// </summary>
        private IResourceDataManager ResourceDataManager
        {
            get
            {
                return resourceDataManager ?? (resourceDataManager = Services.Get<IResourceDataManager>());
            }
        }

        /// <summary>
        /// Liefert den MessagingManager.
        /// </summary>
        private IMessagingManager MessagingManager
        {
            get
            {
                return messagingManager ?? (messagingManager = Services.Get<IMessagingManager>());
            }
        }

        /// <summary>
        /// Liefert den MessageManager.
        /// </summary>
        private IMessageManager MessageManager
        {
            get
            {
                return messageManager ?? (messageManager = Services.Get<IMessageManager>());
            }
        }

        /// <summary>
        /// Liefert den PublicTrayManager.
        /// </summary>
        private IPublicTrayManager PublicTrayManager
        {
            get
            {
                return publicTrayManager ?? (publicTrayManager = Services.Get<IPublicTrayManager>());
            }
        }

        /// <summary>
        /// Liefert den InvoiceManager.
        /// </summary>
        private IInvoiceManager InvoiceManager
        {
            get
            {
                return invoiceManager ?? (invoiceManager = Services.Get<IInvoiceManager>());
            }
        }

        /// <summary>
        /// Liefert den FredAutomationSettingsManager.
        /// </summary>
        private IFredAutomationSettingsManager FredAutomationSettingsManager
        {
            get
            {
                return fredAutomationSettingsManager ??
                    (fredAutomationSettingsManager = Services.Get<IFredAutomationSettingsManager>());
            }
        }

        /// <summary>
        /// Liefert das Icon, wenn ein Dokument bereits analysiert wurde.
        /// </summary>
        private Image AnalyzedImage
        {
            get
            {
                // The icon resource is looked up and rescaled on every access, so each
                // state-column refresh produces a new 16x16 image; the previously stored image is
                // returned when the lookup yields null.
                var icon = ResourceDataManager.Get<Icon>("DocumentAnalyzed_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common");
                if (icon != null)
                {
                    analyzedImage = DpiDrawUtil.GetScaledImageFromIcon(icon, new Size(16, 16));
                }

                return analyzedImage;
            }
        }

        /// <summary>
        /// Liefert das Icon, wenn ein Dokument auf die Analyse wartet.
        /// </summary>
        private Image WaitForAnalysisImage
        {
            get
            {
                // Same lookup-and-scale pattern as AnalyzedImage, used for rows in the Waiting
                // state.
                var icon = ResourceDataManager.Get<Icon>("DocumentWaitForAnalysis_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common");
                if (icon != null)
                {
                    waitForAnalysisImage = DpiDrawUtil.GetScaledImageFromIcon(icon, new Size(16, 16));
                }

                return waitForAnalysisImage;
            }
        }

        /// <summary>
        /// Liefert das Icon, wenn die Analyse fehlerhafte endete.
        /// </summary>
        private Image AnalysisErrorOccurredImage
        {
            get
            {
                // Same pattern; also used by SetUiElements when no detailed state could be
                // determined.
                var icon = ResourceDataManager.Get<Icon>("AnalysisErrorOccurred_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common");
                if (icon != null)
                {
                    analysisErrorOccurredImage = DpiDrawUtil.GetScaledImageFromIcon(icon, new Size(16, 16));
                }

                return analysisErrorOccurredImage;
            }
        }

        /// <summary>
        /// Liefert das Icon, wenn eine Analyse möglich ist.
        /// </summary>
        private Image AnalysisPossibleImage
        {
            get
            {
                var icon = ResourceDataManager.Get<Icon>("AnalysisPossible_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common");
                if (icon != null)
                {
                    analysisPossibleImage = DpiDrawUtil.GetScaledImageFromIcon(icon, new Size(16, 16));
                }

                return analysisPossibleImage;
            }
        }

        /// <summary>
        /// Liefert das Icon, wenn eine Analyse nicht möglich ist.
        /// </summary>
        private Image AnalysisNotPossibleImage
        {
            get
            {
                var icon = ResourceDataManager.Get<Icon>("AnalysisNotPossible_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common");
                if (icon != null)
                {
                    analysisNotPossibleImage = DpiDrawUtil.GetScaledImageFromIcon(icon, new Size(16, 16));
                }

                return analysisNotPossibleImage;
            }
        }

        #endregion

        #region Lifetime
        /// <summary>
        /// Wird beim Start des DocTray ausgeführt.
        /// </summary>
        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                base.OnRunStarted();

                TraceEvent.Trace(
                    OpCodes.PerfAnalyzerModule.Interaction, 
                    "Client.Doctray.Startup.Initialize");

                // Must run before anything reads IsFredActive, because the getter casts the stored
                // value; assigning through the setter also writes the same value back into
                // ActiveOnStartUp.
                IsFredActive = FredAutomationSettingsManager.UserSettings.ActiveOnStartUp;
                // Enabled is set here and nowhere else in this class, so the OCR window, context
                // information, the analyse action, the toolbar toggle and rotation handling all
                // follow this one value for the session.
                Enabled = InvoiceManager.IsAccountingAssistantEnabled;
                ShowContextInformation = Enabled;
                ShowOcrWindow = Enabled;

                // Only traces that the switch was restored as active; no analysis is started at
                // start-up.
                if (IsFredActive && Enabled)
                {
                    TraceEvent.Trace(
                        OpCodes.PerfAnalyzerModule.Interaction, 
                        "Client.Doctray.Startup.ActivateAutomatically");
                }

                // Opens messaging for the current user account; OnTerminating disposes it for the
                // same identifier.
                MessagingManager.Initialize(DocTrayApplicationUser.UserAccountIdentifier);
            }
        }
        /// <summary>
        /// Wird vor dem Beenden der Anwendung ausgeführt. Mittels
        /// CancelEventArgs kann das Beenden der Anwendung verhindert
        /// werden.
        /// </summary>
        /// <param name="args">Die EventArgs für das Beenden der Anwendung. Beinhaltet
        /// einen Schalter zum Verhindern des Beendens.</param>
        protected override void OnTerminating(CancelEventArgs args)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                base.OnTerminating(args);
                // If the base class or another handler cancelled shutdown, the application keeps
                // running and the messaging channel must stay open.
                if ((args != null) && (args.Cancel))
                {
                    return;
                }

                // Both properties resolve lazily and return null if their service is not
                // registered, so disposal is skipped in that case.
                if ((MessagingManager != null) && (DocTrayApplicationUser != null))
                {
                    MessagingManager.DisposeMessaging(DocTrayApplicationUser.UserAccountIdentifier);
                }
            }
        }
        #endregion

        #region Events

        /// <inheritdoc/>
        [EventPublication("topics://PeldeRel.Dokumentekorb.Workflow.AutomationEnablingChanged", PublicationScope.Global)]
        public event EventHandler<DataEventArgs<bool>> AutomationEnablingChanged;

        /// <summary>
        /// Wird ausgelöst, wenn neue Informationen eingetroffen sind.
        /// </summary>
        [EventPublication("topics://PeldeRel.Dokumentekorb.Business.OnNewDocTrayInformation", PublicationScope.Global)]
        public event EventHandler NewTrayInformationReceived;

        /// <summary>
        /// Wird ausgelöst, wenn neuer Text nach einem gemergten
        /// oder gesplitteten Dokument für die aktive Ansicht vorhanden ist.
        /// </summary>
        [EventPublication("PeldeRel.Fred.ClientBase.FredEventKeys.NewFulltextForActiveDocument", PublicationScope.Global)]
        public event EventHandler NewFulltextForActiveDocument;

        /// <summary>
        /// Wird ausgelöst, wenn die Guid im FRED-Steuerelement aktualisiert werden muss.
        /// </summary>
        [EventPublication("topics://PeldeRel.Dokumentekorb.Workflow.UpdateDocumentGuid", PublicationScope.Global)]
        public event EventHandler<DataEventArgs<ITrayDocument>> UpdateDocumentGuid;
        #endregion

        #region IAutomationExtender Members

        /// <summary>
        /// Übergibt Einträge, die im Kontextmenu des DocTrays angezeigt werden sollen.
        /// </summary>
        /// <returns>A list of action settings. Is never null.</returns>
        public List<AutomationActionSetting> GetContextMenuEntries()
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                // The context menu offers the analyse action alone; the activation toggle is
                // supplied through GetMenuEntries and GetToolbarButtonSettings.
                var analyzeAction = GetAnalyseActionSetting();

                return new List<AutomationActionSetting>()
                {
                    analyzeAction
                };
            }
        }

        /// <summary>
        /// Übergibt Einträge, die im DocTray-Menü angezeigt werden sollen.
        /// </summary>
        /// <returns>A list of action settings. Is never null.</returns>
        public List<AutomationActionSetting> GetMenuEntries()
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                // Each call builds new setting objects, so setting MenuGroup here does not affect
                // the instances returned to the context menu.
                var analyzeAction = GetAnalyseActionSetting();
                analyzeAction.MenuGroup = "Edit.Group";

                var activateAction = GetActivateActionSetting();
                activateAction.MenuGroup = "Others.Group";

                // The list order puts the activation toggle before the analyse action.
                return new List<AutomationActionSetting>()
                {
                    activateAction,
                    analyzeAction
                };
            }
        }

        /// <summary>
        /// Übergibt den Einstellungen für den ToolbarButton.
        /// </summary>
        /// <returns>Toolbarbutton settings or null.</returns>
        public AutomationActionSetting GetToolbarButtonSettings()
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                // The toolbar button is the same toggle as the menu entry, so both run
                // OnActivationStateChanged and query SetIconActionStatus.
                return this.GetActivateActionSetting();
            }
        }

        /// <summary>
        /// Setzt den Dokumentenzustand.
        /// </summary>
        /// <param name="trayItem">Das Tray-Item.</param>
        public void SetDocumentState(ITrayItem trayItem)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                // A tray item must carry a document or a container; with neither there is no
                // analyzer data to read.
                if ((trayItem == null) || ((trayItem.TrayDocument == null) && (trayItem.TrayContainer == null)))
                {
                    Tracer.Information(Namespace.TraceCategory, "SetDocument state aborted because of invalid TrayItem");
                    return;
                }

                // Documents inside a container get no row state here; the container row summarizes
                // them, and SetContainerState writes member rows itself when their states differ.
                if ((trayItem.TrayDocument != null) && (trayItem.TrayDocument.Container != null))
                {
                    return;
                }

                if (trayItem.TrayDocument != null)
                {
                    // Whether the document's application is analysable is passed to
                    // FillDocumentState together with the serialized analyzer data, and the
                    // resulting detailed state picks icon and text.
                    bool analysable = InvoiceManager.IsDocumentAnalysable(trayItem.TrayDocument.Application);
                    string analyzerData = trayItem.TrayDocument.AnalyzerData;
                    DetailedDocumentState detailedState = ClientHelper.FillDocumentState(
                        analyzerData,
                        analysable);

                    SetUiElements(trayItem, detailedState);
                }
                else if (trayItem.TrayContainer != null)
                {
                    SetContainerState(trayItem);
                }
                else
                {
                    SetUiElements(trayItem, null);
                }
            }
        }

        /// <summary>
        /// Wird bei gelöschten TrayDocuments ausgeführt.
        /// </summary>
        /// <param name="trayDocuments">Die gelöschten TrayDocuments.</param>
        public void OnTrayDocumentsDeleted(IList<ITrayDocument> trayDocuments)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                // A null or empty list ends here without touching containers or the queue.
                if ((trayDocuments == null) || (trayDocuments.Count < 1))
                {
                    Tracer.Information(Namespace.TraceCategory, "No tray documents to delete.");
                    return;
                }

                // Containers losing a document have their combined fulltext and summary analyzer
                // data cleared, so SetContainerState rebuilds the summary from the remaining
                // members.
                foreach (ITrayDocument trayDocument in trayDocuments
                    .Where(trayDocument => trayDocument != null)
                    .Where(trayDocument => trayDocument.Container != null))
                {
                    PublicTrayManager.DeleteFulltextFromContainer(trayDocument.Container);
                    DeleteContainerAnalyzerData(trayDocument.Container);
                }

                Tracer.Information(Namespace.TraceCategory, "Delete {0} tray documents from queue.", trayDocuments.Count);

                // The container cleanup above has already been done; without DiagnosticServices
                // only the queue removal is skipped.
                if (DiagnosticServices == null)
                {
                    Tracer.Information(Namespace.TraceCategory, "Cannot delete documents from queue -> DiagnosticServices not available");
                    return;
                }

                // Documents without a Guid are skipped, since AnalyseTrayDocument never sends a
                // document without one.
                foreach (ITrayDocument trayDocument in trayDocuments.Where(trayDocument => trayDocument.Guid.HasValue))
                {
                    Tracer.Information(Namespace.TraceCategory, "Delete document with guid {0} from queue.", trayDocument.Guid);
                    try
                    {
                        DiagnosticServices.DeleteFromQueue(trayDocument.Guid.Value);
                    }
                    catch (RemoteServiceCommunicationException ex)
                    {
                        // A communication failure is traced for that document and the loop goes on
                        // with the next Guid; the user message appears at most once per instance.
                        Tracer.Error(Namespace.TraceCategory, ex);
                        ShowDdaNotConfiguredMessage();
                    }
                }
            }
        }

        /// <summary>
        /// Wird aufgerufen, wenn TrayDocuments gemerged wurden.
        /// </summary>
        /// <param name="mergedTrayItem">Das neue Tray-Item mit dem gemergten Dokument.</param>
        /// <param name="trayItems">Die gemergten Tray-Items.</param>
        public void OnTrayItemsMerged(ITrayItem mergedTrayItem, IList<ITrayItem> trayItems)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                if ((mergedTrayItem == null) || (trayItems == null))
                {
                    Tracer.Information(Namespace.TraceCategory, "No tray items to merge.");
                    return;
                }

                // Collects one fulltext per document item with stored text; container items and
                // items with empty text add nothing, so the count never exceeds trayItems.Count.
                IList<string> xmlFulltexts = XmlFulltextList(trayItems);
                int xmlFulltextsCount = xmlFulltexts.Count;
                // No source had text, so there are no analysis results to combine or reset.
                if (xmlFulltextsCount == 0)
                {
                    // Analyse not done, only Files are merged => no action required.
                    return;
                }

                // Mixed case, for example 3 merged items of which 2 have text gives 2 < 3; the
                // merged text cannot be built from the parts, so CompleteTrayItemAnalysis marks
                // the result for a new analysis.
                if ((xmlFulltextsCount > 0) && (xmlFulltextsCount < trayItems.Count))
                {
                    // Only some documents analysed -> analysis done,
                    // doc with containers must be updated.
                    CompleteTrayItemAnalysis(mergedTrayItem);
                    return;
                }

                // All sources had text: the merged document, and its container when a source came
                // from another container, are marked Finalized before the text is combined.
                ResetAnalyserDataAfterMerge(trayItems, mergedTrayItem);

                // Fulltexts are combined in the order of trayItems and stored on the merged
                // document.
                string mergedXmlFulltext = InvoiceManager.MergeXmlFulltexts(xmlFulltexts);
                PublicTrayManager.UpdateDocumentFulltext(mergedTrayItem.TrayDocument, mergedXmlFulltext);

                // Tells an open viewer that the active document has new text; the tray refresh
                // event is not raised on this path.
                FireNewFulltextForActiveDocument();
            }
        }

        /// <summary>
        /// Wird aufgerufen, wenn ein Tray-Item gesplittet wurde.
        /// </summary>
        /// <param name="splittedTrayItem">Das gesplittete Tray-Item</param>
        /// <param name="newTrayDocuments">Die neuen Tray-Documents.</param>
        public void OnTrayItemSplitted(ITrayItem splittedTrayItem, IList<ITrayDocument> newTrayDocuments)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                if ((splittedTrayItem == null) || (splittedTrayItem.TrayDocument == null) || (newTrayDocuments == null))
                {
                    Tracer.Information(Namespace.TraceCategory, "No tray item to split.");
                    return;
                }

                // The original document's stored fulltext is split by InvoiceManager; the parts
                // must match the new documents one to one.
                string oldFulltext = PublicTrayManager.GetFulltext(splittedTrayItem.TrayDocument.FulltextId);
                IList<string> newFulltexts = InvoiceManager.SplitXmlFulltext(oldFulltext);

                // On a count mismatch the new documents keep their current text and analyzer data,
                // since pairing by index would attach text to the wrong document.
                if (newFulltexts.Count != newTrayDocuments.Count)
                {
                    Tracer.Information(Namespace.TraceCategory, "Number of splitted tray documents doesn't match number of splitted fulltexts.");
                    return;
                }

                // Pairs by index, part i to new document i, and marks each Finalized with no error
                // so AnalyzeNotAnalyzedDocuments skips it later; a document without Guid yields
                // Guid.Empty for the store update.
                for (int i = 0; i < newTrayDocuments.Count; i++)
                {
                    PublicTrayManager.UpdateDocumentFulltext(newTrayDocuments[i], newFulltexts[i]);
                    PublicTrayManager.UpdateDocumentAnalyserData(
                        newTrayDocuments[i].Guid.GetValueOrDefault(),
                        DocumentStateManager.GenerateAnalyseResultState(
                            DocumentState.Finalized,
                            ErrorType.NoError));
                }
            }
        }

        /// <summary>
        /// Wird aufgerufen, wenn ein Tray-Item auf ein Ziel gezogen wird.
        /// </summary>
        /// <param name="trayItem">Die gezogenes Tray-Element.</param>
        /// <param name="destinationItem">Das Zielelement.</param>
        public void OnTrayItemMoved(ITrayItem trayItem, ITrayItem destinationItem)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                // The moved item must be a document; a moved container item ends here without
                // cleanup.
                if ((trayItem == null) || (trayItem.TrayDocument == null) || (destinationItem == null))
                {
                    return;
                }

                // Source and destination containers both change membership, so their combined
                // fulltext and summary analyzer data are cleared for SetContainerState to rebuild.
                DeleteContainerFulltext(trayItem);
                DeleteContainerFulltext(destinationItem);

                DeleteContainerAnalyzerData(trayItem.TrayDocument.Container);
                // The destination is either a document, whose container is used, or a container
                // item itself.
                DeleteContainerAnalyzerData(destinationItem.TrayDocument != null ? destinationItem.TrayDocument.Container : destinationItem.TrayContainer);

                // Cleanup happens on every move, but re-analysis is considered only for documents
                // of an analysable application.
                if (!InvoiceManager.IsDocumentAnalysable(trayItem.Application))
                {
                    return;
                }

                ITrayContainer changedContainer = null;

                // Finds the container that gains the document: a destination container item that
                // is not the document's current container.
                if (destinationItem.TrayContainer != null &&
                    trayItem.TrayDocument.Container != destinationItem.TrayContainer)
                {
                    changedContainer = destinationItem.TrayContainer;
                }
                // For a destination document the result is its container; if that document is in
                // no container, this assigns null and no re-analysis follows. This check runs
                // second, so it wins when both apply.
                if (destinationItem.TrayDocument != null &&
                    trayItem.TrayDocument.Container != destinationItem.TrayDocument.Container)
                {
                    changedContainer = destinationItem.TrayDocument.Container;
                }
                if(changedContainer != null)
                {
                    // ToList copies the members so adding the moved document does not change the
                    // container itself; the moved document is added because it may not be listed
                    // there yet.
                    var documentList = changedContainer.Documents.ToList();
                    documentList.Add(trayItem.TrayDocument);
                    // If the target group already has an analysed member (NoInformationData or
                    // Finalized), members without a final state are sent for analysis so the group
                    // can be summarized consistently.
                    if (ContainsAnalyzedDocument(documentList))
                    {
                        AnalyzeNotAnalyzedDocuments(documentList);
                    }
                }
            }
        }

        /// <summary>
        /// Wird aufgerufen, wenn Tray-Items in einem Tray-Container gruppiert wurden.
        /// </summary>
        /// <param name="trayItems">Das gruppierte Item.</param>
        public void OnTrayItemsGrouped(IList<ITrayItem> trayItems)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                if (trayItems == null)
                {
                    return;
                }

                // Grouping changes which documents form each combined text, so every grouped
                // item's container fulltext is removed first.
                foreach (ITrayItem trayItem in trayItems)
                {
                    DeleteContainerFulltext(trayItem);
                }

                IList<ITrayDocument> trayDocuments = new List<ITrayDocument>();

                // Container items contribute no documents here; only the grouped document items
                // are checked and sent.
                foreach (ITrayDocument trayDocument in trayItems.Where(trayItem => trayItem.TrayDocument != null).Select(trayItem => trayItem.TrayDocument))
                {
                    trayDocuments.Add(trayDocument);
                }

                // Same rule as for moves: the others are analysed only when at least one grouped
                // document already has a final result.
                if (ContainsAnalyzedDocument(trayDocuments))
                {
                    AnalyzeNotAnalyzedDocuments(trayDocuments);
                }
            }
        }

        /// <summary>
        /// Wird nach dem Importieren der TrayDocuments ausgeführt.
        /// </summary>
        /// <param name="trayDocuments">Die importierten TrayDocuments.</param>
        /// <param name="importContext">Der Hintergrund des Imports. Kann benutzt
        /// werden, um zu unterscheiden, wie das Dokument ins Tray kam.</param>
        public void ProcessTrayDocuments(IList<ITrayDocument> trayDocuments, ImportContext importContext)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                // Returns after starting background work; the caller does not wait for the initial
                // states or the analysis requests.
                ProcessTrayDocumentsAfterImport(trayDocuments);
            }
        }

        /// <summary>
        /// Lädt die Einstellungsseite für ein SettingsDialogItem.
        /// Es wird null zurückgegeben wenn für dieses Settingsitem nichts geladen werden muß.
        /// Das SettingsDialogItem muß im Erfolgsfall an die MasterSettingsView gebunden worden sein.
        /// </summary>
        /// <param name="settingsDialogItem">Das SettingsDialogItem</param>
        public void LoadSettingsWorkItem(ISettingsDialogItem settingsDialogItem)
        {
        }

        /// <summary>
        /// Räumt das WorkItem für die Einstellungsseite auf, wenn die Dialogbox geschlossen wird.
        /// </summary>
        public void DisposeSettingsWorkItem()
        {
        }

        /// <summary>
        /// Führt das Speichern der Einstellungen aus.
        /// </summary>
        public void SaveSettings()
        {
        }

        /// <summary>
        /// Holt die Information ab, ob und welche Eingabehilfen der Settings-Dialog für die Add-ins anzeigt.
        /// </summary>
        /// <returns>Die Angaben zur Eingabehilfe; null wenn keine angezeigt werden sollen.</returns>
        public AutomationSettingsHints GetAutomationSettingsHints()
        {
            return null;
        }

        /// <inheritdoc />
        public bool Enabled
        {
            // Set in OnRunStarted from the accounting assistant setting; while false the analyse
            // action and toolbar toggle are hidden and rotation handling is skipped.
            get;
            private set;
        }

        /// <inheritdoc />
        public bool IsStateColumnVisible
        {
            get
            {
                // The state column is shown whether or not the assistant is enabled.
                return true;
            }
        }

        /// <inheritdoc />
        public string StateColumnName
        {
            get
            {
                using (var methodTrace = Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
                {
                    // Read from resources on every access and also recorded as the traced return
                    // value.
                    var stateColumnName = ResourceDataManager.Get<string>("TrayContentColumnName_Text", "PeldeRel.Fred.ClientBase.Resources.Common");
                    Tracer.SetMethodReturnValue(methodTrace, stateColumnName);
                    return stateColumnName;
                }
            }
        }

        /// <inheritdoc />
        public bool ShowOcrWindow
        {
            get;
            private set;
        }

        /// <inheritdoc />
        public bool ShowContextInformation
        {
            get;
            private set;
        }

        /// <inheritdoc />
        public bool IsManualImportEnabled
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region IDocTrayApplicationProcessingEventHandler Members

        /// <inheritdoc />
        public void OnApplicationShutDown()
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                // Saves the user settings, including ActiveOnStartUp as last written by the
                // IsFredActive setter.
                FredAutomationSettingsManager.WriteUserSettings();
            }
        }

        /// <summary>
        /// Wird ausgelöst, wenn ein neues Information vom Pollingservice vorhanden sind.
        /// </summary>
        /// <param name="sender">Der Sender der Benachrichtigung.</param>
        /// <param name="topicMessage">Die Argumente für die Benachrichtigung.</param>
        [EventSubscription("topics://PeldeRel.Recognition.ClientHelper.NewInformationReceived")]
        public void OnNewInformationReceived(object sender, DataEventArgs<ITopicMessage> topicMessage)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this, topicMessage))
            {
                // Forwards the recognition client helper's notification as this class's refresh
                // event, so subscribers redraw the state column.
                FireNewTrayInformationReceived();
            }
        }

        /// <summary>
        /// Setzt das Ereignis NewTrayInformationReceived ab.
        /// </summary>
        private void FireNewTrayInformationReceived()
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            EventHandler tmpEvent = NewTrayInformationReceived;
            if (tmpEvent != null)
            {
                tmpEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Setzt das Ereignis NewFulltextForActiveDocument ab.
        /// </summary>
        private void FireNewFulltextForActiveDocument()
        {
            // Same copy-then-invoke pattern as FireNewTrayInformationReceived.
            EventHandler tmpEvent = NewFulltextForActiveDocument;
            if (tmpEvent != null)
            {
                tmpEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Wird ausgelöst, wenn ein Dokument im Viewer rotiert wurde.
        /// </summary>
        /// <param name="sender">Der Event-Auslöser.</param>
        /// <param name="e">Die rotierte Seite.</param>
        [EventSubscription("PeldeRel.Dokumentekorb.DocTrayGlobals.EventKeys.ViewerSaveImageRotation")]
        public void OnSaveRotatedImage(object sender, DataEventArgs<ImagePageInfo> e)
        {
            // Nothing is reset or re-analysed while the assistant is disabled.
            if (!Enabled)
            {
                return;
            }

            if ((e == null) || (e.Data == null) || (e.Data.Document == null))
            {
                return;
            }

            ITrayItem trayItem = e.Data.Document.CorrespondingTrayItem;
            if ((trayItem == null) || (trayItem.TrayDocument == null))
            {
                return;
            }

            // The whole container is considered because the container's summary depends on all
            // members; a standalone document forms a one-element list. ToList takes a snapshot
            // before states are cleared below.
            IList<ITrayDocument> trayDocs = trayItem.TrayDocument.Container != null
                ? trayItem.TrayDocument.Container.Documents.ToList()
                : new List<ITrayDocument> { trayItem.TrayDocument };
            // Only groups that already hold an analysed member are reset and sent again; documents
            // never analysed keep their state after rotation.
            if ((!InvoiceManager.IsDocumentAnalysable(trayItem.Application)) ||
                (!ContainsAnalyzedDocument(trayDocs)))
            {
                return;
            }

            // Clears every stored result tied to the old image: the container's combined text and
            // summary data, the document's text, and its analyser data in the store and in memory.
            DeleteContainerFulltext(trayItem);
            DeleteContainerAnalyzerData(trayItem.TrayDocument.Container);
            PublicTrayManager.DeleteFulltextFromDocument(trayItem.TrayDocument);

            PublicTrayManager.UpdateDocumentAnalyserData(
                trayItem.TrayDocument.Guid.GetValueOrDefault(),
                string.Empty);

            trayItem.TrayDocument.AnalyzerData = string.Empty;
            // In a container the members are re-checked through AnalyzeNotAnalyzedDocuments, which
            // skips those still in NoInformationData, Finalized or Error; a standalone document is
            // sent directly.
            if (trayItem.TrayDocument.Container != null)
            {
                trayItem.TrayDocument.Container.AnalyzerData = string.Empty;

                AnalyzeNotAnalyzedDocuments(trayDocs);
            }
            else
            {
                AnalyseTrayDocument(trayItem.TrayDocument);
            }

            // Raised after the requests so the tray shows the cleared state.
            FireNewTrayInformationReceived();
        }
        #endregion

        #region private methods

        ///<summary>
        /// Prüft, ob ein analysiertes Dokument vorhanden ist.
        ///</summary>
        /// <param name="trayDocuments">Zu analysierende Dokumente.</param>
        ///<returns>True - wenn vorhanden, False - sonst.</returns>
        private bool ContainsAnalyzedDocument(IList<ITrayDocument> trayDocuments)
        {
            // Only NoInformationData and Finalized count as analysed; Success, Waiting and Error
            // do not. Blank analyzer data is skipped, and an empty list returns false.
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                foreach (var trayDocument in trayDocuments)
                {
                    if (!string.IsNullOrWhiteSpace(trayDocument.AnalyzerData))
                    {
                        var wrappedAnalyzerData = AnalyserDataManager.DeserializeAnalyserData(trayDocument.AnalyzerData, false);
                        if (wrappedAnalyzerData.State == DocumentState.NoInformationData ||
                            wrappedAnalyzerData.State == DocumentState.Finalized)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Analysiert alle nicht analysierten Dokumente.
        /// </summary>
        /// <param name="trayDocuments">Zu analysierende Dokumente.</param>
        private void AnalyzeNotAnalyzedDocuments(IList<ITrayDocument> trayDocuments)
        {
            // Documents in NoInformationData, Finalized or Error are left alone; every other
            // state, such as Waiting or AnalysisPossible, leads to a request through
            // AnalyseTrayDocument, which applies its own Guid and application checks.
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                foreach (var trayDocument in trayDocuments)
                {
                    // Blank analyzer data is represented by a new AnalyserData, whose State is
                    // then tested like any deserialized one.
                    var analyzerData = new AnalyserData();
                    if (!string.IsNullOrWhiteSpace(trayDocument.AnalyzerData))
                    {
                        analyzerData = AnalyserDataManager.DeserializeAnalyserData(trayDocument.AnalyzerData, false);
                    }
                    if (analyzerData.State != DocumentState.NoInformationData &&
                        analyzerData.State != DocumentState.Finalized &&
                        analyzerData.State != DocumentState.Error)
                    {
                        AnalyseTrayDocument(trayDocument);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the combined fulltext of the container linked to a tray item: the container of a
        /// contained document, or the item's own container. A standalone document's own text is
        /// removed separately with DeleteFulltextFromDocument.
        /// </summary>
        private void DeleteContainerFulltext(ITrayItem trayItem)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                if (trayItem == null)
                {
                    return;
                }

                if (trayItem.TrayDocument != null && trayItem.TrayDocument.Container != null)
                {
                    PublicTrayManager.DeleteFulltextFromContainer(trayItem.TrayDocument.Container);
                }
                else if (trayItem.TrayContainer != null)
                {
                    PublicTrayManager.DeleteFulltextFromContainer(trayItem.TrayContainer);
                }
            }
        }

        /// <summary>
        /// Clears a container's summary analyzer data in memory and in the store, so
        /// SetContainerState rebuilds it from the members; a null container or already empty data
        /// needs no store update.
        /// </summary>
        private void DeleteContainerAnalyzerData(ITrayContainer trayContainer)
        {
            if (trayContainer == null || string.IsNullOrEmpty(trayContainer.AnalyzerData))
            {
                return;
            }

            trayContainer.AnalyzerData = string.Empty;
            PublicTrayManager.UpdateContainerAnalyserData(trayContainer);
        }

        /// <summary>
        /// Handles imports in two background tasks started with Task.Factory.StartNew; neither is
        /// awaited, and the analysis task starts only after the initial-state task has finished.
        /// </summary>
        private void ProcessTrayDocumentsAfterImport(IList<ITrayDocument> trayDocuments)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            using (new TraceScope(default(OPCode), "Import"))
            {
                // A null list ends here; an empty list still starts the state task, which then
                // only fires the refresh event.
                if (trayDocuments == null)
                {
                    Tracer.Information(Namespace.TraceCategory, "No documents to analyse");
                    return;
                }

                var initialStateTask = Task.Factory.StartNew(action => SetInitialStateOfDocuments(trayDocuments), null);

                // The switch is read when the import is handled: initial states are written even
                // while inactive, but no analysis request is sent.
                if (!IsFredActive)
                {
                    Tracer.Information(Namespace.TraceCategory, "Fred not active -> don't start analysis");
                    return;
                }

                initialStateTask.ContinueWith(task => AnalyseTrayDocuments(trayDocuments));
            }
        }

        private void AnalyseTrayDocuments(IList<ITrayDocument> trayDocuments)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                Tracer.Information(Namespace.TraceCategory, "Start analysis of {0} documents", trayDocuments.Count);

                // Only documents of analysable applications are sent; AnalyseTrayDocument checks
                // this again along with the Guid.
                foreach (var trayDocument in trayDocuments.Where(trayDocument =>
                InvoiceManager.IsDocumentAnalysable(trayDocument.Application)))
                {
                    AnalyseTrayDocument(trayDocument);
                }
            }
        }

        /// <summary>
        /// Writes the first visible state for imported documents: Waiting for analysable ones while
        /// active, AnalysisNotPossible for the rest regardless of the switch.
        /// </summary>
        private void SetInitialStateOfDocuments(IList<ITrayDocument> trayDocuments)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                Tracer.Information(Namespace.TraceCategory, "Set initial state for {0} documents", trayDocuments.Count);

                foreach (var trayDocument in trayDocuments)
                {
                    if (InvoiceManager.IsDocumentAnalysable(trayDocument.Application))
                    {
                        // Read again on the worker thread, so a toggle between import and this
                        // loop decides which documents get Waiting; analysable documents imported
                        // while inactive keep their analyzer data.
                        if (IsFredActive)
                        {
                            trayDocument.AnalyzerData = DocumentStateManager.GenerateAnalyseResultState(
                                DocumentState.Waiting, ErrorType.NoError);
                            // Both the in-memory document and the stored record for its Guid are
                            // updated; a missing Guid yields Guid.Empty.
                            PublicTrayManager.UpdateDocumentAnalyserData(trayDocument.Guid.GetValueOrDefault(), trayDocument.AnalyzerData);
                        }
                    }
                    else
                    {
                        trayDocument.AnalyzerData = DocumentStateManager.GenerateAnalyseResultState(
                            DocumentState.AnalysisNotPossible, ErrorType.NoError);
                        PublicTrayManager.UpdateDocumentAnalyserData(trayDocument.Guid.GetValueOrDefault(), trayDocument.AnalyzerData);
                    }
                }

                // Raised on the background task's thread once all states are written.
                FireNewTrayInformationReceived();
            }
        }

        private AutomationActionSetting GetActivateActionSetting()
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                // A new setting object is built on each call, so callers may change MenuGroup
                // without affecting each other.
                var action = new AutomationActionSetting();
                action.Key = "PeldeRel.Pea.Client.Base.Actions.ActivatePea";
                action.Shortcut = "Ctrl9";
                action.BeginGroup = true;
                action.Text = ResourceDataManager.Get<string>("ActivateFred_Text", "PeldeRel.Fred.ClientBase.Resources.Common");
                var activateActionIcon = ResourceDataManager.Get<Icon>("ActivatePea_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common");
                if (activateActionIcon != null)
                {
                    action.Icon = DpiDrawUtil.GetScaledImageFromIcon(activateActionIcon, new Size(16, 16));
                }

                // Running the action flips the switch; the status callback keeps the checked mark
                // in step with it.
                action.DoAction = OnActivationStateChanged;
                action.SetActionStatus = SetIconActionStatus;
                action.ButtonStyle = CommandBarControlTemplateStyle.IconAndText;
                return action;
            }
        }

        private AutomationActionSetting GetAnalyseActionSetting()
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                // Built the same way as the toggle, but bound to the selected documents instead of
                // a plain action.
                var action = new AutomationActionSetting();
                action.Key = "PeldeRel.Pea.Client.Base.Actions.AnalyseDocument";
                action.Shortcut = "CtrlR";
                action.BeginGroup = true;
                action.Text = ResourceDataManager.Get<string>("ContextMenuAnalyse_Text", "PeldeRel.Fred.ClientBase.Resources.Common");
                var activateActionIcon = ResourceDataManager.Get<Icon>("ContextMenuAnalyseIcon_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common");
                if (activateActionIcon != null)
                {
                    action.Icon = DpiDrawUtil.GetScaledImageFromIcon(activateActionIcon, new Size(16, 16));
                }

                // The action receives the selected tray documents and a status query for one tray
                // item.
                action.DoActionWithTrayDocuments = AnalyseTrayDocumentsFromContextMenu;
                action.SetActionStatusWithTrayDocument = SetAnalyseActionStatus;
                action.ButtonStyle = CommandBarControlTemplateStyle.IconOnly;
                return action;
            }
        }

        /// <summary>
        /// Expands a selection to whole containers: selecting A in a container holding A and B,
        /// plus standalone C, yields A, B and C once each.
        /// </summary>
        private void AnalyseTrayDocumentsFromContextMenu(IList<ITrayDocument> trayDocuments)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                IList<ITrayDocument> documentsToAnalyse = new List<ITrayDocument>();
                foreach (ITrayDocument trayDocument in trayDocuments)
                {
                    if (trayDocument.Container != null)
                    {
                        foreach (ITrayDocument containerDocument in trayDocument.Container.Documents)
                        {
                            // Contains keeps a document from being sent twice when several members
                            // of one container, or a member and its container, are selected.
                            if (!documentsToAnalyse.Contains(containerDocument))
                            {
                                documentsToAnalyse.Add(containerDocument);
                            }
                        }
                    }
                    else
                    {
                        if (!documentsToAnalyse.Contains(trayDocument))
                        {
                            documentsToAnalyse.Add(trayDocument);
                        }
                    }
                }
                // Documents of non-analysable applications are dropped here; AnalyseTrayDocument
                // would skip them as well.
                foreach (
                    ITrayDocument trayDocument in
                        documentsToAnalyse.Where(
                            trayDocument => InvoiceManager.IsDocumentAnalysable(trayDocument.Application)))
                {
                    AnalyseTrayDocument(trayDocument);
                }
            }
        }

        /// <summary>
        /// Common request path for imports, the context menu, the state-column button, regrouping
        /// and rotation; it clears stale results, builds the instruction and calls the service,
        /// writing failures back as Error.
        /// </summary>
        private void AnalyseTrayDocument(ITrayDocument trayDocument)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                // A Guid is required because the instruction and the error write-back both address
                // the document by it.
                if ((trayDocument == null) ||
                    (!trayDocument.Guid.HasValue) ||
                    (trayDocument.GetCachedFile() is null) ||
                    (!InvoiceManager.IsDocumentAnalysable(trayDocument.Application)))
                {
                    return;
                }

                // Clearing the container summary and both fulltexts before the request keeps
                // container row and viewer from showing results from before the change.
                DeleteContainerAnalyzerData(trayDocument.Container);

                DeleteContainerFulltext(trayDocument.CorrespondingTrayItem);
                PublicTrayManager.DeleteFulltextFromDocument(trayDocument);

                // Built even when no service is available, though it is only used when one is.
                var analyseInstruction = GetAnalyseInstruction(trayDocument);

                if (RecognitionService != null)
                {
                    Tracer.Information(Namespace.TraceCategory, "Analyse document {0}", analyseInstruction);
                    // Starts as NotExecuted so a communication exception leaves a non-success
                    // value and reaches the error write-back below.
                    DocumentAnalyseState returnState = DocumentAnalyseState.NotExecuted;
                    try
                    {
                        // The returned state is compared with Success; any other value marks the
                        // document Error with DdaNotAvailable.
                        returnState = RecognitionService.AnalyseDocumentAsync(analyseInstruction);
                    }
                    catch (RemoteServiceCommunicationException ex)
                    {
                        Tracer.Error(Namespace.TraceCategory, ex);
                        // Besides the traced error, the message from ShowDdaNotConfiguredMessage
                        // appears at most once per instance.
                        ShowDdaNotConfiguredMessage();
                    }
                    if (returnState != DocumentAnalyseState.Success)
                    {
                        SetAnalyserError(trayDocument.Guid.GetValueOrDefault(), ErrorType.DdaNotAvailable);
                    }
                }
                else
                {
                    // With no recognition service the document is marked Error with
                    // ConfigurationNotAvailable and the tray is refreshed.
                    SetAnalyserError(trayDocument.Guid.GetValueOrDefault(), ErrorType.ConfigurationNotAvailable);
                }
            }
        }

        /// <summary>
        /// Builds the request from the document's Guid, the path of its cached file and the user
        /// account, plus two operations that share the same database location.
        /// </summary>
        private AnalyseInstruction GetAnalyseInstruction(ITrayDocument trayDocument)
        {
            if (!trayDocument.Guid.HasValue)
            {
                return null;
            }

            var documentMetaData = new DocumentMetaData
            {
                Guid = trayDocument.Guid.Value,
                UncPath = trayDocument.GetCachedFile().FilePath,
                UserId = DocTrayApplicationUser.UserAccountIdentifier
            };

            // The component identifier and database file name are fixed values that locate the
            // tray database in GetDoctrayDataPathInformation.
            var analyseParameter = new AnalyseParameter
            {
                ComponentId = "K0005210",
                DataBaseName = "DOCTRAY.MDF",
                DocumentMetaData = documentMetaData
            };

            var dataPathInformation = GetDoctrayDataPathInformation(analyseParameter);

            // The synchronous operation runs the single step that sets the waiting state in the
            // tray database.
            var syncDdaOperation = GetSyncDdaOperation(dataPathInformation);

            // The asynchronous operation lists three steps: load the document from the tray
            // database, analyse it, and save the OCR result back.
            var asyncDdaOperation = GetAsyncDdaOperation(dataPathInformation);

            return new AnalyseInstruction
            {
                MetaData = documentMetaData,
                SyncOperation = syncDdaOperation,
                AsyncOperation = asyncDdaOperation
            };
        }

        private DdaOperation GetAsyncDdaOperation(DataPathInformation dataPathInformation)
        {
            // Nested collection initializers call Add on the RepositoryContent and
            // StepNamesToExecute collections of the new object instead of assigning new
            // collections.
            return new DdaOperation
            {
                RepositoryContent =
                {
                    dataPathInformation
                },
                StepNamesToExecute =
                {
                    Globals.PeaSteps.LoadDocumentFromDoctrayDb,
                    DdaSteps.AnalyseWithNuance,
                    Globals.PeaSteps.SaveOcrResultToDoctrayDb
                }
            };
        }

        private DdaOperation GetSyncDdaOperation(DataPathInformation dataPathInformation)
        {
            return new DdaOperation
            {
                RepositoryContent =
                {
                    dataPathInformation
                },
                StepNamesToExecute =
                {
                    Globals.PeaSteps.SetWaitingStateInDoctrayDbStep
                }
            };
        }

        private DataPathInformation GetDoctrayDataPathInformation(AnalyseParameter analyseParameter)
        {
            // The database file is located by combining the component's data path with the
            // database name, and the result is converted to a UNC path before it is sent.
            string doctrayDatabasePath = ClientHelper.GetDataPathOfComponent(analyseParameter.ComponentId);
            doctrayDatabasePath = System.IO.Path.Combine(doctrayDatabasePath, analyseParameter.DataBaseName);

            return new DataPathInformation
            {
                ApplicationName = "TORDEREL Dokumentenanalyse (Client)",
                ConnectionKey = "PeldeRel.Pea.RecognitionPlugIn.Connection",
                DatabaseFilename = ClientHelper.ConvertToUncPath(doctrayDatabasePath),
                User = "D_DOT_PGM"
            };
        }

        private void ShowDdaNotConfiguredMessage()
        {
            // Later failures are only traced; the flag set below keeps the message from repeating.
            if (ddaNotConfiguredShown)
            {
                return;
            }
            
            MessageManager.Show("FRE00003");
            ddaNotConfiguredShown = true;
        }


        /// <summary>
        /// Writes the Error state with the given error type to the stored record for the Guid and
        /// refreshes the tray; the in-memory document's AnalyzerData is not changed here.
        /// </summary>
        private void SetAnalyserError(Guid guid, ErrorType errorType)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this, guid, errorType))
            {
                Tracer.Error(Namespace.TraceCategory, "Analysis not possible. {0}", errorType);
                var serializedAnalyzerData = DocumentStateManager.GenerateAnalyseResultState(
                    DocumentState.Error, errorType);
                PublicTrayManager.UpdateDocumentAnalyserData(
                    guid,
                    serializedAnalyzerData);

                FireNewTrayInformationReceived();
            }
        }

        private void SetAnalyseActionStatus(CommandStatusQueryResult status, ITrayItem trayItem)
        {
            using (var methodTrace = Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                // A null status object is ignored.
                if (status == null)
                {
                    return;
                }

                // While disabled the action is hidden; Executable is not assigned in this case.
                if (!this.Enabled)
                {
                    status.Visible = false;
                }
                else if (trayItem != null)
                {
                    bool isAnalysable = false;
                    // A container is executable when at least one member belongs to an analysable
                    // application; the |= keeps any true value.
                    if (trayItem.IsContainer)
                    {
                        foreach (ITrayDocument trayDocument in trayItem.TrayContainer.Documents)
                        {
                            isAnalysable |= InvoiceManager.IsDocumentAnalysable(trayDocument.Application);
                        }
                    }
                    // For a document item its own application decides; for a container the loop
                    // result does.
                    status.Executable = isAnalysable || (trayItem.IsDocument && InvoiceManager.IsDocumentAnalysable(trayItem.TrayDocument.Application));
                }
                else
                {
                    // Without an item there is nothing to analyse.
                    status.Executable = false;
                }

                Tracer.SetMethodReturnValue(methodTrace, status.Executable);
            }
        }

        private void OnActivationStateChanged()
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                // Flips the switch through the setter, which also updates ActiveOnStartUp;
                // requests already sent are not affected, and the new value is read at the next
                // import.
                IsFredActive = !IsFredActive;
                Tracer.Information(Namespace.TraceCategory, "Change FReD activation to {0}", IsFredActive);

                TraceEvent.Trace(
                    OpCodes.PerfAnalyzerModule.Interaction,
                    IsFredActive ? "Client.Doctray.Actions.Activate" : "Client.Doctray.Actions.Deactivate");
            }
        }

        private void SetIconActionStatus(CommandStatusQueryResult status)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                if (status == null)
                {
                    return;
                }

                // The toggle is shown while enabled, can always be clicked, and is checked while
                // the switch is on.
                status.Visible = this.Enabled;
                status.Executable = true;
                status.IsChecked = IsFredActive;
            }
        }

        /// <summary>
        /// Setzt die Elemente der TrayBenutzerOberfläche.
        /// </summary>
        /// <param name="trayItem">Das betroffene Tray-Item.</param>
        /// <param name="detailedState">Der Status.</param>
        /// <param name="waitingText">Wartetext.</param>
        private void SetUiElements(
            ITrayItem trayItem,
            DetailedDocumentState detailedState,
            string waitingText = null)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                // Without a detailed state the row shows the error icon; IconText is left
                // unchanged.
                if (detailedState == null)
                {
                    Tracer.Information(Namespace.TraceCategory, "DocumentState not found.");
                    trayItem.AutomationState.Icon = AnalysisErrorOccurredImage;
                    return;
                }

                // Maps the state to icon, tooltip text and button behaviour on the item's
                // automation state.
                switch (detailedState.State)
                {
                    case DocumentState.Success:
                    case DocumentState.Finalized:
                    case DocumentState.NoInformationData:
                        // Contained documents keep their current row for success-like states, so
                        // when SetContainerState pushes member states only Error,
                        // AnalysisNotPossible and unknown states appear on member rows.
                        if (trayItem.IsDocument)
                        {
                            if (trayItem.TrayDocument != null)
                            {
                                if (trayItem.TrayDocument.Container != null)
                                {
                                    return;
                                }
                            }
                        }

                        trayItem.AutomationState.IconText =
                            ResourceDataManager.Get<string>("DocumentOcrCompleted_Text", "PeldeRel.Fred.ClientBase.Resources.Common");
                        trayItem.AutomationState.Icon = AnalyzedImage;

                        break;

                    case DocumentState.Waiting:
                        if (trayItem.IsDocument)
                        {
                            if (trayItem.TrayDocument != null)
                            {
                                if (trayItem.TrayDocument.Container != null)
                                {
                                    return;
                                }
                            }
                        }

                        // A waiting text, passed by SetContainerState as a percentage, replaces
                        // the text and leaves icon and tooltip as they were.
                        if (waitingText != null)
                        {
                            trayItem.AutomationState.Text = waitingText;
                        }
                        else
                        {
                            trayItem.AutomationState.IconText =
                                ResourceDataManager.Get<string>("DocumentWaiting_Text", "PeldeRel.Fred.ClientBase.Resources.Common");
                            trayItem.AutomationState.Icon = WaitForAnalysisImage;
                        }

                        break;

                    // Errors are shown on every row, including documents inside a container.
                    case DocumentState.Error:

                        trayItem.AutomationState.IconText =
                            ResourceDataManager.Get<string>("ErrorOcrRetrieval", "PeldeRel.Fred.ClientBase.Resources.Common");
                        trayItem.AutomationState.Icon = AnalysisErrorOccurredImage;

                        break;

                    case DocumentState.AnalysisPossible:
                        if (trayItem.IsDocument)
                        {
                            if (trayItem.TrayDocument != null)
                            {
                                if (trayItem.TrayDocument.Container != null)
                                {
                                    return;
                                }
                            }
                        }

                        trayItem.AutomationState.IconText =
                            ResourceDataManager.Get<string>("DocumentAnalysisPossible_Text", "PeldeRel.Fred.ClientBase.Resources.Common");
                        trayItem.AutomationState.Icon = AnalysisPossibleImage;

                        // AnalysisPossible turns the icon into a button whose click sends the
                        // document through AnalyseTrayDocument.
                        trayItem.AutomationState.IsButton = true;
                        trayItem.AutomationState.ButtonClicked = AnalyseTrayDocument;

                        break;

                    // Shown on every row, including contained documents, like Error.
                    case DocumentState.AnalysisNotPossible:

                        trayItem.AutomationState.IconText =
                            ResourceDataManager.Get<string>("DocumentAnalysisNotPossible_Text", "PeldeRel.Fred.ClientBase.Resources.Common");
                        trayItem.AutomationState.Icon = AnalysisNotPossibleImage;

                        break;

                    // Any other state clears the icon and its text.
                    default:
                        trayItem.AutomationState.IconText = string.Empty;
                        trayItem.AutomationState.Icon = null;
                        break;
                }

                Tracer.Information(Namespace.TraceCategory, "DocumentState: {0}; {1}", detailedState.State, trayItem.AutomationState.IconText);
            }
        }

        /// <summary>
        /// Setzt den Status für Container.
        /// </summary>
        /// <param name="trayItem">Das betroffene Tray-Item.</param>
        private void SetContainerState(ITrayItem trayItem)
        {
            using (Tracer.TraceMethod(Level.Operation, Namespace.TraceCategory, this))
            {
                // Without stored summary analyzer data the container's state is rebuilt from its
                // members; otherwise the stored summary is used and analysable stays true.
                ITrayContainer container = trayItem.TrayContainer;

                bool analysable = true;
                string watingText = null;
                DetailedDocumentState detailedState;

                // An empty container or one with a stored summary skips the rebuild and goes
                // straight to FillDocumentState.
                if (string.IsNullOrWhiteSpace(container.AnalyzerData) &&
                    container.Documents != null &&
                    container.Documents.Count > 0)
                {
                    // Priority among members, highest first: Waiting, AnalysisPossible, Error,
                    // AnalysisNotPossible, Success. Each case below raises mostImportantState only
                    // over lower-ranked values.
                    DocumentState mostImportantState = DocumentState.Success;
                    // Counts members whose state matched a case below; null states and others such
                    // as Finalized or NoInformationData are not counted.
                    int numberOfAnalysedDocuments = 0;
                    string errorAnalyzerData = null;
                    string notAnalysableAnalyzerData = null;

                    // Check if Container.AnalyzerData must be rebuild from Documents analyzerData
                    // (This is done if AnalyzerData is missing (e.g. old caches or the user put a file directly to the cache folder))
                    IList<DetailedDocumentState> detailedStates = new List<DetailedDocumentState>();
                    foreach (ITrayDocument document in container.Documents)
                    {
                        // One member from a non-analysable application makes the container
                        // non-analysable, unless a Waiting, AnalysisPossible or Error outcome
                        // below sets it back.
                        bool currentlyAnalysable = InvoiceManager.IsDocumentAnalysable(document.Application);
                        if (!currentlyAnalysable)
                        {
                            analysable = false;
                        }

                        DetailedDocumentState detailedDocState = ClientHelper.FillDocumentState(
                            document.AnalyzerData,
                            currentlyAnalysable);
                        detailedStates.Add(detailedDocState);
                        // A null state is still added so indices in detailedStates stay aligned
                        // with container.Documents for the member update below.
                        if (detailedDocState == null)
                        {
                            continue;
                        }

                        switch (detailedDocState.State)
                        {
                            // Error outranks AnalysisNotPossible and Success; the first erroneous
                            // member's analyzer data is kept for the container.
                            case DocumentState.Error:
                                if (mostImportantState != DocumentState.Waiting &&
                                    mostImportantState != DocumentState.AnalysisPossible)
                                {
                                    mostImportantState = DocumentState.Error;
                                }
                                if (string.IsNullOrEmpty(errorAnalyzerData))
                                {
                                    errorAnalyzerData = document.AnalyzerData;
                                }
                                numberOfAnalysedDocuments++;
                                break;
                            // The first non-analysable member's data is kept in the same way.
                            case DocumentState.AnalysisNotPossible:
                                if (mostImportantState != DocumentState.Waiting &&
                                    mostImportantState != DocumentState.AnalysisPossible &&
                                    mostImportantState != DocumentState.Error)
                                {
                                    mostImportantState = DocumentState.AnalysisNotPossible;
                                }

                                if (string.IsNullOrEmpty(notAnalysableAnalyzerData))
                                {
                                    notAnalysableAnalyzerData = document.AnalyzerData;
                                }

                                numberOfAnalysedDocuments++;
                                break;
                            // Waiting outranks everything and is set unconditionally.
                            case DocumentState.Waiting:
                                mostImportantState = DocumentState.Waiting;
                                numberOfAnalysedDocuments++;
                                break;
                            // AnalysisPossible yields only to Waiting.
                            case DocumentState.AnalysisPossible:
                                if (mostImportantState != DocumentState.Waiting)
                                {
                                    mostImportantState = DocumentState.AnalysisPossible;
                                }
                                numberOfAnalysedDocuments++;
                                break;
                            // Success only increases the count and leaves the initial Success
                            // priority untouched.
                            case DocumentState.Success:
                                numberOfAnalysedDocuments++;
                                break;
                        }
                    }

                    bool isContainerAnalyserDataSetFromDocuments = false;

                    switch (mostImportantState)
                    {
                        case DocumentState.Waiting:
                            container.AnalyzerData =
                                DocumentStateManager.GenerateAnalyseResultState(DocumentState.Waiting, ErrorType.NoError);

                            // The text shows the share of members not counted above: 4 members
                            // with 3 counted gives (4 - 3) * 100 / 4 = 25, shown as "25 %"; when
                            // all are counted no text is set and the wait icon is used.
                            if (numberOfAnalysedDocuments != container.Documents.Count)
                            {
                                int percentAnalysed =
                                    ((container.Documents.Count - numberOfAnalysedDocuments) * 100 / container.Documents.Count);
                                watingText = string.Format("{0} %", percentAnalysed);
                            }

                            // A waiting container is treated as analysable whatever its members'
                            // applications.
                            analysable = true;
                            break;

                        case DocumentState.AnalysisPossible:
                            container.AnalyzerData = DocumentStateManager.GenerateAnalyseResultState(
                                DocumentState.AnalysisPossible, ErrorType.NoError);
                            analysable = true;
                            break;

                        case DocumentState.Error:
                            if (!string.IsNullOrEmpty(errorAnalyzerData))
                            {
                                container.AnalyzerData = errorAnalyzerData;
                                // If not every member is in Error, for example one Error among
                                // three members, the contents differ and each member row gets its
                                // own state below.
                                isContainerAnalyserDataSetFromDocuments = !(detailedStates.Count(x => x != null && x.State == DocumentState.Error) ==
                                                                    detailedStates.Count);
                                analysable = true;
                            }
                            break;

                        // Same as Error: data from the first such member, and per-member rows
                        // unless all members share this state.
                        case DocumentState.AnalysisNotPossible:
                            if (!string.IsNullOrEmpty(notAnalysableAnalyzerData))
                            {
                                container.AnalyzerData = notAnalysableAnalyzerData;
                                isContainerAnalyserDataSetFromDocuments =
                                    !(detailedStates.Count(x => x.State == DocumentState.AnalysisNotPossible) ==
                                      detailedStates.Count);
                            }
                            break;

                        // With nothing above Success, including members all in uncounted states,
                        // the first member's analyzer data becomes the summary.
                        default:
                            // success
                            container.AnalyzerData = container.Documents[0].AnalyzerData;
                            break;
                    }

                    // Set document states if container content was not uniform
                    if (isContainerAnalyserDataSetFromDocuments)
                    {
                        // detailedStates[i] belongs to container.Documents[i] because both come
                        // from the same loop.
                        for (int i = 0; i < container.Documents.Count; i++)
                        {
                            SetUiElements(container.Documents[i].CorrespondingTrayItem, detailedStates[i]);
                        }
                    }
                }

                // The container row is then drawn from the summary, whether rebuilt above or
                // already stored.
                detailedState = ClientHelper.FillDocumentState(
                    container.AnalyzerData,
                    analysable);

                SetUiElements(trayItem, detailedState, watingText);
            }
        }

        /// <summary>
        /// Builds the list used by OnTrayItemsMerged to tell whether none, some or all merged
        /// sources were analysed.
        /// </summary>
        private IList<string> XmlFulltextList(IList<ITrayItem> trayItems)
        {
            IList<string> xmlFulltexts = new List<string>();

            foreach (ITrayItem trayItem in trayItems)
            {
                // Container items are skipped, so a merge involving one counts as partly analysed
                // even when all document items have text.
                if (trayItem.IsDocument)
                {
                    if (trayItem.TrayDocument != null)
                    {
                        var fulltext = PublicTrayManager.GetFulltext(trayItem.TrayDocument.FulltextId);

                        if (!string.IsNullOrEmpty(fulltext))
                        {
                            xmlFulltexts.Add(fulltext);
                        }
                    }
                }
            }

            return xmlFulltexts;
        }

        private void CompleteTrayItemAnalysis(ITrayItem trayItem)
        {
            // Used after a merge where only some sources had text: the merged document, and its
            // container if any, are marked AnalysisPossible and lose their text, so partial
            // results are not shown.
            var analyzedState = DocumentStateManager.GenerateAnalyseResultState(DocumentState.AnalysisPossible, ErrorType.NoError);

            PublicTrayManager.DeleteFulltextFromDocument(trayItem.TrayDocument);

            if (trayItem.TrayDocument.Container != null)
            {
                trayItem.TrayDocument.Container.AnalyzerData = analyzedState;

                // The container's combined text is removed and its new summary stored.
                PublicTrayManager.DeleteFulltextFromContainer(trayItem.TrayDocument.Container);
                PublicTrayManager.UpdateContainerAnalyserData(trayItem.TrayDocument.Container);
            }

            trayItem.TrayDocument.AnalyzerData = analyzedState;
            PublicTrayManager.UpdateDocumentAnalyserData(trayItem.TrayDocument.Guid.GetValueOrDefault(), analyzedState);

            // Since the merged document is now AnalysisPossible, AnalyzeNotAnalyzedDocuments sends
            // it, and any container member without a final state, to the service.
            List<ITrayDocument> documents = trayItem.TrayDocument.Container == null ?
                new List<ITrayDocument> { trayItem.TrayDocument }
                : trayItem.TrayDocument.Container.Documents.ToList();

            IList<ITrayDocument> analysableDocuments = documents;
            AnalyzeNotAnalyzedDocuments(analysableDocuments);

            // Refreshes the tray so the new states are drawn.
            FireNewTrayInformationReceived();
        }

        private void ResetAnalyserDataAfterMerge(IList<ITrayItem> trayItems, ITrayItem mergedTrayItem)
        {
            // Marks the merged result Finalized with no error, since its text is rebuilt from
            // analysed sources.
            var waitingStateData = DocumentStateManager.GenerateAnalyseResultState(
                DocumentState.Finalized,
                ErrorType.NoError);

            // The container is marked too, and its combined text removed, when a source document
            // came from a different container than the merged document's; if all sources were in
            // that container, nothing changes here.
            if (mergedTrayItem.TrayDocument != null &&
                mergedTrayItem.TrayDocument.Container != null &&
                trayItems.Any(trayItem => trayItem.TrayDocument != null &&
                                          !ReferenceEquals(trayItem.TrayDocument.Container,
                                              mergedTrayItem.TrayDocument.Container)))
            {
                mergedTrayItem.TrayDocument.Container.AnalyzerData = waitingStateData;

                PublicTrayManager.DeleteFulltextFromContainer(mergedTrayItem.TrayDocument.Container);
                PublicTrayManager.UpdateContainerAnalyserData(mergedTrayItem.TrayDocument.Container);

                mergedTrayItem.TrayDocument.AnalyzerData = waitingStateData;
                PublicTrayManager.UpdateDocumentAnalyserData(
                    mergedTrayItem.TrayDocument.Guid.GetValueOrDefault(),
                    waitingStateData);
            }
            else if (mergedTrayItem.TrayDocument != null &&
                     mergedTrayItem.TrayDocument.Container == null)
            {
                // A standalone merged document just gets the Finalized state, in memory and in the
                // store.
                mergedTrayItem.TrayDocument.AnalyzerData = waitingStateData;
                PublicTrayManager.UpdateDocumentAnalyserData(mergedTrayItem.TrayDocument.Guid.GetValueOrDefault(), waitingStateData);
            }
        }
        #endregion private methods
    }
}
