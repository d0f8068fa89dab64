/*
 * A commodity entry tied to a client by both id and number. It has Sys fields but, unlike most
 * types here, no SysRowId.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface ICompanyCommodity : IDmsBaseDto
    {
        string Guid { get; set; }
        string Identifier { get; set; }
        string Number { get; set; }
        string Description { get; set; }
        string ClientId { get; set; }
        string ClientNumber { get; set; }
        DateTime SysTimeStamp { get; set; }
        string SysModifyUser { get; set; }
        int SysIndexState { get; set; }
    }
}
