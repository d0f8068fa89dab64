/*
 * Describes a named record with a text active flag, a Guid held as text and the common Sys
 * bookkeeping fields.
 */


namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
  using System;

  public interface IOutboundType : IDmsBaseDto
  {
    string Name {get; set;}
    string Active {get; set;}
    string Guid{get; set;}
    DateTime SysTimeStamp{get; set;}
    string SysModifyUser{get; set;}
    int SysIndexState{get; set;}
    string SysRowId{get; set;}
  }
}
