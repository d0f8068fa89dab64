/*
 * A named entry with identifier, owning client and Sys fields. IObject01 and IObject03 have the
 * same members.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IObject02 : IDmsBaseDto
    {
        string Identifier { get; set; }
        string Name { get; set; }
        IClient Client { get; set; }
        DateTime SysTimeStamp { get; set; }
        string SysModifyUser { get; set; }
        int SysIndexState { get; set; }
        string SysRowId { get; set; }
    }
}
