namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface.Data
{
	/// <summary>
	/// Schnittstelle für DmsKontroller
	/// </summary>
	public interface IDmsConnectionController
	{
		/// <summary>
		/// Erstellt MigrationDokAbaDb Verbindung
		/// </summary>
		/// <returns>MigrationDokAbaDb Verbindung</returns>
		PeldeRel.HelperLibrary.Interface.Data.IConnectionHandler CreateDokAbDbConnection();
		/// <summary>
		/// Holt Dokumentenablage-Datenbank-Pfad
		/// </summary>
		/// <returns>Dokumentenablage-Datenbank-Pfad</returns>
		string GetDbPathDokAb();
	}
}
