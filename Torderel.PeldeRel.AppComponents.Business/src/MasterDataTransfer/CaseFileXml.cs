/*
 * One case file as the DMS's bulk save of case files reads it (element-centric, one element per column of the
 * ArrayOfCaseFileXml/CaseFileXml rows): its file reference (with the court reference GerAzNumberReference), its own
 * values and the identifiers, numbers and names of its order, client, branch and company.
 */
using System;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer
{
    public class CaseFileXml
    {
        /// <summary>
        /// XmlSerializer requires a public parameterless constructor for any type it creates while
        /// reading XML.
        /// </summary>
        public CaseFileXml()
        {
        }

        /// <summary>
        /// The constructor copies the case file into flat properties. Each value of the file
        /// reference and of the order, client, branch and company is read through ?., so a missing
        /// object leaves those properties null instead of throwing. caseFile itself must not be
        /// null.
        /// </summary>
        public CaseFileXml(ICaseFile caseFile)
        {
            this.Number = caseFile.CaseFileReference?.Number;
            this.FileReference = caseFile.CaseFileReference?.Reference;
            this.Rubrum = caseFile.CaseFileReference?.Rubrum;
            this.RegisterNumber = caseFile.CaseFileReference?.RegisterNumber;
            this.CurrentNumber = caseFile.CaseFileReference?.CurrentNumber;
            this.Year = caseFile.CaseFileReference?.Year;
            this.Location = caseFile.CaseFileReference?.Location;
            this.CompanyLocation = caseFile.CaseFileReference?.CompanyLocation;
            // The reference's NumberReference is stored as GerAzNumberReference, so it appears in
            // the XML under that element name.
            this.GerAzNumberReference = caseFile.CaseFileReference?.NumberReference;
            this.ProjectNumber = caseFile.ProjectNumber;
            this.AccountingClerkName = caseFile.AccountingClerkName;
            this.AccountingClerkNumber = caseFile.AccountingClerkNumber;
            this.Partner = caseFile.Partner;
            this.PartnerNumber = caseFile.PartnerNumber;
            this.CastOff = caseFile.CastOff;
            this.Guid = caseFile.Guid;
            this.UnitName = caseFile.UnitName;
            // Only the order's year number and name are copied, and only the client's identifier,
            // number and name; branch and company also bring their GUIDs.
            this.OrderYearNumber = caseFile.Order?.YearNumber;
            this.OrderName = caseFile.Order?.Name;
            this.ClientIdentifier = caseFile.Client?.Identifier;
            this.ClientNumber = caseFile.Client?.Number;
            this.ClientName = caseFile.Client?.Name;
            this.BranchGuid = caseFile.Branch?.Guid;
            this.BranchIdentifier = caseFile.Branch?.Identifier;
            this.BranchNumber = caseFile.Branch?.Number;
            this.BranchName = caseFile.Branch?.Name;
            this.CompanyGuid = caseFile.Company?.Guid;
            this.CompanyIdentifier = caseFile.Company?.Identifier;
            this.CompanyNumber = caseFile.Company?.Number;
            this.CompanyName = caseFile.Company?.Name;
        }

        public string Number { get; set; }

        public string FileReference { get; set; }

        public string Rubrum { get; set; }

        public string RegisterNumber { get; set; }

        public int? CurrentNumber { get; set; }

        /// <summary>
        /// XmlSerializer calls ShouldSerialize plus the property name and omits the element when
        /// that returns false. A CurrentNumber of 7 gives
        /// &lt;CurrentNumber&gt;7&lt;/CurrentNumber&gt;, while null gives no element rather than
        /// one marked nil.
        /// </summary>
        public bool ShouldSerializeCurrentNumber() => this.CurrentNumber.HasValue;

        public int? Year { get; set; }

        public bool ShouldSerializeYear() => this.Year.HasValue;

        public int? Location { get; set; }

        public bool ShouldSerializeLocation() => this.Location.HasValue;

        public int? CompanyLocation { get; set; }

        public bool ShouldSerializeCompanyLocation() => this.CompanyLocation.HasValue;

        public string GerAzNumberReference { get; set; }

        public string ProjectNumber { get; set; }

        public string AccountingClerkName { get; set; }

        public int? AccountingClerkNumber { get; set; }

        public bool ShouldSerializeAccountingClerkNumber() => this.AccountingClerkNumber.HasValue;

        public string Partner { get; set; }

        public int? PartnerNumber { get; set; }

        public bool ShouldSerializePartnerNumber() => this.PartnerNumber.HasValue;

        public string CastOff { get; set; }

        public string Guid { get; set; }

        public string UnitName { get; set; }

        public string OrderYearNumber { get; set; }

        public string OrderName { get; set; }

        public string ClientIdentifier { get; set; }

        public string ClientNumber { get; set; }

        public string ClientName { get; set; }

        /// <summary>
        /// The branch and company GUIDs are held as text, copied from the case file's objects;
        /// order and client have no GUID property in this class.
        /// </summary>
        public string BranchGuid { get; set; }

        public string BranchIdentifier { get; set; }

        public string BranchNumber { get; set; }

        public string BranchName { get; set; }

        public string CompanyGuid { get; set; }

        /// <summary>
        /// Unlike the other identifiers, the company's is a number, so it has its own
        /// ShouldSerialize method. XmlSerializer already leaves out string properties that are
        /// null, without needing one.
        /// </summary>
        public int? CompanyIdentifier { get; set; }

        public bool ShouldSerializeCompanyIdentifier() => this.CompanyIdentifier.HasValue;

        public string CompanyNumber { get; set; }

        public string CompanyName { get; set; }
    }
}
