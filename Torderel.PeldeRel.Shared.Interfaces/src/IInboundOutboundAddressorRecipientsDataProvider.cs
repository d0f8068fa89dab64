/*
 * Declares read-only lists for assigning addressors and recipients to KisOrders: inbound and
 * outbound types, inbound and outbound document types, and addressor recipients, each returned
 * whole with no filter.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using System.Collections.Generic;

    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    /// <summary>
    /// Abstraction of needed Data to be able to assign InboundOutboundAddressors to KisOrders
    /// </summary>
    public interface IInboundOutboundAddressorRecipientsDataProvider
    {
        /// <summary>
        /// Counterpart of GetAllOutboundTypes for the inbound side.
        /// </summary>
        IEnumerable<IInboundType> GetAllInboundTypes();

        /// <summary>
        /// List of outbound types. Only outbound types are returned, inbound types are excluded.
        /// </summary>
        /// <returns>list of outbound types.</returns>
        IEnumerable<IOutboundType> GetAllOutboundTypes();

        /// <summary>
        /// Counterpart of GetAllOutboundDocumentTypes for the inbound side.
        /// </summary>
        IEnumerable<IInboundDocumentType> GetAllInboundDocumentTypes();

        /// <summary>
        /// List of outbound document types. Only outbound document types are returned, inbound document types are excluded.
        /// </summary>
        /// <returns>list of outbound document types.</returns>
        IEnumerable<IOutboundDocumentType> GetAllOutboundDocumentTypes();

        IEnumerable<IAddressorRecipient> GetAllAddressorRecipients();
    }
}
