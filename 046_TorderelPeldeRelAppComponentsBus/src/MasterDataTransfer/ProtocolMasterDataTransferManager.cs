/*
 * Writes the master-data transfer protocol through the shared protocol component (IDmsProtocolComponent, a text file
 * "Stammdatenübernahme_<date>_<time>.log" in the user configuration folder of the DMS component SpDms) and records each step's outcome in its TransferResult. Texts are
 * the AppComponents resources named by the keys the managers pass.
 */
using System;
using System.Globalization;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    [Service(typeof(IProtocolMasterDataTransferManager))]
    public sealed class ProtocolMasterDataTransferManager : IProtocolMasterDataTransferManager, IDisposable
    {
        private const string ResourceSet = "Torderel.PeldeRel.AppComponents.Resources";
        private readonly WorkItem workItem;
        private IDmsProtocolComponent protocol;

        public ProtocolMasterDataTransferManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public string ProtocolLocation
        {
            get
            {
                var store = this.Protocol.GetProtocolStoreInformation();
                return store == null ? null : System.IO.Path.Combine(store.Location, store.Name);
            }
        }

        private IDmsProtocolComponent Protocol
        {
            get
            {
                if (this.protocol == null)
                {
                    this.protocol = DmsServiceProvider.GetService<IDmsProtocolComponent>();
                    this.protocol.InitializeProtocol("Stammdatenübernahme", componentId: "SpDms");
                }

                return this.protocol;
            }
        }

        public void HeaderObject(string resourceKey)
        {
            using (DmsRecorder.RecordScope(Reasons.Path, OpCodes.ProtocolMasterDataTransferManagerModule.HeaderObject, resourceKey, Namespace.TraceCategory, this))
            {
                this.Protocol.WriteLine(this.Text(resourceKey), 1);
            }
        }

        public void ProtcolAndResultError(OPCode opCode, string traceCategory, TransferResult result, Exception exception, string resourceKey)
        {
            DmsRecorder.RecordError(Reasons.Error, opCode, traceCategory, exception);
            var text = this.Text(resourceKey) + ": " + exception?.Message;
            result.ResultCode = ResultCode.Error;
            result.Errors.Add(text);
            this.Protocol.WriteLine(text);
        }

        public void ProtcolAndResultWarningObject(OPCode opCode, string traceCategory, TransferResult result, Exception exception, string objectName)
        {
            DmsRecorder.RecordError(Reasons.Warning, opCode, traceCategory, exception);
            var text = objectName + ": " + exception?.Message;
            if (result.ResultCode == ResultCode.Ok)
            {
                result.ResultCode = ResultCode.Warning;
            }

            result.Warnings.Add(text);
            this.Protocol.WriteLine(text);
        }

        public void ProtokollAndSetCounts(OPCode opCode, string traceCategory, TransferResult result, int saveCount, int itemCount, string itemNameResourceKey)
        {
            result.SaveCount = saveCount;
            result.ItemCount = itemCount;
            var text = string.Format(CultureInfo.CurrentCulture, "{0} / {1} {2}", saveCount, itemCount, this.Text(itemNameResourceKey));
            DmsRecorder.RecordInformation(Reasons.Information, opCode, traceCategory, text);
            this.Protocol.WriteLine(text);
        }

        public void Dispose() => (this.protocol as IDisposable)?.Dispose();

        private string Text(string resourceKey)
            => this.workItem.Services.Get<IResourceDataManager>(true).Get<string>(resourceKey, ResourceSet) ?? resourceKey;
    }
}
