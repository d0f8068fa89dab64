/*
 * Compares two CaseFiles by the values the transfer copies (their references, cast-off flag, GUID, project, unit,
 * accounting clerk, partner and the GUIDs of order, company, branch and client).
 */
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    public sealed class CaseFileEqualityComparer : IEqualityComparer<ICaseFile>
    {
        /// <summary>
        /// The nested references are compared field by field, so two case files holding different
        /// reference objects with the same values still count as equal.
        /// </summary>
        private readonly CaseFileReferenceEqualityComparer referenceComparer = new CaseFileReferenceEqualityComparer();

        public bool Equals(ICaseFile x, ICaseFile y)
        {
            // This covers two nulls and the same instance; past this check, a null on either side
            // makes the result false.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            // Order, company, branch and client are compared only by GUID, read through ?., so a
            // missing one passes null to the GUID comparison. All other fields must match exactly,
            // and string == compares ordinally and case-sensitively.
            return x != null && y != null && this.referenceComparer.Equals(x.CaseFileReference, y.CaseFileReference) && x.CastOff == y.CastOff
                && Comparer.ClientEqualityComparer.GuidEquals(x.Guid, y.Guid) && x.ProjectNumber == y.ProjectNumber && x.UnitNumber == y.UnitNumber
                && x.UnitName == y.UnitName && Comparer.ClientEqualityComparer.GuidEquals(x.AccountingClerkGuid, y.AccountingClerkGuid)
                && x.AccountingClerkNumber == y.AccountingClerkNumber && x.AccountingClerkName == y.AccountingClerkName
                && Comparer.ClientEqualityComparer.GuidEquals(x.PartnerGuid, y.PartnerGuid) && x.PartnerNumber == y.PartnerNumber && x.Partner == y.Partner
                && Comparer.ClientEqualityComparer.GuidEquals(x.Order?.Guid, y.Order?.Guid) && Comparer.ClientEqualityComparer.GuidEquals(x.Company?.Guid, y.Company?.Guid)
                && Comparer.ClientEqualityComparer.GuidEquals(x.Branch?.Guid, y.Branch?.Guid) && Comparer.ClientEqualityComparer.GuidEquals(x.Client?.Guid, y.Client?.Guid);
        }

        /// <summary>
        /// The hash uses only the reference number. Case files that Equals accepts have equal
        /// references and therefore equal numbers, which keeps the hash consistent with Equals. A
        /// null file, reference or number hashes to 0.
        /// </summary>
        public int GetHashCode(ICaseFile obj) => obj?.CaseFileReference?.Number?.GetHashCode() ?? 0;
    }
}
