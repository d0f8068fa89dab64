/*
 * A cost unit of a client. Its members match ICompanyCostCentre one for one, including the
 * business year as a string and the lack of a SysRowId.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface ICompanyCostUnit : IDmsBaseDto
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
