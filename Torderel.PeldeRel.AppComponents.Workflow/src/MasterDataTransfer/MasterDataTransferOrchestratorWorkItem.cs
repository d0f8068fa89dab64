/*
 * The main work item of MasterDataTransfer.exe (the shell's plug-in adds and runs it). It reads the command line
 * (CommandLineParameters). Without a batch switch it shows the start page in the shell workspace, telling it through
 * State whether the command-line help ("?") or the wizard is wanted. With /BATCH it runs the transfer once the shell's
 * message loop runs: GESAMT transfers the document types (outbound types, outbound and inbound document types) through
 * their managers into the DMS, each writing the protocol, and then the shell closes. The switches of the new mode
 * (/MANDANTEN, /AUFTRAEGE[_GEAENDERT], /AKTEN[_GEAENDERT]) run the master-data transfer manager over the clients,
 * orders (all or the changed ones) and case files (all or the changed ones) instead. Errors go to the master-data
 * transfer's unhandled-exception handler. It also runs the single transfers other components ask for (one client, a
 * client and one of its orders, one case file; registered as IMasterDataTransferOrchestratorWorkItem by the plug-in).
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
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.MasterDataTransfer;
    using Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.OpCodes;
    using Torderel.PeldeRel.AppComponents.Workflow.MasterDataTransfer.Services;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    public class MasterDataTransferOrchestratorWorkItem : UIWorkItem, IMasterDataTransferOrchestratorWorkItem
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
                    else if (parameters.ClientsNew || parameters.OrdersNew || parameters.ChangedOrdersNew || parameters.CaseFilesNew || parameters.ChangedCaseFilesNew)
                    {
                        var options = new DataTransferOptions
                        {
                            Clients = parameters.ClientsNew,
                            Orders = parameters.OrdersNew || parameters.ChangedOrdersNew,
                            CaseFiles = parameters.CaseFilesNew || parameters.ChangedCaseFilesNew,
                        };
                        options.FilterOrders.NoFilter = !parameters.ChangedOrdersNew;
                        options.FilterOrders.ChangesSinceLastTransfer = parameters.ChangedOrdersNew;
                        options.FilterCaseFiles.NoFilter = !parameters.ChangedCaseFilesNew;
                        options.FilterCaseFiles.ChangesSinceLastTransfer = parameters.ChangedCaseFilesNew;
                        var result = this.Services.Get<IMasterDataTransferManager>(true).ExecuteMasterDataTransfer(null, options);
                        scope.RecordInformation("Batch transfer ended: clients {0}, orders {1}, case files {2}; protocol: {3}", result.ClientResult.ResultCode, result.OrderResult.ResultCode, result.CaseFileResult.ResultCode, result.ReportPath);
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

        public TransferResult RunMasterDataTransferSingleClientOnly(Guid clientGuid, bool showUi)
        {
            var options = new DataTransferOptions { Clients = true };
            options.SetFilterSpecificClientGuid(clientGuid, true);
            return this.RunSingle(options, r => r.ClientResult);
        }

        public TransferResult RunMasterDataTransferSingleClientAndOrder(Guid clientGuid, string yearNumber, bool showUi)
        {
            var options = new DataTransferOptions { Clients = true, Orders = true };
            options.SetFilterSpecificClientGuid(clientGuid, true);
            options.FilterOrders.NoFilter = false;
            options.FilterOrders.SpecificOrder = true;
            options.FilterOrders.SearchYearNumber = yearNumber;
            return this.RunSingle(options, r => r.OrderResult);
        }

        public TransferResult RunMasterDataTransferSingleCaseFile(Guid caseFileGuid, bool showUi)
        {
            var options = new DataTransferOptions { CaseFiles = true, RefreshReferencedDataFromDataProvider = true };
            options.FilterCaseFiles.NoFilter = false;
            options.FilterCaseFiles.SpecificCaseFile = true;
            options.FilterCaseFiles.SearchGuid = caseFileGuid;
            return this.RunSingle(options, r => r.CaseFileResult);
        }

        /// <summary>Runs one single transfer; its result is the kind's, after the results of the kinds before it.</summary>
        private TransferResult RunSingle(DataTransferOptions options, Func<DataTransferResult, TransferResult> kind)
        {
            using (DmsRecorder.RecordScope(Reasons.BusinessOperations, MasterDataTransferOrchestratorWorkItemModule.RunSingle, null, Namespace.TraceCategory, this))
            {
                var dataTransferResult = this.Services.Get<IMasterDataTransferManager>(true).ExecuteMasterDataTransfer(null, options);
                var result = new TransferResult();
                result.AddSubResult(dataTransferResult.ClientResult);
                result.AddSubResult(dataTransferResult.OrderResult);
                result.AddSubResult(dataTransferResult.CaseFileResult);
                var own = kind(dataTransferResult);
                result.SetCounts(own.CountTotal, own.CountSuccessful);
                return result;
            }
        }
    }
}
