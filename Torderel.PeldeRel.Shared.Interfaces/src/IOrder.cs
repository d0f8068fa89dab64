/*
 * An order with settlement and order states, type group and type with their names, years, partner
 * data, and links to client, company, branch, subject group and cost centre.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IOrder : IDmsBaseDto
    {
        string StateOfSettlement { get; set; }
        string StateOfOrder {get; set; }
        /// <summary>
        /// YearNumber, FiscalYear and AssessmentYear are strings, so any year arithmetic needs
        /// parsing first.
        /// </summary>
        string YearNumber {get; set; }
        Nullable<DateTime> CreationDate {get; set; }
        string TypeGroup {get; set; }
        string Name { get; set; }
        ICostCentre CostCentre { get; set; }
        IBranch Branch { get; set; }
        ISubjectGroup SubjectGroup { get; set; }
        ICompany Company { get; set; }
        string ResponsibleEmployee { get; set; }
        string AssessmentYear { get; set; }
        IClient Client { get; set; }
        string FiscalYear { get; set; }
        string TypeGroupName { get; set; }
        string Type { get; set; }
        string TypeName { get; set; }
        /// <summary>
        /// PartnerId is an int while PartnerNumber is a string. In IClient, PartnerNo is an int, so
        /// matching the two needs a conversion.
        /// </summary>
        int PartnerId { get; set; }
        string PartnerName { get; set; }
        string PartnerNumber { get; set; }
        /// <summary>
        /// CaseFileCurrentNumber is a string here, whereas ICaseFileReference.CurrentNumber is a
        /// nullable int. Matching them needs a conversion and a null check.
        /// </summary>
        string CaseFileCurrentNumber { get; set; }
        string Guid { get; set; }
        /// <summary>
        /// Gets/Sets the access rights of the external file (folder) in text (long, decimal) format.
        /// </summary>
        string Acl { get; set; }
        /// <summary>
        /// Gets the current time stamp of the current instance in DATABASE.
        /// </summary>
        DateTime SysTimeStamp { get; set; }

        /// <summary>
        /// Gets the current modified user of the current instance in DATABASE.
        /// </summary>
        string SysModifyUser { get; set; }

        /// <summary>
        /// Gets the record state of the current instance in DATABASE.
        /// </summary>
        int SysIndexState { get; set; }

        /// <summary>
        /// Gets the row id of the current instance in DATABASE.
        /// </summary>
        string SysRowId { get; set; }
    }
}
