/*
 * Compares two OutboundDocumentTypes by their GUID, number and name (the values the transfer copies).
 */
using System;
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    /// <summary>
    /// Two instances are equal when both are the same reference, including both null. They are also
    /// equal when neither is null, their GUIDs match ignoring case, and their numbers and names
    /// match exactly. The hash uses only the GUID, ignoring case, so instances that are equal
    /// always share a hash, for example "AB12" and "ab12".
    /// </summary>
    public sealed class OutboundDocumentTypeEqualityComparer : IEqualityComparer<IOutboundDocumentType>
    {
        public bool Equals(IOutboundDocumentType x, IOutboundDocumentType y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            return x != null && y != null && string.Equals(x.Guid, y.Guid, StringComparison.OrdinalIgnoreCase) && x.Number == y.Number && x.Name == y.Name;
        }

        public int GetHashCode(IOutboundDocumentType obj) => obj?.Guid == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Guid);
    }
}
