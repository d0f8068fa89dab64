/*
 * The main work item of MasterDataTransfer.exe (the shell's plug-in adds and runs it). It reads the command line
 * (CommandLineParameters). Without a batch switch it shows the start page in the shell workspace, telling it through
 * State whether the command-line help ("?") or the wizard is wanted. With /BATCH it runs the transfer once the shell's
 * message loop runs: GESAMT transfers the document types (outbound types, outbound and inbound document types) through
 * their managers into the DMS, each writing the protocol, and then the shell closes. Errors go to the master-data
 * transfer's unhandled-exception handler.
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer
{
    using System;
    using System.Windows.Forms;
    using Torderel.Framework.Messages;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.PresentationModel.SmartParts;
    using Torderel.Framework.PresentationModel.Workspaces;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes;
    using Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.Services;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    public class MasterDataTransferOrchestratorWorkItem : UIWorkItem
    {
        public const string ShowHelpStateKey = "Torderel.PeldeRel.AppComponents.MasterDataTransfer.StateKeys.ContentWorkItem.ShowHelp";

        public const string StartPageViewKey = "Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer.StartPageView";

        private const string Title = "PELDEREL classic Stammdatenübernahme";

        protected override void OnRunStarted()
        {
            using (DmsRecorder.RecordScope(Reasons.StartUp, MasterDataTransferOrchestratorWorkItemModule.OnRunStarted, null, Namespace.TraceCategory, this))
            {
                base.OnRunStarted();
                DmsMasterDataTransferUnhandledExceptionHandler.Init(this.Services.Get<IMessageManager>(false), Title, this.RootWorkItem);
                var parameters = new CommandLineParameters(Environment.GetCommandLineArgs());
                this.State[ShowHelpStateKey] = parameters.ShowHelp;
                if (parameters.RunBatch)
                {
                    this.MainSynchronizationContext.Post(_ => this.RunBatch(parameters), null);
                }
                else
                {
                    this.MainSynchronizationContext.Post(_ => this.ShowStartPage(), null);
                }
            }
        }

        private void ShowStartPage()
        {
            try
            {
                var view = this.Services.Get<ISmartPartManager>(true).AddNewSmartPart(StartPageViewKey, StartPageViewKey, this);
                this.Workspaces[ShellApplication<UIWorkItem>.ShellWorkspaceName].Show(view.PlatformObject);
            }
            catch (Exception ex)
            {
                DmsMasterDataTransferUnhandledExceptionHandler.HandleException(ex, null, this, MasterDataTransferOrchestratorWorkItemModule.ShowStartPage, Namespace.TraceCategory);
            }
        }

        private void RunBatch(CommandLineParameters parameters)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.BusinessOperations, MasterDataTransferOrchestratorWorkItemModule.RunBatch, null, Namespace.TraceCategory, this))
            {
                try
                {
                    if (parameters.Complete)
                    {
                        var result = this.Services.Get<IOutboundTypeMasterDataTransferManager>(true).ExecuteMasterDataTransfer(null);
                        if (result.CheckContinueWorkAllowed())
                        {
                            result = this.Services.Get<IOutboundDocumentTypeMasterDataTransferManager>(true).ExecuteMasterDataTransfer(null);
                        }

                        if (result.CheckContinueWorkAllowed())
                        {
                            result = this.Services.Get<IInboundDocumentTypeMasterDataTransferManager>(true).ExecuteMasterDataTransfer(null);
                        }

                        scope.RecordInformation("Batch transfer ended: {0}; protocol: {1}", result.ResultCode, this.Services.Get<IProtocolMasterDataTransferManager>(true).ProtocolLocation);
                    }
                }
                catch (Exception ex)
                {
                    DmsMasterDataTransferUnhandledExceptionHandler.HandleException(ex, null, this, MasterDataTransferOrchestratorWorkItemModule.RunBatch, Namespace.TraceCategory);
                }
                finally
                {
                    (this.Services.Get<IShellWorkspace>(false)?.MainWindow.PlatformObject as Form)?.Close();
                }
            }
        }
    }
}
