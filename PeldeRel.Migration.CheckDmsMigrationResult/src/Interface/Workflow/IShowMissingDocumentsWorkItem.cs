/*
 * Work item contract that shows a given read-only list of missing entries, can save them as an
 * error XML file and ends with Terminate.
 */
namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface.Workflow
{
	/// <summary>
	/// ShowMissingDocumentsWorkItem
	/// </summary>
	public interface IShowMissingDocumentsWorkItem
	{
		/// <summary>
		/// Takes the list already taken out of the report, unlike RunShowExcludedDocuments, which
		/// takes the whole report.
		/// </summary>
		void RunShowMissingDocuments(System.Collections.Generic.IReadOnlyList<PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteDmsClassicRepositoryEntry> missingDocuments);
		void SaveAsErrorXml(string fileName);
		void Terminate();
	}
}
