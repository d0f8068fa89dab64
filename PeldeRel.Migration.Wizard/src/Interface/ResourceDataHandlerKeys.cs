/*
 * Holds one resource key, a dotted name ending in Resources.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class ResourceDataHandlerKeys
    {
        public const string Wizard = "PeldeRel.Migration.Wizard.Resources";
    }
}
