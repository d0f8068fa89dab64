// The project's own: the action keys of the list dialogs' bottom buttons under their older class name, written from its callers (no file of this part held it).
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class ClientApplicationActions
    {
        public const string OpenBrv = ActionKeys.OpenBrv;
        public const string OpenGroupOverviewDmsClassic = ActionKeys.OpenGroupOverviewDmsClassic;
    }
}
