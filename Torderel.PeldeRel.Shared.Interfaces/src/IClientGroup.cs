/*
 * A named client group with an access control list and the shared Sys fields.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IClientGroup : IDmsBaseDto
    {
        string Name { get; set; }

        string Acl { get; set; }

        DateTime SysTimeStamp { get; set; }

        string SysModifyUser { get; set; }

        int SysIndexState { get; set; }

        string SysRowId { get; set; }

    }
}
