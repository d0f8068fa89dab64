/*
 * Data-layer contract that puts in one interface the calls split across IDmsManager and
 * IExcludedDocumentsManager. It covers the availability checks, the excluded entry list and the
 * classic database path, all with matching signatures.
 */
namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface.Data
{
	/// <summary>
	/// Schnittstelle für DmsKontroller
	/// </summary>
	public interface IDmsController
	{
		/// <summary>
		/// Prüft, ob TORDEREL DMS vorhanden ist
		/// </summary>
		/// <returns>Ergebnis ob TORDEREL DMS vorhanden ist</returns>
		bool IsPeldeRelAvailable();
		/// <summary>
		/// Holt Liste von der ausgeschlossenen Dokumente
		/// </summary>
		/// <returns>Ausgeschlossene Dokumente</returns>
		System.Collections.Generic.IReadOnlyList<PeldeRel.Migration.ServiceContracts.BusinessObjects.RemoteDmsClassicRepositoryEntry> GetExcludedDocumentList();
		/// <summary>
		/// Prüft, ob Migrationsinformationen vorhanden sind
		/// </summary>
		/// <returns>Ergebnis ob Migrationsinformationen vorhanden sind</returns>
		bool AreMigrationInfosAvailable();
		/// <summary>
		/// Same flag and signature as IDmsManager.DocumentActionsXmlExist.
		/// </summary>
		bool DocumentActionsXmlExist();
		/// <summary>
		/// Holt Dokumentenablage-Datenbank-Pfad
		/// </summary>
		/// <returns>Dokumentenablage-Datenbank-Pfad</returns>
		string GetDbPathDokAb();
	}
}
