/*
 * Holds the Acl and Guid text, identifier, number and name of a subject group, its ICompany
 * reference and the common Sys fields.
 */


namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
  using System;

  public interface ISubjectGroup : IDmsBaseDto
  {
    string Acl {get; set;}
    string Guid {get; set;}
    string Identifier {get; set;}
    string Number {get; set;}
    string Name {get; set;}
    ICompany Company {get; set;}
    DateTime SysTimeStamp {get; set;}
    string SysModifyUser {get; set;}
    int SysIndexState {get; set;}
    string SysRowId { get; set; }
  }
}
