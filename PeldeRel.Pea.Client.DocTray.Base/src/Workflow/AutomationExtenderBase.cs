/*
 * Connects a document tray to an automatic recognition service. For each tray item it decides
 * which analysis icon, tooltip text and click handler to show, and it builds the menu,
 * context-menu and toolbar actions that start analysis or switch the PEA watcher on and off. It
 * also reacts to tray events such as import, deletion and page rotation. Collaborators are
 * resolved lazily from the work item's services or child work items and cached in private fields.
 * Start-up runs through InitPea, which hands licence allocation, automatic watcher start and
 * silent subject mapping to a background task kept in initPeaTask. A restart spans two calls:
 * RestartPea stops the watcher, and the later activation-changed event starts it again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using PeldeRel.Dokumentekorb.Public;
using ImportContext = PeldeRel.Dokumentekorb.Public.ImportContext;
using PeldeRel.Dokumentekorb.Public.Business;
using PeldeRel.Indi.Interface.Workflow;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
using PeldeRel.Pea.Client.DocTray.Base.Interface.Business;
using PeldeRel.Pea.Client.DocTray.Base.Interface.BusinessObject;
using PeldeRel.Pea.Client.DocTray.Base.Interface.Workflow;
using PeldeRel.Pea.OpCodes;
using PeldeRel.Recognition;
using PeldeRel.Recognition.ServiceContracts.BusinessObjects;
using PeldeRel.Recognition.ServiceContracts.Interfaces;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.CommandBars;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Pea.Client.DocTray.Base.Workflow
{
    /// <summary>
    /// The PEA automation extender logic.
    /// </summary>
    [WorkItem(typeof(IAutomationExtenderBase))]
    public class AutomationExtenderBase : UIWorkItem, IAutomationExtenderBase
    {
        #region fields

        /// <summary>
        /// Backing fields for the lazily resolved properties below; each stays null until its
        /// property is first read.
        /// </summary>
        private ITrayDocumentManager trayDocumentManager;
        private IRotationManager rotationManager;
        private IIconManager iconManager;
        private IPeaPlugInManager peaPlugInManager;
        private IPeaStateManager peaStateManager;
        private IPeaAnalyseManager peaAnalyseManager;
        private IPeaLicenseManager peaLicenseManager;
        private IPublicTrayManager publicTrayManager;
        private IDocTrayApplicationUser docTrayApplicationUser;
        private IMessageManager messageManager;
        private IMessagingManager messagingManager;
        private IResourceDataManager resourceDataManager;
        private IWorkItemManager workItemManager;
        private IIndiAutomationExtender indiAutomationExtender;
        private IClientHelper clientHelper;
        private IDiagnosticServices diagnosticServices;
        private IDocTrayFileSystemWatcherWorkItem docTrayFileSystemWatcherWorkItem;
        private IPeaSilentSubjectMappingWorkItem peaSilentSubjectMappingWorkItem;
        /// <summary>
        /// Set by RestartPea and cleared by OnPeaActivationChanged once the watcher has been
        /// started again. While true, the next deactivation event is treated as part of a restart
        /// rather than a plain switch-off.
        /// </summary>
        private bool restartProcessActive;
        /// <summary>
        /// Background start-up task created by InitPea. It stays null when IsPeaEnabled was false
        /// at that time, and OnTerminating sets it back to null.
        /// </summary>
        private Task initPeaTask;

        #endregion

        #region Services

        /// <summary>
        /// Each property looks up its service only while the cached field is null and stores the
        /// result, so later reads reuse the same instance; a null result would be looked up again
        /// on the next read.
        /// </summary>
        private ITrayDocumentManager TrayDocumentManager => trayDocumentManager ?? (trayDocumentManager = Services.Get<ITrayDocumentManager>(true));
        private IRotationManager RotationManager => rotationManager ?? (rotationManager = Services.Get<IRotationManager>(true));
        private IIconManager IconManager => iconManager ?? (iconManager = Services.Get<IIconManager>(true));
        private IPeaPlugInManager PeaPlugInManager => peaPlugInManager ?? (peaPlugInManager = Services.Get<IPeaPlugInManager>(true));
        private IPeaStateManager PeaStateManager => peaStateManager ?? (peaStateManager = Services.Get<IPeaStateManager>(true));
        private IPeaAnalyseManager PeaAnalyseManager => peaAnalyseManager ?? (peaAnalyseManager = Services.Get<IPeaAnalyseManager>(true));
        private IPeaLicenseManager PeaLicenseManager => peaLicenseManager ?? (peaLicenseManager = Services.Get<IPeaLicenseManager>(true));
        private IPublicTrayManager PublicTrayManager => publicTrayManager ?? (publicTrayManager = Services.Get<IPublicTrayManager>(true));
        /// <summary>
        /// Unlike its neighbours, this lookup passes no true argument to Services.Get.
        /// </summary>
        private IDocTrayApplicationUser DocTrayApplicationUser => docTrayApplicationUser ?? (docTrayApplicationUser = Services.Get<IDocTrayApplicationUser>());
        private IMessageManager MessageManager => messageManager ?? (messageManager = Services.Get<IMessageManager>(true));
        private IMessagingManager MessagingManager => messagingManager ?? (messagingManager = Services.Get<IMessagingManager>(true));
        private IResourceDataManager ResourceDataManager => resourceDataManager ?? (resourceDataManager = Services.Get<IResourceDataManager>(true));
        private IWorkItemManager WorkItemManager => workItemManager ?? (workItemManager = Services.Get<IWorkItemManager>(true));
        /// <summary>
        /// Resolved as a child work item of this one rather than from Services. The field holds an
        /// IIndiAutomationExtender, while the property exposes it only as IAutomationExtender,
        /// which is all ProcessTrayDocuments calls on it.
        /// </summary>
        private IAutomationExtender IndiAutomationExtender => indiAutomationExtender ?? (indiAutomationExtender = WorkItemManager.GetWorkItem<IIndiAutomationExtender>(this));
        private IClientHelper ClientHelper => clientHelper ?? (clientHelper = Services.Get<IClientHelper>(true));
        private IDiagnosticServices DiagnosticServices
        {
            get
            {
                // The diagnostic service comes from ClientHelper rather than from the service
                // container, and it is requested again on every read while still null. Callers
                // treat a null result as a reason to show message PEA00012 and stop.
                if (ClientHelper != null && diagnosticServices == null)
                {
                    diagnosticServices = ClientHelper.GetDiagnosticService();
                }
                return diagnosticServices;
            }
        }
        private IPeaSilentSubjectMappingWorkItem PeaSilentSubjectMappingWorkItem => peaSilentSubjectMappingWorkItem ?? (peaSilentSubjectMappingWorkItem = WorkItemManager.GetWorkItem<IPeaSilentSubjectMappingWorkItem>(this));

        #endregion

        /// <summary>
        /// After the base start-up, the watcher work item is resolved on first access through
        /// WorkItemManager, and the tray settings are copied to it.
        /// </summary>
        protected override void OnRunStarted()
        {
            base.OnRunStarted();
            DocTrayFileSystemWatcherWorkItem.CopyDocTraySettings();
        }

        /// <summary>
        /// Cleanup runs only when no handler cancelled termination. Messaging and the licence are
        /// released first. IsPeaChanging is then cleared and the watcher stopped. Finally the
        /// background start-up task is awaited and disposed.
        /// </summary>
        protected override void OnTerminating(CancelEventArgs args)
        {
            base.OnTerminating(args);
            if (args.Cancel)
            {
                return;
            }

            MessagingManager.DisposeMessaging(DocTrayApplicationUser.UserAccountIdentifier);
            PeaLicenseManager.FreeAllocatedPeaLicense();
            DocTrayFileSystemWatcherWorkItem.IsPeaChanging = false;
            DocTrayFileSystemWatcherWorkItem.StopPea();

            // Nothing more to clean up when InitPea never started the background task.
            if (initPeaTask == null)
            {
                return;
            }

            // The wait is limited to 5000 ms, so shutdown goes on even if start-up is still busy.
            // A task that is not in the Running state is not waited for at all.
            if (initPeaTask.Status == TaskStatus.Running)
            {
                initPeaTask.Wait(5000);
            }

            // Task.Dispose throws InvalidOperationException for a task that has not completed, for
            // example after the five-second wait ran out. That case is only traced, and the
            // reference is dropped anyway.
            try
            {
                initPeaTask.Dispose();
            }
            catch (InvalidOperationException error)
            {
                Tracer.Error(Namespace.TraceCategory, error);
            }

            initPeaTask = null;
        }

        #region IAutomationExtenderBase

        /// <summary>
        /// The same child work item receives StartPea, StopPea and ToggleFswState from this class,
        /// and callers of the interface reach it through this property.
        /// </summary>
        public IDocTrayFileSystemWatcherWorkItem DocTrayFileSystemWatcherWorkItem
            => docTrayFileSystemWatcherWorkItem ?? (docTrayFileSystemWatcherWorkItem = WorkItemManager.GetWorkItem<IDocTrayFileSystemWatcherWorkItem>(this));

        /// <summary>
        /// Gates the PEA features here: while false, it hides the activation toggle and, through
        /// SetAnalyseActionStatus, the analyse action; it also makes OnSaveRotatedImage skip its
        /// work and stops InitPea from starting the background task. GetPeaLicense sets it to false
        /// when no licence can be allocated.
        /// </summary>
        public bool IsPeaEnabled { get; set; }

        /// <summary>
        /// Documents imported from the tray go to the Indi extender, if one exists. Documents from
        /// the scanning service are analysed only while PEA is active. An empty or null list, or
        /// any other import context, leads to nothing.
        /// </summary>
        public void ProcessTrayDocuments(IList<ITrayDocument> trayDocuments, ImportContext importContext)
        {
            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                if (trayDocuments == null || trayDocuments.Count < 1)
                {
                    return;
                }

                if (importContext== ImportContext.DocTray)
                {
                    IndiAutomationExtender?.ProcessTrayDocuments(trayDocuments, importContext);
                }

                // Example: a DocTray import with PEA active is passed to the Indi extender and
                // then returns here, because its context is not ScanningService.
                if (!PeaStateManager.IsPeaActive || importContext != ImportContext.ScanningService)
                {
                    return;
                }

                TrayDocumentManager.AnalyseTrayDocuments(trayDocuments);
            }
        }

        /// <summary>
        /// Derives the icon, tooltip text and optional click behaviour for one tray item from its
        /// stored analyser data. Items without a document, or whose analyser data is not of the PEA
        /// type, keep whatever automation state they already had.
        /// </summary>
        public void SetDocumentState(ITrayItem trayItem)
        {
            

            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                if (trayItem?.TrayDocument == null)
                {
                    return;
                }

                if (!TrayDocumentManager.IsAnalyserDataTypePea(trayItem.TrayDocument))
                {
                    return;
                }

                var trayItemApp = trayItem.Application;


                // Whether the item's application can be analysed is combined with the stored
                // analyser data to produce the state that is displayed.
                var isAnalysable = PeaAnalyseManager.IsDocumentAnalysable(trayItemApp);
                var documentState = ClientHelper.FillDocumentState(trayItem.TrayDocument.AnalyzerData, isAnalysable);

                // The button behaviour is reset first, so only the Possible case below ends with a
                // clickable icon.
                trayItem.AutomationState.IsButton = false;
                trayItem.AutomationState.ButtonClicked = null;

                // A null state shows the error icon but returns before IconText is set, so the
                // previous tooltip text stays.
                if (documentState == null)
                {
                    trayItem.AutomationState.Icon = IconManager.AnalysisErrorOccurredImage;
                    return;
                }

                switch (documentState.State)
                {
                    // Epbat is displayed exactly like Analysed.
                    case DocumentState.AnalysisCompleted:
                    case DocumentState.Epbat:
                        trayItem.AutomationState.Icon = IconManager.AnalyzedImage;
                        trayItem.AutomationState.IconText = ResourceDataManager.Get<string>("DocumentAnalysed_Text", "PeldeRel.Pea.Client.Base.Resources.Common");
                        break;
                    case DocumentState.Waiting:
                        trayItem.AutomationState.Icon = IconManager.WaitForAnalysisImage;
                        trayItem.AutomationState.IconText = ResourceDataManager.Get<string>("DocumentWaiting_Text", "PeldeRel.Pea.Client.Base.Resources.Common");
                        break;
                    // Errors show the state's own text instead of a resource string.
                    case DocumentState.Error:
                        trayItem.AutomationState.Icon = IconManager.AnalysisErrorOccurredImage;
                        trayItem.AutomationState.IconText = documentState.StateText;
                        break;
                    // Only this state turns the icon into a button; clicking it analyses that
                    // single document through OnPeaButtonClicked.
                    case DocumentState.AnalysisPossible:
                        trayItem.AutomationState.Icon = IconManager.AnalysisPossibleImage;
                        trayItem.AutomationState.IsButton = true;
                        trayItem.AutomationState.ButtonClicked = OnPeaButtonClicked;
                        trayItem.AutomationState.IconText = ResourceDataManager.Get<string>("DocumentAnalysisPossible_Text", "PeldeRel.Pea.Client.Base.Resources.Common");
                        break;
                    case DocumentState.AnalysisNotPossible:
                        trayItem.AutomationState.Icon = IconManager.AnalysisNotPossibleImage;
                        trayItem.AutomationState.IconText = ResourceDataManager.Get<string>("DocumentAnalysisNotPossible_Text", "PeldeRel.Pea.Client.Base.Resources.Common");
                        break;
                    // Unknown states clear both the icon and the text.
                    default:
                        trayItem.AutomationState.Icon = null;
                        trayItem.AutomationState.IconText = string.Empty;
                        break;
                }
            }
        }

        /// <summary>
        /// Removes deleted documents from the diagnostic service's queue by Guid, skipping
        /// documents without one. A null list is rejected by Guard before anything is done. When
        /// DiagnosticServices is null, nothing is removed.
        /// </summary>
        public void OnTrayDocumentsDeleted(IList<ITrayDocument> trayDocuments)
        {
            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                Guard.ArgumentNotNull(trayDocuments, nameof(trayDocuments));

                // A communication failure is traced and ends the loop, so the documents after the
                // failing one are not removed from the queue.
                try
                {
                    foreach (var trayDocument in trayDocuments.Where(td => td.Guid != null))
                    {
                        DiagnosticServices?.DeleteFromQueue(trayDocument.Guid.GetValueOrDefault());
                    }
                }
                catch (RemoteServiceCommunicationException error)
                {
                    Tracer.Error(Namespace.TraceCategory, error);
                }                
            }
        }

        /// <summary>
        /// The context menu offers only the analyse action, without a menu group.
        /// </summary>
        public List<AutomationActionSetting> GetContextMenuEntries()
        {
            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                var analyseActionSetting = GetAnalyseActionSetting();
                return new List<AutomationActionSetting> { analyseActionSetting };
            }
        }

        /// <summary>
        /// The toolbar offers only the activation toggle.
        /// </summary>
        public AutomationActionSetting GetToolbarButtonSettings()
        {
            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                return GetActivateActionSetting();
            }
        }

        public List<AutomationActionSetting> GetMenuEntries()
        {
            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                // Both builders return new objects on every call, so setting MenuGroup here does
                // not affect the settings handed out by the other getters. The toggle comes first
                // in the returned list.
                var analyseActionSetting = GetAnalyseActionSetting();
                analyseActionSetting.MenuGroup = "Edit.Group";

                var peaActionSetting = GetActivateActionSetting();
                peaActionSetting.MenuGroup = "Others.Group";

                return new List<AutomationActionSetting> { peaActionSetting, analyseActionSetting };
            }
        }

        /// <summary>
        /// Provide the automation settings hints.
        /// </summary>
        public AutomationSettingsHints GetAutomationSettingsHints(bool visible)
        {
            // The hint texts are loaded from the common resource set on every call, and visible is
            // passed through unchanged.
            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                var hints = new AutomationSettingsHints
                {
                    Visible = visible,
                    HintDelete = ResourceDataManager.Get<string>("SettingsHintDelete_Text", "PeldeRel.Pea.Client.Base.Resources.Common"),
                    HintTransferData = ResourceDataManager.Get<string>("SettingsHintTransferData_Text", "PeldeRel.Pea.Client.Base.Resources.Common")
                };

                return hints;
            }
        }

        /// <summary>
        /// Steps run in order: optional Indi plug-in loading, stopping a watcher that is already
        /// running, and initialising messaging for the current user. Only then does the background
        /// start-up begin, and only if IsPeaEnabled is true, so that flag must be set before the
        /// call. The licence check runs later on the background thread and may switch the flag off.
        /// </summary>
        public void InitPea(PeaInitConfiguration peaInitConfiguration)
        {
            if (PeaPlugInManager.IsIndiEnabled())
            {
                PeaPlugInManager.LoadIndiPlugIn();
            }

            if (PeaStateManager.IsPeaRunning)
            {
                DocTrayFileSystemWatcherWorkItem.StopPea();
            }

            MessagingManager.Initialize(DocTrayApplicationUser.UserAccountIdentifier);

            if (IsPeaEnabled)
            {
                // StartNew with a state object runs the private InitPea(object) overload on a
                // thread-pool thread. The task is kept so OnTerminating can wait for and dispose
                // it. A second call replaces the reference without waiting for the earlier task.
                initPeaTask = Task.Factory.StartNew(InitPea, peaInitConfiguration);
            }
        }

        /// <summary>
        /// Only stops the watcher. The restart completes in OnPeaActivationChanged when the
        /// deactivation event arrives with restartProcessActive set.
        /// </summary>
        public void RestartPea()
        {
            restartProcessActive = true;
            DocTrayFileSystemWatcherWorkItem.StopPea();
        }

        #endregion

        #region eventsubscription

        /// <summary>
        /// Rotates the geometries with the given angle after the selected document got saved.
        /// </summary>
        [EventSubscription("PeldeRel.Dokumentekorb.DocTrayGlobals.EventKeys.ViewerSaveImageRotation")]
        public void OnSaveRotatedImage(object sender, DataEventArgs<ImagePageInfo> e)
        {
            // The analyser data XML is deserialised. Every geometry of every alternative of every
            // item is then rotated by the page angle against the document size after rotation. The
            // result is written back to the document and to the public tray manager.
            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                if (!IsPeaEnabled)
                {
                    return;
                }

                var imagePageInfo = e.Data;
                // Missing or empty analyser data means there are no recognised regions to rotate.
                var analyzerData = imagePageInfo?.Document.AnalyzerData;
                if (string.IsNullOrEmpty(analyzerData))
                {
                    return;
                }

                var serializer = new XmlSerializer(typeof (AnalyserData));
                using (var reader = new StringReader(analyzerData))
                {
                    var analyserData = (AnalyserData) serializer.Deserialize(reader);
                    // With no items, the stored XML is left as it is and the tray manager is not
                    // updated.
                    if (analyserData.Item.Count == 0)
                    {
                        return;
                    }

                    // The size after rotation is taken once, before any geometry is rotated, and
                    // shared by all of them.
                    var newSize = RotationManager.GetDocumentSizeAfterRotation(imagePageInfo.Document);

                    foreach (var geometry in analyserData.Item.SelectMany(item => item.Alternative.SelectMany(alternative => alternative.Geometries)))
                    {
                        RotationManager.RotateGeometry(geometry, imagePageInfo.RotationAngle, newSize);
                    }

                    // The rotated object graph is serialised back to XML and stored on the
                    // document as a string.
                    using (var ms = new MemoryStream())
                    {
                        serializer.Serialize(ms, analyserData);
                        ms.Seek(0, SeekOrigin.Begin);

                        var doc = new XmlDocument();
                        doc.Load(ms);

                        imagePageInfo.Document.AnalyzerData = doc.InnerXml;
                    }
                }

                // Reached only after the rotation was applied; the updated XML is handed to the
                // public tray manager under the document's Guid.
                PublicTrayManager.UpdateDocumentAnalyserData(imagePageInfo.Document.Guid.GetValueOrDefault(), imagePageInfo.Document.AnalyzerData);
            }
        }

        /// <summary>
        /// Runs on a background thread. A false value while a restart is pending starts the watcher
        /// again and clears the flag, leaving IsPeaChanging unchanged until the next activation
        /// event. Every other event ends the changing state, which re-enables the toolbar toggle
        /// through SetPeaIconActionStatus.
        /// </summary>
        [EventSubscription("topics://PeldeRel.Dokumentekorb.Business.PeaActivationChanged", ThreadOption.Background)]
        public void OnPeaActivationChanged(object sender, DataEventArgs<bool> e)
        {
            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                if (!e.Data && restartProcessActive)
                {
                    DocTrayFileSystemWatcherWorkItem.StartPea();
                    restartProcessActive = false;
                    return;
                }

                DocTrayFileSystemWatcherWorkItem.IsPeaChanging = false;                
            }
        }

        #endregion

        #region private Methods

        /// <summary>
        /// Click handler for the Possible icon. It checks the database version and the diagnostic
        /// service, showing a message and stopping if either fails, before analysing the single
        /// document. A RemoteServiceException during analysis is traced and reported with message
        /// PEA00012.
        /// </summary>
        private void OnPeaButtonClicked(ITrayDocument trayDocument)
        {
            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                if (!PeaStateManager.IsDbVersionOk())
                {
                    MessageManager.Show(this, "PeldeRel.Pea.Client.Base.Messages.PEA00011");
                    return;
                }

                if (DiagnosticServices == null)
                {
                    MessageManager.Show(this, "PeldeRel.Pea.Client.Base.Messages.PEA00012");
                    return;
                }

                try
                {
                    TraceEvent.Trace(PerfAnalyzerModule.Interaction, "Client.DocTray.Actions.AnalyseDocument.Button");
                    TrayDocumentManager.AnalyseTrayDocument(trayDocument);
                }
                catch (RemoteServiceException error)
                {
                    Tracer.Error(Namespace.TraceCategory, error);
                    MessageManager.Show("PeldeRel.Pea.Client.Base.Messages.PEA00012");
                    return;
                }
            }
        }

        /// <summary>
        /// Builds a new analyse action on every call, with shortcut string CtrlR. The icon is
        /// scaled to 16 by 16 only when the resource exists; otherwise the action has no icon.
        /// Execution and enabled state are wired to AnalyseTrayDocuments and
        /// SetAnalyseActionStatus.
        /// </summary>
        private AutomationActionSetting GetAnalyseActionSetting()
        {
            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                var setting = new AutomationActionSetting
                {
                    Key = "PeldeRel.Pea.Client.Base.Actions.AnalyseDocument",
                    Shortcut = "CtrlR",
                    BeginGroup = true,
                    Text = ResourceDataManager.Get<string>("ContextMenuAnalyse_Text", "PeldeRel.Pea.Client.Base.Resources.Common")
                };

                var icon = ResourceDataManager.Get<Icon>("ContextMenuAnalyseIcon_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common");
                if (icon != null)
                {
                    setting.Icon = DpiDrawUtil.GetScaledImageFromIcon(icon, new Size(16, 16));
                }

                setting.DoActionWithTrayDocuments = AnalyseTrayDocuments;
                setting.SetActionStatusWithTrayDocument = SetAnalyseActionStatus;

                setting.ButtonStyle = CommandBarControlTemplateStyle.ImageForInlineMenu;

                return setting;
            }
        }

        /// <summary>
        /// The action is hidden while PEA is disabled and not executable when no item is selected.
        /// It is executable when a container holds at least one document that is analysable and
        /// carries PEA analyser data, or when the item is itself such a document.
        /// </summary>
        private void SetAnalyseActionStatus(CommandStatusQueryResult status, ITrayItem trayItem)
        {
            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                if (status == null)
                {
                    return;
                }

                if (!IsPeaEnabled)
                {
                    status.Visible = false;
                    return;
                }

                if (trayItem == null)
                {
                    status.Executable = false;
                    return;
                }

                var analyseExecutable = false;
                // Example: in a container of three documents where only the second qualifies, the
                // loop skips the first, stops at the second and enables the action.
                if (trayItem.IsContainer)
                {
                    foreach (var document in trayItem.TrayContainer.Documents)
                    {
                        if (!TrayDocumentManager.IsAnalysisPossibleOnTrayDocument(document) || !TrayDocumentManager.IsAnalyserDataTypePea(document))
                        {
                            continue;
                        }

                        analyseExecutable = true;
                        break;
                    }
                }

                status.Executable = analyseExecutable || (trayItem.IsDocument && TrayDocumentManager.IsAnalysisPossibleOnTrayDocument(trayItem.TrayDocument) && TrayDocumentManager.IsAnalyserDataTypePea(trayItem.TrayDocument));
            }
        }

        /// <summary>
        /// Builds a new activation toggle on every call, with shortcut string Ctrl9. Its visible,
        /// enabled and checked state comes from SetPeaIconActionStatus, and clicking it calls
        /// OnActivationStateChanged.
        /// </summary>
        private AutomationActionSetting GetActivateActionSetting()
        {
            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                var activateSetting = new AutomationActionSetting
                {
                    Key = "PeldeRel.Pea.Client.Base.Actions.ActivatePea",
                    Shortcut = "Ctrl9",
                    BeginGroup = true,
                    Text = ResourceDataManager.Get<string>("ActivatePea_Text", "PeldeRel.Pea.Client.Base.Resources.Common")
                };

                var icon = ResourceDataManager.Get<Icon>("ActivatePea_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common");
                if (icon != null)
                {
                    activateSetting.Icon = DpiDrawUtil.GetScaledImageFromIcon(icon, new Size(16, 16));
                }

                activateSetting.DoAction = OnActivationStateChanged;
                activateSetting.SetActionStatus = SetPeaIconActionStatus;

                activateSetting.ButtonStyle = CommandBarControlTemplateStyle.ImageAndButtonForToolStrip;

                return activateSetting;
            }
        }

        private void AnalyseTrayDocuments(IList<ITrayDocument> trayTrayDocuments)
        {
            TrayDocumentManager.AnalyseTrayDocuments(trayTrayDocuments);
        }

        /// <summary>
        /// Toggling needs the diagnostic service. Without it the user sees PEA00012 and the watcher
        /// state stays unchanged.
        /// </summary>
        private void OnActivationStateChanged()
        {
            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                if (DiagnosticServices == null)
                {
                    MessageManager.Show(this, "PeldeRel.Pea.Client.Base.Messages.PEA00012");
                    return;
                }

                DocTrayFileSystemWatcherWorkItem.ToggleFswState();
            }
        }

        /// <summary>
        /// The toggle is shown only while PEA is enabled, is not executable while a switch is in
        /// progress, and appears checked while PEA is active.
        /// </summary>
        private void SetPeaIconActionStatus(CommandStatusQueryResult status)
        {
            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                if (status == null)
                {
                    return;
                }

                status.Visible = IsPeaEnabled;
                status.Executable = !DocTrayFileSystemWatcherWorkItem.IsPeaChanging;
                status.IsChecked = PeaStateManager.IsPeaActive;
            }
        }

        /// <summary>
        /// Runs on the background task. The licence check comes first because it can set
        /// IsPeaEnabled to false, which then prevents the automatic start below. Silent subject
        /// mapping runs regardless of the licence result, unless the tray serves a foreign system.
        /// </summary>
        private void InitPea(object peaInitConfiguration)
        {
            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                // A state object of any other type ends the task without doing anything.
                var initConfiguration = peaInitConfiguration as PeaInitConfiguration;
                if (initConfiguration == null)
                {
                    return;
                }

                if (initConfiguration.DoLicenseCheck)
                {
                    GetPeaLicense();
                }

                if (IsPeaEnabled && initConfiguration.StartPeaAutomatically)
                {
                    TraceEvent.Trace(PerfAnalyzerModule.Interaction, "Client.DocTray.Startup.FileSystemWatcherAutomatically");
                    DocTrayFileSystemWatcherWorkItem.StartPea();
                }

                if (!PeaPlugInManager.IsDocTrayForForeignSystem())
                {
                    PeaSilentSubjectMappingWorkItem.DoSilentMapping();
                }
            }
        }

        /// <summary>
        /// When no licence can be allocated, IsPeaEnabled becomes false. That hides the actions and
        /// stops the automatic watcher start that follows in InitPea.
        /// </summary>
        private void GetPeaLicense()
        {
            using (Tracer.TraceMethod(this, Namespace.TraceCategory))
            {
                IMessageObject message;
                if (!PeaLicenseManager.TryAllocatePeaLicense(out message))
                {
                    IsPeaEnabled = false;
                }
            }
        }

        #endregion
    }
}
