// The project's own: workspace keys of the list dialogs under their older names, written from its callers (no file of this part held it).
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class MigrationWorkspaceKeys
    {
        public const string ListMicropartArpAcl = WorkspaceKeys.ListMicropart.ArpAcl;
        public const string ListMicropartAdhesiveNote = WorkspaceKeys.ListMicropart.AdhesiveNote;
    }
}
