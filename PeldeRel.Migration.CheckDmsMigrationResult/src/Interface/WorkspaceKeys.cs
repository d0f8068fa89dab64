/*
 * Holds the name string for the expert-info workspace, separate from StateKeys.ExpertInfos.
 */
namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface
{
	public static class WorkspaceKeys
	{
		public const string ExpertInfos = "PeldeRel.Migration.CheckDmsMigrationResult.Workspaces.ExpertInfos";
	}
}
