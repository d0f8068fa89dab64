/*
 * The host's access to the DMS clients (N_MANDANT), orders (N_AUFTRAG) and case files (N_AKTE) for the client
 * plug-ins: single rows by id or number, all active clients, the counts the drop-downs check against their limit, and
 * the drop-down tables of lists.
 */
using System.Collections.Generic;
using System.Data;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.DQTool.Interface.Business
{
    public interface IDQToolMandantSharedLayerAccess
    {
        IClient GetClientByClientId(string clientId);

        IClient GetClientByClientNumber(string clientNumber);

        IOrder GetOrderByOrderNumber(string orderNumber);

        ICaseFile GetCaseFileByCaseFileNumber(string caseFileNumber);

        DataSet GetAllClients();

        int GetAllClientsCount();

        int GetAllOrderByClientIdCount(string clientId);

        int GetAllOrderByCaseFileCount(string caseFileNumber);

        int GetAllCaseFilesCount();

        DataSet FillClientDataSet(IList<IClient> clients);

        DataSet FillOrderDataSet(IList<IOrder> orders);

        DataSet FillFileCaseDataSet(IList<ICaseFile> caseFiles);
    }
}
