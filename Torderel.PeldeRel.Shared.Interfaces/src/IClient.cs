/*
 * A client with identity, address and contact data, tax numbers, one competence field per service
 * area, partner data, and links to company, branch and subject group.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IClient : IDmsBaseDto
    {
        string Guid { get; set; }
        string Identifier { get; set; }
        string Acl { get; set; }
        string Number { get; set; }
        string Name { get; set; }
        string Group { get; set; }
        string Street { get; set; }
        string Zip { get; set; }
        string Location { get; set; }
        string Email { get; set; }
        string Fax { get; set; }
        string Status { get; set; }
        string TaxNo { get; set; }
        /// <summary>
        /// The Competence properties are parallel strings, one per service area. Adding an area
        /// means adding a member here and in every implementation.
        /// </summary>
        string CompetenceMandateResponsibility { get; set; }
        string CompetenceAnnualAccounts { get; set; }
        string CompetenceAccounting { get; set; }
        string CompetenceWageAccounting { get; set; }
        string CompetenceTaxDeclaration { get; set; }
        string CompetenceTaxConsulting { get; set; }
        string CompetenceNoticeAudit { get; set; }
        string CompetenceAssetAccounting { get; set; }
        string CompetenceBusinessCounselling { get; set; }
        string CompetenceLegalCounselling { get; set; }
        string CompetenceNotarialTasks { get; set; }
        string CompetenceFinancialAudit { get; set; }
        /// <summary>
        /// PartnerId and PartnerNo are non-nullable ints, so a client without a partner still
        /// carries default(int), which is 0. PartnerName is a string and can be null.
        /// </summary>
        int PartnerId { get; set; }
        int PartnerNo { get; set; }
        string PartnerName { get; set; }
        string UstId { get; set; }
        /// <summary>
        /// Company, Branch and SubjectGroup are object references, so a client carries its
        /// organisational placement directly rather than as keys.
        /// </summary>
        ICompany Company { get; set; }
        IBranch Branch { get; set; }
        ISubjectGroup SubjectGroup { get; set; }
        DateTime SysTimeStamp { get; set; }
        string SysModifyUser { get; set; }
        int SysIndexState { get; set; }
        string SysRowId { get; set; }
    }
}
