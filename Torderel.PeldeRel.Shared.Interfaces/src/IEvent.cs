/*
 * An event with short and long names, a year held as a string, a From and Until range, and an
 * Activ marker held as text.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IEvent : IDmsBaseDto
    {
        string Identifier { get; set; }
        string Number { get; set; }
        string Name { get; set; }
        string Year { get; set; }
        string NameShort { get; set; }
        string NameLong { get; set; }
        DateTime From { get; set; }
        string Activ { get; set; }
        DateTime Until { get; set; }
        DateTime SysTimeStamp { get; set; }
        string SysRowId { get; set; }
    }
}
