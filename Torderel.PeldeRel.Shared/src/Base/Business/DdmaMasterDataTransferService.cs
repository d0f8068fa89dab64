/*
 * Master-data requests of the downstream archiving (DDMA) answered from the DMS database
 * (Torderel.PeldeRel.DdmaMasterDataTransferService, 017's DownstreamArchivingMasterDataTransferService): a client by its
 * id, an order by its year-number, a case file by its register number, each true where the DMS holds it (not deleted).
 * The persistence services come from the host's root work item, or, in a COM host that has none, from a root work item
 * of its own with the shared business plug-in loaded.
 */
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.MasterDataTransfer;
using Torderel.PeldeRel.Shared.Interfaces.Services;

namespace Torderel.PeldeRel.Shared.Base.Business
{
    [DmsService(typeof(IDdmaMasterDataTransferService))]
    [Service(typeof(IDdmaMasterDataTransferService))]
    public class DdmaMasterDataTransferService : IDdmaMasterDataTransferService
    {
        private WorkItem _workItem;

        private WorkItem WorkItem
        {
            get
            {
                if (_workItem == null)
                {
                    var workItem = EnvironmentSupport.WorkItem as WorkItem;
                    if (workItem == null)
                    {
                        workItem = new WorkItem();
                        workItem.Services.Get<IPlugInManager>(true).LoadPlugIn("Torderel.PeldeRel.Shared.Base.Business");
                    }
                    _workItem = workItem;
                }
                return _workItem;
            }
        }

        public bool GetClient(string clientNumber) =>
            WorkItem.Services.Get<IClientPersistenceService>(true).GetClientById(clientNumber) != null;

        public bool GetOrder(string yearNumber) =>
            WorkItem.Services.Get<IOrderPersistenceService>(true).GetOrderByYearNumber(yearNumber) != null;

        public bool GetCaseFile(string registerNumber) =>
            WorkItem.Services.Get<ICaseFilePersistenceService>(true).GetCaseFileByNumber(registerNumber) != null;
    }
}
