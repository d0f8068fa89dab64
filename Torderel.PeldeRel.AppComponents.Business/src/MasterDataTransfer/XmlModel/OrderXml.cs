/*
 * One order as the DMS's bulk save of orders reads it (element-centric, one element per column of the
 * ArrayOfOrderXml/OrderXml rows): the order's own values and the identifiers, numbers and names of its client,
 * branch, subject group, cost centre and company.
 */
using System;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Business.MasterDataTransfer.XmlModel
{
    public class OrderXml
    {
        /// <summary>
        /// Creates an empty instance for a serializer reading the XML back; each property is then
        /// set from the element of the same name.
        /// </summary>
        public OrderXml()
        {
        }

        /// <summary>
        /// Copies the order's values one by one. The order itself must not be null. Each related
        /// object (client, branch, subject group, cost centre, company) may be null, and then its
        /// own properties stay null. For example, an order without a company gives
        /// CompanyIdentifier null, so that element is not written.
        /// </summary>
        public OrderXml(IOrder order)
        {
            this.YearNumber = order.YearNumber;
            this.StateOfSettlement = order.StateOfSettlement;
            this.StateOfOrder = order.StateOfOrder;
            this.CreationDate = order.CreationDate;
            this.TypeGroup = order.TypeGroup;
            this.Name = order.Name;
            this.ResponsibleEmployee = order.ResponsibleEmployee;
            this.AssessmentYear = order.AssessmentYear;
            this.FiscalYear = order.FiscalYear;
            this.TypeGroupName = order.TypeGroupName;
            this.Type = order.Type;
            this.TypeName = order.TypeName;
            this.PartnerName = order.PartnerName;
            this.PartnerNumber = order.PartnerNumber;
            // Only the client's identifier and number are copied; no client name is carried.
            this.ClientIdentifier = order.Client?.Identifier;
            this.ClientNumber = order.Client?.Number;
            this.BranchIdentifier = order.Branch?.Identifier;
            this.BranchNumber = order.Branch?.Number;
            this.BranchName = order.Branch?.Name;
            // Element names follow the property names because no attributes rename them, so
            // renaming a property such as SubjectIdentiefer changes the element written for it.
            this.SubjectIdentiefer = order.SubjectGroup?.Identifier;
            this.SubjectGroupNumber = order.SubjectGroup?.Number;
            this.SubjectGroupName = order.SubjectGroup?.Name;
            this.CostCentreIdentifier = order.CostCentre?.Identifier;
            this.CostCentreNumber = order.CostCentre?.Number;
            this.CostCentreName = order.CostCentre?.Name;
            this.CompanyGuid = order.Company?.Guid;
            this.CompanyIdentifier = order.Company?.Identifier;
            this.CompanyNumber = order.Company?.Number;
            this.CompanyName = order.Company?.Name;
            // The order's own GUID, kept apart from CompanyGuid.
            this.Guid = order.Guid;
        }

        public string YearNumber { get; set; }

        public string StateOfSettlement { get; set; }

        public string StateOfOrder { get; set; }

        public DateTime? CreationDate { get; set; }

        /// <summary>
        /// Follows XmlSerializer's ShouldSerialize naming pattern: with no creation date the
        /// element is left out instead of being written as a nil element.
        /// </summary>
        public bool ShouldSerializeCreationDate() => this.CreationDate.HasValue;

        public string TypeGroup { get; set; }

        public string Name { get; set; }

        public string ResponsibleEmployee { get; set; }

        public string AssessmentYear { get; set; }

        public string FiscalYear { get; set; }

        public string TypeGroupName { get; set; }

        public string Type { get; set; }

        public string TypeName { get; set; }

        public string PartnerName { get; set; }

        public string PartnerNumber { get; set; }

        public string ClientIdentifier { get; set; }

        public string ClientNumber { get; set; }

        public string BranchIdentifier { get; set; }

        public string BranchNumber { get; set; }

        public string BranchName { get; set; }

        public string SubjectIdentiefer { get; set; }

        public string SubjectGroupNumber { get; set; }

        public string SubjectGroupName { get; set; }

        public string CostCentreIdentifier { get; set; }

        public string CostCentreNumber { get; set; }

        public string CostCentreName { get; set; }

        public string CompanyGuid { get; set; }

        public int? CompanyIdentifier { get; set; }

        /// <summary>
        /// Left out by the same rule as CreationDate whenever no company identifier was copied.
        /// </summary>
        public bool ShouldSerializeCompanyIdentifier() => this.CompanyIdentifier.HasValue;

        public string CompanyNumber { get; set; }

        public string CompanyName { get; set; }

        public string Guid { get; set; }
    }
}
