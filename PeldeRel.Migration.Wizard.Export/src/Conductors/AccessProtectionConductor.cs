/*
 * The access-protection step's action names as its callers name them (nameof); the values are the ActionKeys the action handler runs.
 */
namespace PeldeRel.Migration.Wizard.Export.Conductors
{
    public static class AccessProtectionConductor
    {
        public enum AccessProtectionViewState
        {
            SaveRequirementsConfirmationState,
            OpenArpAclList,
            OpenClientAclList,
            OpenDocumentAclList,
            OpenLawyerFileAclList,
        }
    }
}
