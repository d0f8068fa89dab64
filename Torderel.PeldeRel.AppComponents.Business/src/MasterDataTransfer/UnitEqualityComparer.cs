/*
 * Compares two Units by their number, name and GUID (the values the transfer copies).
 */
using System;
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    public sealed class UnitEqualityComparer : IEqualityComparer<IUnit>
    {
        public bool Equals(IUnit x, IUnit y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            return x != null && y != null && x.Number == y.Number && x.Name == y.Name && string.Equals(x.Guid, y.Guid, StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(IUnit obj) => obj?.Number ?? 0;
    }
}
