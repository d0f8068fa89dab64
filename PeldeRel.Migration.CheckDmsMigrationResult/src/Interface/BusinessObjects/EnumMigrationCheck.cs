namespace PeldeRel.Migration.CheckDmsMigrationResult.Interface.BusinessObjects
{
	/// <summary>
	/// Enumeration die angibt, welchen Fehler man bei der Migration hatte.
	/// </summary>
	public enum EnumMigrationCheck
	{
		/// <summary>
		/// Migration erfolgreich
		/// </summary>
		Success,
		/// <summary>
		/// TORDEREL DMS ist nicht vorhanden
		/// </summary>
		PeldeRelIsNotAvailable,
		/// <summary>
		/// TORDEREL DMS wird nicht aktiviert
		/// </summary>
		PeldeRelIsNotActivated,
		/// <summary>
		/// Migrationsinformationen nicht vorhanden
		/// </summary>
		MigrationInfosNotAvailable
	}
}
