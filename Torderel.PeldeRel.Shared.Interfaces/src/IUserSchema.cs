/*
 * Describes a user record with login, email and several name forms, Nuko id and name fields, and
 * employee number and status as text, plus the common Sys fields. Unlike IUserInformation, every
 * member here has a setter.
 */
using System;
using System.Security.Principal;
using System.Net.Mail;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
  public interface IUserSchema : IDmsBaseDto
  {
    string LoginName { get; set; }
    string Email { get; set; }
    int Identifier { get; set;}
    string ShortName { get; set; }
    string LongName { get; set; }
    string FullName { get; set; }
    string FirstName { get; set; }
    string NukoId { get; set;}
    string NukoLastName { get; set; }
    string Nuko { get; set; }
    string NukoFirstName { get; set; }
    string EmployeeNumber { get; set; }
    string Status { get; set; }
    DateTime SysTimeStamp { get; set;}
    string SysModifyUser { get; set;}
    int SysIndexState { get; set;}
    string SysRowId { get; set;}
  }
}
