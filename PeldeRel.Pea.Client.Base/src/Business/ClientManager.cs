/*
 * The clients (MANDANT) of the PEA matching database as the settings pages see them: the clients excluded from the
 * document transfer, one client by its GUID, and storing the exclusion list (the listed clients are set ignored, the
 * removed ones no longer ignored).
 */
using System;
using System.ComponentModel;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.Data;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Pea.Client.Base.Business
{
    [Service(typeof(IClientManager))]
    public class ClientManager : IClientManager
    {
        private readonly IClientController clientController;

        [InjectionConstructor]
        public ClientManager([ServiceDependency] IClientController clientController)
        {
            this.clientController = clientController;
        }

        public BindingList<ITaxClient> GetIgnoredClients() => this.clientController.GetIgnoredClients();

        public ITaxClient GetClientByGuid(Guid clientGuid) => this.clientController.GetClientByGuid(clientGuid);

        public bool SaveExclusionList(BindingList<ITaxClient> exclusionList, BindingList<ITaxClient> clientsToRemove)
        {
            foreach (var client in clientsToRemove ?? new BindingList<ITaxClient>())
            {
                this.clientController.SetIgnoredClient(client.Id.ToString(), false);
            }

            foreach (var client in exclusionList ?? new BindingList<ITaxClient>())
            {
                this.clientController.SetIgnoredClient(client.Id.ToString(), true);
            }

            return true;
        }
    }
}
