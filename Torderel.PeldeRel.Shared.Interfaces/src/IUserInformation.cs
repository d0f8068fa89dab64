/*
 * Read-only view of a user: long, full and login name and a numeric id.
 */


namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
  public interface IUserInformation : IDmsBaseDto
  {
    string LongName { get; }
    string FullName { get; }
    string LoginName { get; }
    int UserId { get; }
  }
}
