/*
 * A named, numbered addressor or recipient entry, with the common Sys bookkeeping fields stored
 * alongside it.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IAddressorRecipient : IDmsBaseDto
    {
        string Name { get; set; }

        int Number { get; set; }

        DateTime SysTimeStamp { get; set; }

        string SysModifyUser { get; set; }

        int SysIndexState { get; set; }

        string SysRowId { get; set; }
    }
}
