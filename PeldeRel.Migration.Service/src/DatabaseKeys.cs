/*
 * Fixed names for the service's database work: application names for connection queries,
 * connection keys, database logins and database file names. All are const, so each value is
 * compiled into the code that uses it.
 */
namespace PeldeRel.Migration.Service
{
  // HINT: the database user is defined in Torderel.Configdb.Installer->ENTWICKLUNG/deploy/Torderel.ConfigDB.Installation.xml
  public static class DatabaseKeys
  {
    // HINT: used as fixed value for Connection queries against the ConfigDB Table ConnectionInfos. The only parameter is the connection key.
    public const string ApplicationName = "MigrationWizard";
    /// <summary>
    /// These give the lock connections application names of their own, separate from
    /// ApplicationName.
    /// </summary>
    public const string ApplicationNameGuiLock = "MigrationWizardGuiLock";
    public const string ApplicationNameMigrationLock = "MigrationWizardMigrationLock";

    // HINT: keys are hardcoded in the database scripts AddUsers.sql (V1.3.1.0) and AddMigrationConnections.sql (V1.3.2.0); do not change
    public const string ConnectionKeyWizard = "PeldeRel.Migration.Wizard.ConnectionWizard";
    public const string ConnectionKeyDmsClassic = "PeldeRel.Migration.Wizard.ConnectionDmsClassic";
    public const string ConnectionKeyDokorg = "PeldeRel.Migration.Wizard.ConnectionDokorg";    
    public const string ConnectionKeyDokorgAdmin = "PeldeRel.Migration.Wizard.ConnectionDokorgAdmin";
    /// <summary>
    /// Unlike the other connection keys, this value ends with a dot, so any text appended to it
    /// stays dot-separated.
    /// </summary>
    public const string ConnectionKeyLock = "PeldeRel.Migration.Wizard.ConnectionKeyLock."; // HINT: different connection strings to increase performance, for example for copying process (gui lock)

    public const string DatabaseUser = "D_DMS_MIGRATION";
    public const string DatabaseFilename = "DMS_MIGRATION.mdf";
    
    // HINT: but not limited to --> DMS Classic Integrated Server, TORDEREL/DMS/MigrationWizard/Service/Installer/Installer.ps1 (InstallSql -DMSClassic) or installation %LOCALAPPDATA%\TORDEREL\DMS\MigrationData-Torderel_Client\DMS_Classic\Install_Database
    public const string DatabaseUserDmsClassic = "D_DMSDB";

    // HINT: but not limited to --> DMS Classic Server, TFS/TORDEREL/DMS?_Server/DMS_Classic_Server/Service/PeldeRel.Server.Database.Install/CmdFileTemplates/Create_DOK_MSSQL_V2.cmd
    public const string DatabaseUserDokorg = "Dokorg_s";
    
    // HINT: configured in zVerwaltung; called D_DOKORG but only locally
    public const string DatabaseUserDokorgAdmin = "D_A_DOKORG";
    
    // HINT: Database files named as configured in Microsoft SQL Server Management Studio
    public const string DatabaseDokorgFileName = "DOKORG.mdf";
  }
}
