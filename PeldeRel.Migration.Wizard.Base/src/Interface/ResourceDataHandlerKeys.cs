/*
 * Name of the resource set that holds the wizard base's shared resources.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface;
  public static class ResourceDataHandlerKeys
  {
    public const string WizardBase = "PeldeRel.Migration.Wizard.Base.Resources";
  }
