/*
 * A named check value with a time stamp, index state and row id.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IDebCredCheck : IDmsBaseDto
    {
        string Check { get; set; }
        string Name { get; set; }
        DateTime SysTimeStamp { get; set; }
        int SysIndexState { get; set; }
        string SysRowId { get; set; }
    }
}
