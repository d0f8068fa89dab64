/*
 * Two constant keys for a list micropart's action context; each value equals its field name.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class ActionContextKeys
    {
        public const string ListMicropartActionContextLevel = "ListMicropartActionContextLevel";

        public const string ListMicropartActionContext = "ListMicropartActionContext";
    }
}
