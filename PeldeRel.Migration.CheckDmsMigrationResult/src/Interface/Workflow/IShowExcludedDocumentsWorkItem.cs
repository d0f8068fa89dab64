/*
 * Work item contract whose single call shows the excluded documents from a full migration report.
 */
namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface.Workflow
{
	/// <summary>
	/// ShowExcludedDocumentsWorkItem
	/// </summary>
	public interface IShowExcludedDocumentsWorkItem
	{
		void RunShowExcludedDocuments(PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteCheckMigrationReport checkMigrationReport);
	}
}
