/*
 * One client as the DMS's bulk save of clients reads it (element-centric, one element per column of the
 * ArrayOfClientXml/ClientXml rows): the client's own values and the identifiers, numbers and names of its company,
 * branch and subject group.
 */
using System;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    /// <summary>
    /// Public settable properties plus a parameterless constructor let a serializer create an
    /// instance and then fill it; all values are strings except PartnerNo (int) and
    /// CompanyIdentifier (int?), so the row carries the client's values as they are.
    /// </summary>
    public class ClientXml
    {
        /// <summary>
        /// Leaves every property at its default: null strings, PartnerNo 0 and CompanyIdentifier
        /// null, so ShouldSerializeCompanyIdentifier returns false for a fresh instance.
        /// </summary>
        public ClientXml()
        {
        }

        /// <summary>
        /// client is dereferenced at once, so a null client throws NullReferenceException; Company,
        /// Branch and SubjectGroup may each be null, and the ?. operator then yields null for all
        /// three of that part's values instead of failing.
        /// </summary>
        public ClientXml(IClient client)
        {
            this.Guid = client.Guid;
            this.Number = client.Number;
            this.Name = client.Name;
            // The client's Group becomes ClientGroup, the one value copied under a different name.
            this.ClientGroup = client.Group;
            this.Street = client.Street;
            this.Zip = client.Zip;
            this.Location = client.Location;
            this.Email = client.Email;
            this.Fax = client.Fax;
            this.Status = client.Status;
            this.TaxNo = client.TaxNo;
            this.CompetenceMandateResponsibility = client.CompetenceMandateResponsibility;
            this.CompetenceAnnualAccounts = client.CompetenceAnnualAccounts;
            this.CompetenceAccounting = client.CompetenceAccounting;
            this.CompetenceWageAccounting = client.CompetenceWageAccounting;
            this.CompetenceTaxDeclaration = client.CompetenceTaxDeclaration;
            this.CompetenceTaxConsulting = client.CompetenceTaxConsulting;
            this.CompetenceNoticeAudit = client.CompetenceNoticeAudit;
            this.CompetenceAssetAccounting = client.CompetenceAssetAccounting;
            this.CompetenceBusinessCounselling = client.CompetenceBusinessCounselling;
            this.CompetenceLegalCounselling = client.CompetenceLegalCounselling;
            this.CompetenceNotarialTasks = client.CompetenceNotarialTasks;
            this.CompetenceFinancialAudit = client.CompetenceFinancialAudit;
            this.PartnerNo = client.PartnerNo;
            this.PartnerName = client.PartnerName;
            this.UstId = client.UstId;
            // With no company, CompanyIdentifier stays null; with a company it holds the company's
            // identifier, which is what ShouldSerializeCompanyIdentifier tests.
            this.CompanyIdentifier = client.Company?.Identifier;
            this.CompanyNumber = client.Company?.Number;
            this.CompanyName = client.Company?.Name;
            this.BranchIdentifier = client.Branch?.Identifier;
            this.BranchNumber = client.Branch?.Number;
            this.BranchName = client.Branch?.Name;
            // Copied into SubjectIdentiefer under that exact spelling, which is also the name the
            // row exposes.
            this.SubjectIdentiefer = client.SubjectGroup?.Identifier;
            this.SubjectGroupNumber = client.SubjectGroup?.Number;
            this.SubjectGroupName = client.SubjectGroup?.Name;
        }

        public string Guid { get; set; }

        public string Number { get; set; }

        public string Name { get; set; }

        public string ClientGroup { get; set; }

        public string Street { get; set; }

        public string Zip { get; set; }

        public string Location { get; set; }

        public string Email { get; set; }

        public string Fax { get; set; }

        public string Status { get; set; }

        public string TaxNo { get; set; }

        public string CompetenceMandateResponsibility { get; set; }

        public string CompetenceAnnualAccounts { get; set; }

        public string CompetenceAccounting { get; set; }

        public string CompetenceWageAccounting { get; set; }

        public string CompetenceTaxDeclaration { get; set; }

        public string CompetenceTaxConsulting { get; set; }

        public string CompetenceNoticeAudit { get; set; }

        public string CompetenceAssetAccounting { get; set; }

        public string CompetenceBusinessCounselling { get; set; }

        public string CompetenceLegalCounselling { get; set; }

        public string CompetenceNotarialTasks { get; set; }

        public string CompetenceFinancialAudit { get; set; }

        /// <summary>
        /// Non-nullable, so this value is present in every row; an instance built with the empty
        /// constructor carries 0.
        /// </summary>
        public int PartnerNo { get; set; }

        public string PartnerName { get; set; }

        public string UstId { get; set; }

        /// <summary>
        /// Nullable so that "no company" stays distinct from an identifier of 0.
        /// </summary>
        public int? CompanyIdentifier { get; set; }

        /// <summary>
        /// Uses the ShouldSerialize&lt;Property&gt; naming convention that XmlSerializer
        /// recognises: when the client has no company the identifier is left out instead of being
        /// written. For example, Company null gives HasValue false, and no CompanyIdentifier value
        /// appears.
        /// </summary>
        public bool ShouldSerializeCompanyIdentifier() => this.CompanyIdentifier.HasValue;

        public string CompanyNumber { get; set; }

        public string CompanyName { get; set; }

        /// <summary>
        /// Unlike CompanyIdentifier, the branch and subject-group identifiers are strings with no
        /// ShouldSerialize method, so whether a null one is written is left to the serializer's
        /// defaults.
        /// </summary>
        public string BranchIdentifier { get; set; }

        public string BranchNumber { get; set; }

        public string BranchName { get; set; }

        public string SubjectIdentiefer { get; set; }

        public string SubjectGroupNumber { get; set; }

        public string SubjectGroupName { get; set; }
    }
}
