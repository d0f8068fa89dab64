/*
 * Helper executable name; MigrationServiceManager starts a file with this same name.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface;
  public static class ChangeServiceUserKeys
  {
    public const string Exe = "PeldeRel.Migration.Wizard.ChangeServiceUser.exe";
  }
