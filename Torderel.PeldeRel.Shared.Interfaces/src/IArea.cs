/*
 * An area with a numeric identifier, an access control list held as text, a name and a
 * description, plus Sys fields. IFolder and IExtendedTopic both point to an area.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IArea : IDmsBaseDto
    {
        int Identifier { get; set; }

        string AccessControlList { get; set; }

        string Name { get; set; }

        string Description { get; set; }

        DateTime SysTimeStamp { get; set; }

        string SysModifyUser { get; set; }

        int SysIndexState { get; set; }

        string SysRowId { get; set; }
    }
}
