using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Interface for the client data provider.
    /// </summary>
    public interface IClientDataProvider
    {
        /// <summary>
        /// Gets all clients.
        /// Dependency injected by type IClientDataAccessService.
        /// </summary>
        /// <param name="formatTypeResponsibleEmployeeOrPartner">The FormatType of the responsible employee and partner text.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        IEnumerable<IClient> GetAllClients(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, CancellationToken cancellationToken);

        /// <summary>
        /// Gets all clients from masterdata having the specified guids.
        /// Dependency injected by type IClientDataAccessService.
        /// </summary>
        /// <param name="formatTypeResponsibleEmployeeOrPartner">The FormatType of the responsible employee and partner text.</param>
        /// <param name="clientGuidList">List of guids of clients.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        IEnumerable<IClient> GetClientsHavingGuids(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, IEnumerable<Guid> clientGuidList, CancellationToken cancellationToken);


        /// <summary>
        /// Gets all clients having an EOPerformanceLawyer entry by sql sub select.
        /// Dependency injected by type IClientDataAccessService.
        /// </summary>
        /// <param name="formatTypeResponsibleEmployeeOrPartner">The FormatType of the responsible employee and partner text.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        IEnumerable<IClient> GetAllClientsHavingPerformanceLawyer(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, CancellationToken cancellationToken);

        /// <summary>
        /// Gets client.
        /// Dependency injected by type IClientDataAccessService.
        /// </summary>
        /// <param name="formatTypeResponsibleEmployeeOrPartner">The FormatType of the responsible employee and partner text.</param>
        /// <param name="guid">The client guid.</param>
        IClient GetClientByGuid(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, Guid guid);

        /// <summary>
        /// Gets client.
        /// Dependency injected by type IClientDataAccessService.
        /// </summary>
        /// <param name="formatTypeResponsibleEmployeeOrPartner">The FormatType of the responsible employee and partner text.</param>
        /// <param name="number">The client number.</param>
        IClient GetClientByNumber(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, string number);

        /// <summary>
        /// Gets all client groups.
        /// Dependency injected by type IClientDataAccessService.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        IEnumerable<IClientGroupForClient> GetAllClientGroups(CancellationToken cancellationToken);

        /// <summary>
        /// Gets all client groups from masterdata having the specified guids.
        /// Dependency injected by type IClientDataAccessService.
        /// </summary>
        /// <param name="clientGuidList">List of guids of clients.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        IEnumerable<IClientGroupForClient> GetClientGroupsHavingGuids(IEnumerable<Guid> clientGuidList, CancellationToken cancellationToken);

        /// <summary>
        /// Gets one client group having the specified guids.
        /// Dependency injected by type IClientDataAccessService.
        /// </summary>
        /// <param name="guid">The guid of the client group that we are looking for.</param>
        IClientGroupForClient GetClientGroup(Guid guid);
    }
}
