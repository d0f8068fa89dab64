using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// The Service for persist business functionality and provides functions around the Client.
    /// </summary>
    public interface IClientBusinessService
    {
        /// <summary>
        /// Check that the client when saving has all required values
        /// </summary>
        /// <param name="client">The client to validate</param>
        void Validate(IClient client);
    }
}
