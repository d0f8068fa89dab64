/*
 * A cost centre with its own Acl that belongs to a company. It is listed in ICompany.CostCentres
 * and points back through Company.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface ICostCentre : IDmsBaseDto
    {
        string Acl { get; set; }
        string Guid { get; set; }
        string Name { get; set; }
        string Identifier { get; set; }
        string Number { get; set; }
        ICompany Company { get; set; }
        DateTime SysTimeStamp { get; set; }
        string SysModifyUser { get; set; }
        int SysIndexState { get; set; }
        string SysRowId { get; set; }
    }
}
