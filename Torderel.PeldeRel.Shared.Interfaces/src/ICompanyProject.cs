/*
 * A project of a client, linked by client guid, id and number at once, with a DebKred number.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface ICompanyProject : IDmsBaseDto
    {
        string Guid { get; set; }
        string Number { get; set; }
        string Description { get; set; }
        string ClientGuid { get; set; }
        string ClientId { get; set; }
        string ClientNumber { get; set; }
        string DebKredNumber { get; set; }
        DateTime SysTimeStamp { get; set; }
        string SysModifyUser { get; set; }
        int SysIndexState { get; set; }
        /// <summary>
        /// This member is spelled SysRowid, not SysRowId as elsewhere. C# names are case-sensitive,
        /// so lookups by name must use this spelling.
        /// </summary>
        string SysRowid { get; set; }
    }
}
