/*
 * Compares two Clients by the values the transfer copies (GUID, number, name, group, address, contact, tax number,
 * status and the GUIDs of company, branch and subject group).
 */
using System;
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.Comparer
{
    public sealed class ClientEqualityComparer : IEqualityComparer<IClient>
    {
        public bool Equals(IClient x, IClient y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            return x != null && y != null && GuidEquals(x.Guid, y.Guid) && x.Number == y.Number && x.Name == y.Name && x.Group == y.Group
                && x.Street == y.Street && x.Zip == y.Zip && x.Location == y.Location && x.TaxNo == y.TaxNo && x.Email == y.Email
                && x.Fax == y.Fax && x.Status == y.Status && GuidEquals(x.Company?.Guid, y.Company?.Guid)
                && GuidEquals(x.Branch?.Guid, y.Branch?.Guid) && GuidEquals(x.SubjectGroup?.Guid, y.SubjectGroup?.Guid);
        }

        public int GetHashCode(IClient obj) => obj?.Number?.GetHashCode() ?? 0;

        internal static bool GuidEquals(string x, string y) => string.Equals(x ?? string.Empty, y ?? string.Empty, StringComparison.OrdinalIgnoreCase);
    }
}
