/*
 * Describes a seminar with number, name and year as text, an activity flag, a From and Until date
 * range, a deletion date and the common Sys fields.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
  public interface ISeminar : IDmsBaseDto
  {
    string Identifier { get; set; }
    string Number { get; set; }
    string Name { get; set; }
    string Year { get; set; }
    string Activ { get; set; }
    DateTime DeletionDate { get; set; }
    DateTime From { get; set; }
    DateTime Until { get; set; }
    DateTime SysTimeStamp { get; set; }
    string SysModifyUser { get; set; }
    int SysIndexState { get; set; }
    string SysRowId { get; set; }
  }
}
