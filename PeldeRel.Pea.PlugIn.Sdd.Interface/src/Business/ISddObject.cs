// PeldeRel.Pea.PlugIn.Sdd.Interface: the Sdd master-data plug-in's contracts (the assembly is missing from the repo).
using System;

using PeldeRel.Pea.PlugIn.Sdd.Interface;

namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
    /// <summary>
    /// Root of the master-data tree: its Recipients carry addresses, communication and tax-office
    /// relations and person or company details, and CompanyStructures list locations and companies.
    /// </summary>
    public interface ISddObject : ICloneable
    {
        EnumDomains DomainId { get; set; }
        /// <summary>
        /// Unknown and NONE share the value 0, so an unset Type reads as either name.
        /// </summary>
        EnumSddObjectType Type { get; set; }
        string Id { get; set; }
        bool IsActive { get; set; }
        bool IsKanzlei { get; set; }
        bool IsDeleted { get; set; }
        /// <summary>
        /// LastChangeDate is kept as a string, not a DateTime, so callers parse it themselves.
        /// </summary>
        string LastChangeDate { get; set; }
        string Name { get; set; }
        string Nation { get; set; }
        string Number { get; set; }
        string SecurityGroup { get; set; }
        IRecipientCollection Recipients { get; set; }
        ICompanyStructureCollection CompanyStructures { get; set; }
        string NatuerlichePersonId { get; set; }
        string UnternehmenId { get; set; }
        bool Equals(ISddObject sddObject);
    }
}
