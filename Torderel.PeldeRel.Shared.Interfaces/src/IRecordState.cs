/*
 * Describes a record state with its context and a link to it, default and read-only markers held
 * as text, a sort order and the common Sys fields.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
  /// <summary>
  /// Interface for a file state. A file state is a state like active, co or delete, e.g.
  /// </summary>
  public interface IRecordState : IDmsBaseDto
  {
    int Identifier { get; set; }
    string Name { get; set; }
    string Context { get; set; }
    string ContextLink { get; set; }
    string Default { get; set; }
    int SortOrder { get; set; }
    string ReadOnly { get; set; }
    DateTime SysTimeStamp { get; set; }
    string SysModifyUser { get; set; }
    int SysIndexState { get; set; }
    string SysRowId { get; set; }
  }
}
