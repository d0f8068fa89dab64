/*
 * A file number entry with an area, an int number, a year held as a string, a description and an
 * addition, plus Sys fields.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IFileNumber : IDmsBaseDto
    {
        string Identifier { get; set; }
        string Area { get; set; }
        int Number { get; set; }
        string Year { get; set; }
        string Description { get; set; }
        string Addition { get; set; }
        DateTime SysTimeStamp { get; set; }
        string SysModifyUser { get; set; }
        int SysIndexState { get; set; }
        string SysRowId { get; set; }
    }
}
