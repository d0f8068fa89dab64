/*
 * Describes a register with an integer identifier, a name, access control list text and the
 * IFolder it is linked to, plus the common Sys fields.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
  using System;

  public interface IRegister : IDmsBaseDto
  {
    int Identifier { get; set; }
    string AccessControlList { get; set; }
    string Name { get; set; }
    IFolder Folder { get; set; }
    DateTime SysTimeStamp { get; set; }
    string SysModifyUser { get; set; }
    int SysIndexState { get; set; }
    string SysRowId { get; set; }
  }
}
