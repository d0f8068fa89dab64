/*
 * Which transfers this installation offers: a kind of master data is selectable when the data provider of its source
 * system is registered (clients and PFBs: IClientDataProvider, orders: IOrderDataProvider, case files:
 * ILawyerDataProvider).
 */
namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.MasterDataTransfer;
    using Torderel.PeldeRel.Shared.Interfaces.Services;

    [Service(typeof(IMasterDataTransferEnvironmentService))]
    public sealed class MasterDataTransferEnvironmentService : IMasterDataTransferEnvironmentService
    {
        private readonly WorkItem workItem;

        public MasterDataTransferEnvironmentService([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public bool IsClientTransferSelectable() => this.workItem.Services.Get<IClientDataProvider>(false) != null;

        public bool IsPfbTransferSelectable() => this.IsClientTransferSelectable();

        public bool IsOrderTransferSelectable() => this.workItem.Services.Get<IOrderDataProvider>(false) != null;

        public bool IsCaseFileTransferSelectable() => this.workItem.Services.Get<ILawyerDataProvider>(false) != null;
    }
}
