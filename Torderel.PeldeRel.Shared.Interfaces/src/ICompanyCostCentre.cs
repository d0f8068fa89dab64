/*
 * A cost centre of a client, with long and short names, a type and a business year held as a
 * string. It has no SysRowId.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface ICompanyCostCentre : IDmsBaseDto
    {
        string Identifier { get; set; }
        string Number { get; set; }
        string LongName { get; set; }
        string ShortName { get; set; }
        string ClientNumber { get; set; }
        string Type { get; set; }
        string BusinessYear { get; set; }
        DateTime SysTimeStamp { get; set; }
        string SysModifyUser { get; set; }
        int SysIndexState { get; set; }
    }
}
