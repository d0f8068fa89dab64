/*
 * Exposes the name of the user who is logged in.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface.Business;
  public interface IUserManager
  {
    string LoggedInUser { get; }
  }
