using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Interface for write operations to the client database table.
    /// </summary>
    public interface IClientDataManager
    {
        /// <summary>
        /// Saves many clients at once in the database.
        /// </summary>
        /// <param name="clientList">List of clients to save.</param>
        void SaveClients(IList<IClient> clientList);

        /// <summary>
        /// Saves one client.
        /// </summary>
        /// <param name="client">The client to save.</param>
        void SaveClient(IClient client);
    }
}
