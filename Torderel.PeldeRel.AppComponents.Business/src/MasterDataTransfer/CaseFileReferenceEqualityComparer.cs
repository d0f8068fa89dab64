/*
 * Compares two CaseFileReferences by the values the transfer copies (number, reference, running number, year,
 * locations, number reference, rubrum, register number).
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    public sealed class CaseFileReferenceEqualityComparer : IEqualityComparer<ICaseFileReference>
    {
        public bool Equals(ICaseFileReference x, ICaseFileReference y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            return x != null && y != null && x.Number == y.Number && x.Reference == y.Reference && x.CurrentNumber == y.CurrentNumber
                && x.Year == y.Year && x.Location == y.Location && x.CompanyLocation == y.CompanyLocation
                && x.NumberReference == y.NumberReference && x.Rubrum == y.Rubrum && x.RegisterNumber == y.RegisterNumber;
        }

        public int GetHashCode(ICaseFileReference obj) => obj?.Number?.GetHashCode() ?? 0;
    }
}
