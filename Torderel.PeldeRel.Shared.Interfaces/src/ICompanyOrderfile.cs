/*
 * An order file entry of a client, with number and description. It carries a row id but no modify
 * user.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface ICompanyOrderfile : IDmsBaseDto
    {
        string Number { get; set; }
        string Description { get; set; }
        string ClientNumber { get; set; }
        DateTime SysTimeStamp { get; set; }
        string SysRowId { get; set; }
        int SysIndexState { get; set; }
    }
}
