/*
 * Describes a person record with text number, name, type, address and flag fields, a deletion date
 * and the common Sys bookkeeping fields.
 */


namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
  using System;

  public interface IPerson : IDmsBaseDto
  {
    string Identifier {get; set;}
    string Acl {get; set;}
    string Number {get; set;}
    string Name {get; set;}
    string Debitorenkonto {get; set;}
    string Typ {get; set;}
    string Member {get; set;}
    string Street {get; set;}
    string Location {get; set;}
    /// <summary>
    /// This date cannot be null, so a person with no deletion date still has to carry some sentinel
    /// date.
    /// </summary>
    DateTime DeletionDate {get; set;}
    string Activ {get; set;}
    DateTime SysTimeStamp {get; set;}
    string SysModifyUser {get; set;}
    int SysIndexState {get; set;}
    string SysRowId {get; set;}    
  }
}
