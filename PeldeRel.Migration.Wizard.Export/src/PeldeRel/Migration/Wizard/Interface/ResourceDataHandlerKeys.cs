/*
 * Resource key naming the Export resources as a dotted namespace-like string.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
  public static class ResourceDataHandlerKeys
  {
    public const string Export = "PeldeRel.Migration.Wizard.Export.Resources";
  }
}
