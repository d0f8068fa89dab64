/*
 * A branch that belongs to a company. ICompany in turn lists its branches, so the two types can
 * reference each other.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IBranch : IDmsBaseDto
    {
        string Acl { get; set; }
        string Guid { get; set; }
        string Identifier { get; set; }
        string Number { get; set; }
        string Name { get; set; }
        ICompany Company { get; set; }
        DateTime SysTimeStamp { get; set; }
        string SysModifyUser { get; set; }
        int SysIndexState { get; set; }
        string SysRowId { get; set; }
    }
}
