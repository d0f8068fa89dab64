/*
 * Compares two InboundDocumentTypes by their GUID, number and name (the values the transfer copies).
 */
using System;
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    public sealed class InboundDocumentTypeEqualityComparer : IEqualityComparer<IInboundDocumentType>
    {
        public bool Equals(IInboundDocumentType x, IInboundDocumentType y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            // The GUID comparison ignores case, while Number and Name must match exactly.
            return x != null && y != null && string.Equals(x.Guid, y.Guid, StringComparison.OrdinalIgnoreCase) && x.Number == y.Number && x.Name == y.Name;
        }

        /// <summary>
        /// Hashing with OrdinalIgnoreCase matches the case-insensitive GUID test in Equals, so
        /// "ABC" and "abc" hash alike; a null Guid hashes to 0.
        /// </summary>
        public int GetHashCode(IInboundDocumentType obj) => obj?.Guid == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Guid);
    }
}
