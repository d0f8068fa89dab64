/*
 * Names the resource set that holds the status display texts.
 */
namespace PeldeRel.Migration.Wizard.Status.Interface
{
    public static class ResourceDataHandlerKeys
    {
        public const string Status = "PeldeRel.Migration.Wizard.Status.Resources";
    }
}
