using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System.Collections.Generic;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Interface for the addressor recipients individual data provider.
    /// </summary>
    public interface IAddressorRecipientsIndividualDataProvider
    {
        /// <summary>
        /// Gets all addressor recipients individual.
        /// Dependency injection is done by AdressorRecipientIndividualDataProvider.
        /// </summary>
        IEnumerable<IAddressorRecipient> GetAllAddressorRecipientsIndividual();
    }
}
