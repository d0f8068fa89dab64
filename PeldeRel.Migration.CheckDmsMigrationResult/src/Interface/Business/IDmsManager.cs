/*
 * Business-layer contracts for the checker. IDmsManager answers whether the DMS and the migration
 * infos are there and gives the classic storage database path. IExcludedDocumentsManager returns
 * the excluded entries as a read-only list. ISchedulerSettingsManager tells whether its settings
 * file exists and returns the report of missing documents and versions.
 */
namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface.Business
{
	public interface IDmsManager
	{
		/// <summary>
		/// Prüft, ob TORDEREL DMS vorhanden ist
		/// </summary>
		/// <returns>Ergebnis ob TORDEREL DMS vorhanden ist</returns>
		bool IsPeldeRelAvailable();

		/// <summary>
		/// Prüft, ob Migrationsinformationen vorhanden sind
		/// </summary>
		/// <returns>Ergebnis ob Migrationsinformationen vorhanden sind</returns>
		bool AreMigrationInfosAvailable();

		/// <summary>
		/// Returns a plain flag for whether the document actions XML exists, next to the two
		/// availability checks above.
		/// </summary>
		bool DocumentActionsXmlExist();

		/// <summary>
		/// Holt Dokumentenablage-Datenbank-Pfad
		/// </summary>
		/// <returns>Dokumentenablage-Datenbank-Pfad</returns>
		string GetDbPathDokAb();
	}

	public interface IExcludedDocumentsManager
	{
		/// <summary>
		/// Holt Liste von der ausgeschlossenen Dokumente
		/// </summary>
		/// <returns>Ausgeschlossene Dokumente</returns>
		System.Collections.Generic.IReadOnlyList<PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteDmsClassicRepositoryEntry> GetExcludedDocumentList();
	}

	/// <summary>
	/// Callers can read IsSchedulerSettingsFileAvailable before asking for GetMigrationResult, but
	/// the interface itself enforces no order between them.
	/// </summary>
	public interface ISchedulerSettingsManager
	{
		/// <summary>
		/// Prüft, ob die Datei Scheduler Einstellung verfügbar ist
		/// </summary>
		/// <value>Ergebnis ob Scheduler Einstellungsdatei vorhanden ist</value>
		bool IsSchedulerSettingsFileAvailable { get; }

		/// <summary>
		/// Holt den Migrationsergebnis für fehlende Dokumente und Versionen
		/// </summary>
		/// <returns>Migrationsergebnis für fehlende Dokumente und Versionen</returns>
		PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteCheckMigrationReport GetMigrationResult();
	}
}
