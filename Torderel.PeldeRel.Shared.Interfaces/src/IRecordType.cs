/*
 * Describes a record type as an integer identifier and a name, plus the common Sys timestamp,
 * user, index state and row id.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
  using System;

  public interface IRecordType : IDmsBaseDto
  {
    int Identifier { get; set; }
    string Name { get; set; }
    DateTime SysTimeStamp { get; set; }
    string SysModifyUser { get; set; }
    int SysIndexState { get; set; }
    string SysRowId { get; set; }
  }
}
