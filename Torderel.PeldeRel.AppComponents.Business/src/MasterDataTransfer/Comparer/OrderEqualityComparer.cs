/*
 * Compares two Orders by the values the transfer copies (year number, states, years, dates, names, types, partner,
 * responsible employee, GUID and the GUIDs of company, branch, subject group, cost centre and client).
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.Comparer
{
    /// <summary>
    /// GUIDs, including those of the referenced company, branch, subject group, cost centre and
    /// client, compare case-insensitively with null equal to empty through
    /// ClientEqualityComparer.GuidEquals; every other member is compared with ==.
    /// </summary>
    public sealed class OrderEqualityComparer : IEqualityComparer<IOrder>
    {
        public bool Equals(IOrder x, IOrder y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            // For example, an order whose Company is null and one whose Company has an empty Guid
            // match on that part, and "ABC" matches "abc"; a difference in any other listed member
            // makes the two orders unequal.
            return x != null && y != null && x.YearNumber == y.YearNumber && x.StateOfOrder == y.StateOfOrder
                && x.StateOfSettlement == y.StateOfSettlement && x.AssessmentYear == y.AssessmentYear && x.CreationDate == y.CreationDate
                && x.FiscalYear == y.FiscalYear && x.Name == y.Name && x.Type == y.Type && x.TypeGroup == y.TypeGroup
                && x.TypeGroupName == y.TypeGroupName && x.TypeName == y.TypeName && x.PartnerNumber == y.PartnerNumber
                && x.PartnerName == y.PartnerName && x.ResponsibleEmployee == y.ResponsibleEmployee
                && ClientEqualityComparer.GuidEquals(x.Guid, y.Guid) && ClientEqualityComparer.GuidEquals(x.Company?.Guid, y.Company?.Guid)
                && ClientEqualityComparer.GuidEquals(x.Branch?.Guid, y.Branch?.Guid) && ClientEqualityComparer.GuidEquals(x.SubjectGroup?.Guid, y.SubjectGroup?.Guid)
                && ClientEqualityComparer.GuidEquals(x.CostCentre?.Guid, y.CostCentre?.Guid) && ClientEqualityComparer.GuidEquals(x.Client?.Guid, y.Client?.Guid);
        }

        /// <summary>
        /// Only YearNumber is hashed; equal orders always have equal YearNumber, so equal orders
        /// get equal hashes, and orders that share a year number but differ elsewhere share a
        /// bucket and are told apart by Equals.
        /// </summary>
        public int GetHashCode(IOrder obj) => obj?.YearNumber?.GetHashCode() ?? 0;
    }
}
