using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Interface for the persistence service that gets, stores, updates and deletes addressor recipients.
    /// </summary>
    public interface IAddressorRecipientPersistenceService
    {
        /// <summary>
        /// Gets all addressor recipients.
        /// Dependency Injection by instance of type PersistenceService.
        /// </summary>
        IEnumerable<IAddressorRecipient> GetAddressorRecipients();

        /// <summary>
        /// Gets an addressor recipient by number.
        /// Dependency Injection by instance of type PersistenceService.
        /// </summary>
        /// <param name="number">The number to filter the addressor recipient.</param>
        IAddressorRecipient GetAddressorRecipientByNumber(int number);

        /// <summary>
        /// Inserts an addressor recipient.
        /// Dependency Injection by instance of type PersistenceService.
        /// </summary>
        /// <param name="addressorRecipient">The addressor recipient to insert.</param>
        /// <returns>Returns the inserted addressor recipient.</returns>
        IAddressorRecipient InsertAddressorRecipient(IAddressorRecipient addressorRecipient);

        /// <summary>
        /// Updates an addressor recipient.
        /// Dependency Injection by instance of type PersistenceService.
        /// </summary>
        /// <param name="addressorRecipient">The addressor recipient to update.</param>
        void UpdateAddressorRecipient(IAddressorRecipient addressorRecipient);

        /// <summary>
        /// Saves an addressor recipient.
        /// Dependency Injection by instance of type PersistenceService.
        /// </summary>
        /// <param name="addressorRecipient">The addressor recipient to save.</param>
        /// <returns>Returns the saved addressor recipient.</returns>
        IAddressorRecipient SaveAddressorRecipient(IAddressorRecipient addressorRecipient);

        /// <summary>
        /// Deletes all addressor recipients.
        /// Dependency Injection by instance of type PersistenceService.
        /// </summary>
        /// <returns>Returns the number of deleted addressor recipients.</returns>
        int DeleteAllAddressorRecipients();
    }
}
