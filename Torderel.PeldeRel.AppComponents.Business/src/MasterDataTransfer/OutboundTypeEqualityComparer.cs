/*
 * Compares two OutboundTypes by their GUID, name and active flag (the values the transfer copies).
 */
using System;
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    /// <summary>
    /// Equality needs the same reference, or two non-null instances with GUIDs equal ignoring case,
    /// identical names and the same Active flag. The hash is taken from the GUID alone, ignoring
    /// case, so equal instances hash alike. A null instance or a null GUID hashes to 0.
    /// </summary>
    public sealed class OutboundTypeEqualityComparer : IEqualityComparer<IOutboundType>
    {
        public bool Equals(IOutboundType x, IOutboundType y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            return x != null && y != null && string.Equals(x.Guid, y.Guid, StringComparison.OrdinalIgnoreCase) && x.Name == y.Name && x.Active == y.Active;
        }

        public int GetHashCode(IOutboundType obj) => obj?.Guid == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Guid);
    }
}
