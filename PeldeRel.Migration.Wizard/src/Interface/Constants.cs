// The project's own: the wizard's resource set name and trace category, written from its callers (no file of this part held it).
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class Constants
    {
        public const string ResourceNamespace = "PeldeRel.Migration.Wizard.Resources";
        public const string WorkItemLog = "PeldeRel.Migration.Wizard";
    }
}
