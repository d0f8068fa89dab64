/*
 * Lookup contract for master data: a client by Guid, a client with an order by Guid and
 * year-number string, or a case file by Guid.
 */
using System;

using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Interfaces.MasterDataTransfer
{
    public interface IDocTrayMasterDataTransferService
    {
        IClient GetClient(Guid clientGuid);
        IOrder GetClientAndOrder(Guid clientGuid, string yearNumber);
        ICaseFile GetCaseFile(Guid guid);
    }
}
