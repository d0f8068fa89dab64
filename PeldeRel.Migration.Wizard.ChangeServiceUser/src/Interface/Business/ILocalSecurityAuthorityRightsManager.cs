/*
 * Contract of the LSA rights manager (written here, the interface is missing): grants an account a
 * right such as SeServiceLogonRight.
 */
namespace PeldeRel.Migration.Wizard.ChangeServiceUser.Interface.Business
{
  public interface ILocalSecurityAuthorityRightsManager
  {
    void AddPrivileges(string account, string privilege);
  }
}
