/*
 * The master-data transfer as a whole. CheckValidEnvironmentForMasterDataTransfer: the DMS names the master data system
 * it takes its master data from (SysTorderel; none or undefined refuses). ExecuteMasterDataTransfer runs the kinds the
 * options take in the order they reference each other: the companies with their structure (whose result the wizard's
 * result page shows; where referenced data is refreshed from the source, the cache manager transfers each company on
 * demand instead), then clients, then orders, then case files (the lawyer manager: units,
 * then case files), each manager's result added to its part of the run's result; an error or cancel stops the rest.
 * The run's result names the protocol written.
 */
using System;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.OpCodes;
using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    [Service(typeof(IMasterDataTransferManager))]
    public sealed class MasterDataTransferManager : IMasterDataTransferManager
    {
        private readonly WorkItem workItem;

        public MasterDataTransferManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        private IProtocolMasterDataTransferManager Protocol => this.workItem.Services.Get<IProtocolMasterDataTransferManager>(true);

        public TransferResult CheckValidEnvironmentForMasterDataTransfer(bool throwException)
        {
            using (DmsRecorder.RecordScope(Reasons.UserCodeEntered, MasterDataTransferManagerModule.CheckValidEnvironmentForMasterDataTransfer, traceCategory: Namespace.TraceCategory, instance: this))
            {
                var result = new TransferResult();
                var system = this.workItem.Services.Get<IConfigurationService>(true).GetSysTorderel().MasterDataSystem;
                if (system == MasterDataSystems.None || system == MasterDataSystems.Undefined)
                {
                    var message = "No master data system configured in the DMS (SysTorderel): " + system;
                    this.Protocol.ProtcolAndResultError(MasterDataTransferManagerModule.CheckValidEnvironmentForMasterDataTransfer, Namespace.TraceCategory, result, innerMessage: message);
                    if (throwException)
                    {
                        throw new DmsAppComponentsBusinessException(message).TraceException();
                    }
                }

                return result;
            }
        }

        public DataTransferResult ExecuteMasterDataTransfer(IWaitDialog waitingDialog, DataTransferOptions dataTransferOptions)
        {
            using (DmsRecorder.RecordScope(Reasons.BusinessOperations, MasterDataTransferManagerModule.ExecuteMasterDataTransfer, traceCategory: Namespace.TraceCategory, instance: this))
            {
                var dataTransferResult = new DataTransferResult();
                var goOn = true;
                if (!dataTransferOptions.RefreshReferencedDataFromDataProvider && (dataTransferOptions.Clients || dataTransferOptions.Orders || dataTransferOptions.CaseFiles))
                {
                    dataTransferResult.CompanyAndStructuresResult = this.workItem.Services.Get<ICompanyAndStructureMasterDataTransferManager>(true).ExecuteMasterDataTransfer(waitingDialog, dataTransferOptions);
                    goOn = dataTransferResult.CompanyAndStructuresResult.CheckContinueWorkAllowed();
                }

                if (goOn && dataTransferOptions.Clients)
                {
                    dataTransferResult.ClientResult.AddResult(this.workItem.Services.Get<IClientMasterDataTransferManager>(true).ExecuteMasterDataTransfer(waitingDialog, dataTransferOptions));
                    goOn = dataTransferResult.ClientResult.CheckContinueWorkAllowed();
                }

                if (goOn && dataTransferOptions.Orders)
                {
                    dataTransferResult.OrderResult.AddResult(this.workItem.Services.Get<IOrderMasterDataTransferManager>(true).ExecuteMasterDataTransfer(waitingDialog, dataTransferOptions, dataTransferResult));
                    goOn = dataTransferResult.OrderResult.CheckContinueWorkAllowed();
                }

                if (goOn && dataTransferOptions.CaseFiles)
                {
                    dataTransferResult.CaseFileResult.AddResult(this.workItem.Services.Get<ILawyerMasterDataTransferManager>(true).ExecuteMasterDataTransfer(waitingDialog, dataTransferOptions, dataTransferResult));
                }

                dataTransferResult.ReportPath = this.Protocol.ProtocolLocation;
                return dataTransferResult;
            }
        }
    }
}
