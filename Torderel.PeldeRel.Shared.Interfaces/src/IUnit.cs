/*
 * Describes a unit with a name, an integer number, a Guid held as text and the common Sys
 * bookkeeping fields.
 */
using System;



namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
  public interface IUnit : IDmsBaseDto
  {
    string Name { get; set; }
    int Number { get; set; }
    string Guid { get; set; }
    DateTime SysTimeStamp { get; set; }
    string SysModifyUser { get; set; }
    int SysIndexState { get; set; }
    string SysRowId { get; set; }
  }
}
