/*
 * Collects migration state from several managers, serializes each piece to an XML file in the
 * import folder (and, in export mode, the export folder), then copies those files, the mapping
 * files and log files into the MigrationInfos table. SaveMigrationInfos drives the whole run: the
 * file writers must finish first, because SaveFilesInDb reads back whatever files exist on disk.
 * Every file is stored through StoreXmlFileInDb or SaveLogFilesFromDirectoryInDb, which both end
 * in ActivateDmsManager.InsertIntoMigrationInfos. The two restore methods only hand a target path
 * to ActivateDmsManager. Collaborating managers are resolved lazily from the work item's service
 * collection on first use.
 */
namespace PeldeRel.Migration.Service.Business
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Security;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    using PeldeRel.Business.Indexing;
    using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
    using PeldeRel.Migration.Interface;
    using PeldeRel.Migration.ServiceContracts.BusinessObjects;
    using PeldeRel.Migration.Service.Interface.Business;
    using PeldeRel.Migration.Service.Interface.BusinessObjects;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.Diagnostics.Exceptions;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.WorkItemModel;

    using Interface.BusinessObjects;
    using ServiceContracts;

    /// <summary>
    ///   Diese Klasse kann Migrations-spezifische Informationen in Dateien serialisieren
    ///   und diese in die Datenbank zurück schreiben.
    /// </summary>
    [Service(typeof(Interface.Business.IMigrationInfosBackupManager))]
    public class MigrationInfosBackupManager : Interface.Business.IMigrationInfosBackupManager
    {
        /// <summary>
        /// Subfolder below the data path that holds every file this class writes or collects,
        /// except the export result.
        /// </summary>
        private const string ImportFolder = "import";
        private const string MigrationSettingsFolder = "MigrationSettings";
        private const string MetaDataFolder = "MetaData";
        /// <summary>
        /// 50 * 1024 * 1024 = 52,428,800 bytes; log files larger than this are reported and not
        /// stored.
        /// </summary>
        private const int MaxLogFileSize = 52428800; // 50 MB

        /// <summary>
        /// Service container from which all manager properties below resolve their dependencies.
        /// </summary>
        private readonly WorkItem _workItem;

        private IUserManager _userManager;
        private IMigrationLogger _migrationLogger;
        private IMigrationActionsManager _migrationActionsManager;
        private IMigrationSettingsManager _migrationSettingsManager;
        private IActivateDmsManager _activateDmsManager;
        private IConfirmationsManager _confirmationsManager;
        private IDataPathManager _dataPathManager;
        private ICheckExportManager _checkExportManager;
        private IExportSettingsManager _exportSettingsManager;

        /// <summary>
        /// Each of these properties resolves its service on first access and caches it in the
        /// matching field, so later calls reuse the same instance.
        /// </summary>
        private IUserManager UserManager => _userManager ?? (_userManager = _workItem.Services.Get<IUserManager>(true));

        private IMigrationLogger MigrationLogger => _migrationLogger ?? (_migrationLogger = _workItem.Services.Get<IMigrationLogger>(true));

        private IMigrationActionsManager MigrationActionsManager => _migrationActionsManager ?? (_migrationActionsManager = _workItem.Services.Get<IMigrationActionsManager>(true));

        private IMigrationSettingsManager MigrationSettingsManager => _migrationSettingsManager ?? (_migrationSettingsManager = _workItem.Services.Get<IMigrationSettingsManager>(true));

        private IActivateDmsManager ActivateDmsManager => _activateDmsManager ?? (_activateDmsManager = _workItem.Services.Get<IActivateDmsManager>(true));

        protected IConfirmationsManager ConfirmationsManager => _confirmationsManager ?? (_confirmationsManager = _workItem.Services.Get<IConfirmationsManager>(true));

        private IDataPathManager DataPathManager => _dataPathManager ?? (_dataPathManager = _workItem.Services.Get<IDataPathManager>(true));

        private ICheckExportManager CheckExportManager => _checkExportManager ?? (_checkExportManager = _workItem.Services.Get<ICheckExportManager>(true));

        private IExportSettingsManager ExportSettingsManager => _exportSettingsManager ?? (_exportSettingsManager = _workItem.Services.Get<IExportSettingsManager>(true));

        /// <summary>
        /// Konstruktor laut PlugInModel.
        /// </summary>
        /// <param name="workItem">Das <see cref="WorkItem"/>.</param>
        [InjectionConstructor]
        public MigrationInfosBackupManager([ServiceDependency] WorkItem workItem)
        {
            // Only the work item is kept here; no service is looked up until a property is first
            // read.
            _workItem = workItem;
        }

        /// <summary>
        /// Recomputed on every access by asking DataPathManager for the data path, so all file
        /// names below follow the current data path.
        /// </summary>
        private string ImportFolderPath => Path.Combine(DataPathManager.GetDataPath(false), ImportFolder);

        /// <summary>
        /// Export result files live under the export path, not under the import folder.
        /// </summary>
        private string ExportFolderPath => ExportSettingsManager.GetExportPath();

        /// <summary>
        /// Sichert die Migrationsinformationen in Dateien prior ActivateDms.
        /// </summary>
        public void SaveMigrationInfos()
        {
            // Each file writer overwrites its target, so a repeated run replaces the previous
            // files before they are stored.
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.SaveMigrationInfos))
            {
                // Sichern der Bestätigungen
                SaveConfirmationsToFile();

                // Sichern der Datenpfade
                SaveDataPathToFile();

                // Sichern der Migrationsbenutzer
                SaveMigUsersToFile();

                // Sichern der Dokumentreferenzen
                SaveDocumentActionsToFile();

                // Sichern der Migrationseinstellungen
                SaveSettingsToFile();

                // The export result is written only in export mode; in other modes
                // ExportResultFilename is still passed to StoreXmlFileInDb later and is stored
                // only if such a file already exists.
                if (MigrationSettingsManager.GetServiceMode() == RemoteServiceMode.Export)
                {
                    // Sichern der Exportergebnisse
                    SaveExportResultToFile();
                }

                // Must come last: it reads the files written above from disk and stores only those
                // that exist.
                SaveFilesInDb();
            }
        }

        /// <summary>
        /// Stellt die gesicherten Log-Dateien im Wiederherstellungspfad wieder her.
        /// </summary>
        public void RestoreLogFiles()
        {
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.RestoreLogFiles))
            {
                // Restoring is done entirely by ActivateDmsManager; this class only supplies the
                // target folder.
                ActivateDmsManager.RestoreLogFiles(LogRestorePath);
            }
        }

        /// <summary>
        /// Stellt die gesicherten Migrationseinstellungen im Wiederherstellungspfad wieder her.
        /// </summary>
        public void RestoreMigrationSettings()
        {
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.RestoreMigrationSettings))
            {
                // The target is the same MigrationSettings subfolder from which SaveMappingsInDb
                // collects mapping files.
                ActivateDmsManager.RestoreMigrationSettings(MigrationSettingsRestorePath);
            }
        }

        private string AclRulesFilename => Path.Combine(ImportFolderPath, "AclRules.xml");
        /// <summary>
        /// The change-log file name comes from the migration logger, so this path follows whatever
        /// name that logger uses.
        /// </summary>
        private string ChangeLogFilename => Path.Combine(ImportFolderPath, MigrationLogger.LogChangedFileName);

        /// <summary>
        /// Dateiname der Migrationsbestätigungsdatei
        /// </summary>
        public string ConfirmationsFilename => Path.Combine(ImportFolderPath, "Confirmations.xml");

        /// <summary>
        /// Dateiname der Migrationsdatenpfadsdatei.
        /// </summary>
        public string MigrationDataPathsFilename => Path.Combine(ImportFolderPath, "DataPaths.xml");

        /// <summary>
        /// Dateiname der Migrationsbenutzerdatei.
        /// </summary>
        public string MigrationUsersFilename => Path.Combine(ImportFolderPath, "MigrationUsers.xml");

        /// <summary>
        /// Dateiname der DocumentActions-Datei.
        /// </summary>
        public string DocumentActionsFilename => Path.Combine(ImportFolderPath, "DocumentActions.xml");

        /// <summary>
        /// Dateiname der Migrationseinstellungsdatei.
        /// </summary>
        public string MigrationSettingsFilename => Path.Combine(ImportFolderPath, "MigrationSettings.xml");

        private string DocumentsWithShortenNotesLogFilename => Path.Combine(ImportFolderPath, "NotesWithMoreThanMaxLenChars.xml");
        private string DocuAclFilename => Path.Combine(ImportFolderPath, "DocuAcls.xml");
        /// <summary>
        /// Stored explicitly in SaveFilesInDb, which is why SaveMappingsInDb skips this file when
        /// it scans the same folder.
        /// </summary>
        private string SchedulerSettingsFilename => Path.Combine(ImportFolderPath, MigrationSettingsFolder, "SchedulerSettings.xml");

        /// <summary>
        /// Pfad für enthaltene wiederherstellbare Log-Dateien.
        /// </summary>
        public string LogRestorePath => Path.Combine(ImportFolderPath, "Wiederhergestellte Logs");

        /// <summary>
        /// Pfad für enthaltene wiederherstellbare Migrationseinstellungen.
        /// </summary>
        public string MigrationSettingsRestorePath => Path.Combine(ImportFolderPath, MigrationSettingsFolder);

        /// <summary>
        /// Example: with export path E:\Exp this resolves to E:\Exp\MetaData\ExportResult.xml.
        /// </summary>
        private string ExportResultFilename => Path.Combine(ExportFolderPath, MetaDataFolder, "ExportResult.xml");

        /// <summary>
        /// Sichert die Bestätigungen in eine XML-Datei.
        /// </summary>
        private void SaveConfirmationsToFile()
        {
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.SaveConfirmationsToFile))
            {
                SaveToFile(ConfirmationsManager.GetConfirmations(), ConfirmationsFilename);
            }
        }

        /// <summary>
        /// Sichert die Datenpfade in eine XML-Datei.
        /// </summary>
        private void SaveDataPathToFile()
        {
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.SaveDataPathToFile))
            {
                SaveToFile(DataPathManager.GetDataPaths(), MigrationDataPathsFilename);
            }
        }

        /// <summary>
        /// Sichert die Migrationsbenutzer in eine XML-Datei.
        /// </summary>
        private void SaveMigUsersToFile()
        {
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.SaveMigUsersToFile))
            {
                SaveToFile(UserManager.GetMigrationUsers(), MigrationUsersFilename);
            }
        }

        /// <summary>
        /// Sichert die Dokumentenreferenzen in eine XML-Datei.
        /// </summary>
        private void SaveDocumentActionsToFile()
        {
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.SaveDocumentActionsToFile))
            {
                SaveToFile(MigrationActionsManager.GetMigrationActionsDataPathIndependent(), DocumentActionsFilename);
            }
        }

        /// <summary>
        /// Sichert die Migrationseinstellungen in eine XML-Datei.
        /// </summary>
        private void SaveSettingsToFile()
        {
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.SaveSettingsToFile))
            {
                // ToList turns the settings sequence into a concrete List so XmlSerializer is
                // given a list type it can serialize rather than an interface.
                SaveToFile(MigrationSettingsManager.GetAllSettings().ToList(), MigrationSettingsFilename);
            }
        }

        /// <summary>
        /// Sichert die Exportergebnisse in eine XML-Datei.
        /// </summary>
        private void SaveExportResultToFile()
        {
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.SaveExportResultToFile))
            {
                SaveToFile(CheckExportManager.GetExportResult(), ExportResultFilename);
            }
        }

        /// <summary>
        /// In eine XML-Datei serialisieren.
        /// </summary>
        /// <typeparam name="T">Typ von value.</typeparam>
        /// <param name="value">Der zu serialisierende Wert.</param>
        /// <param name="filename">Der Dateiname.</param>
        private static void SaveToFile<T>(T value, string filename)
        {
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.SaveToFile))
            {
                // The serializer is built from the static type T, so the declared type of each
                // manager's return value decides the XML shape.
                var serializer = new XmlSerializer(typeof(T));
                // The file is truncated and written as UTF-8; StreamWriter throws if the target
                // directory does not exist.
                using (var f = new StreamWriter(filename, false, Encoding.UTF8))
                {
                    serializer.Serialize(f, value);
                }
            }
        }

        /// <summary>
        /// Schreibt die Dateien für die Bestätigungen, Migrationsbenutzer und Datenpfade in die
        /// MigrationInfos-Tabelle.
        /// </summary>
        private void SaveFilesInDb()
        {
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.SaveFilesInDb))
            {
                // Only error logs directly in the import folder are picked up; subfolders are not
                // searched.
                foreach (var errorLog in Directory.GetFiles(ImportFolderPath, "DocumentErrorLog*.xml", SearchOption.TopDirectoryOnly))
                {
                    StoreXmlFileInDb(errorLog);
                }

                // Each of these calls is skipped silently when its file is missing, so a partial
                // set of files is still stored without error.
                StoreXmlFileInDb(ChangeLogFilename);
                StoreXmlFileInDb(ConfirmationsFilename);
                StoreXmlFileInDb(MigrationDataPathsFilename);
                StoreXmlFileInDb(MigrationUsersFilename);
                StoreXmlFileInDb(DocumentActionsFilename);
                StoreXmlFileInDb(MigrationSettingsFilename);
                StoreXmlFileInDb(DocumentsWithShortenNotesLogFilename);
                StoreXmlFileInDb(DocuAclFilename);
                StoreXmlFileInDb(AclRulesFilename);
                StoreXmlFileInDb(SchedulerSettingsFilename);
                // Stored after the import-folder files; this file exists only if an export run
                // wrote it.
                StoreXmlFileInDb(ExportResultFilename);

                // Mappings and logs are collected after the fixed list; Directory.GetFiles throws
                // if the mapping folder or the import folder is missing.
                SaveMappingsInDb();
                SaveLogFilesInDb();
            }
        }

        /// <summary>
        /// Inhalt der entsprechenden Datei in die MigrationInfos-Tabelle schreiben.
        /// </summary>
        /// <param name="fileName">Der Dateiname.</param>
        private void StoreXmlFileInDb(string fileName)
        {
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.StoreXmlFileInDb))
            {
                // Missing files are ignored here, so optional files such as the ACL rules need no
                // check by the caller.
                if (File.Exists(fileName))
                {
                    var content = GetFileContent(fileName);
                    InsertIntoMigrationInfos(fileName, content);
                }
            }
        }

        /// <summary>
        /// Inhalt der übergebenen Datei zurückgeben.
        /// </summary>
        /// <param name="filename">Der Dateiname.</param>
        /// <param name="skipDeclarationLine">Ob die erste Zeile (die XML-Deklaration) entfernt wird.</param>
        /// <returns>Der Inhalt der Datei.</returns>
        private static string GetFileContent(string filename, bool skipDeclarationLine = true)
        {
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.GetFileContent, filename))
            {
                // Kept as a second guard so callers that skip the existence check get an empty
                // string instead of an exception.
                if (!File.Exists(filename))
                {
                    return string.Empty;
                }

                // FileShare.ReadWrite lets the file be read while another process still has it
                // open for writing, as can happen with active log files.
                using (var s = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var sr = new StreamReader(s, Encoding.Default))
                {
                    // die Deklarationszeile wird entfernt, da diese bei Dateien mit UTF-8 ohne BOM beim Einlesen durch das StreamReader-Objekt bereits in UTF-16 konvertiert wurde
                    if (skipDeclarationLine)
                    {
                        sr.ReadLine();
                    }

                    // Whatever remains is returned unchanged; with the first line skipped, the
                    // stored content never carries the XML declaration line.
                    return sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Inhalt in die MigrationInfos-Tabelle einfügen.
        /// </summary>
        /// <param name="fileName">Der Name der Datei aus der der Inhalt stammt.</param>
        /// <param name="content">Der zu speichernde Inhalt.</param>
        private void InsertIntoMigrationInfos(string fileName, string content)
        {
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.InsertIntoMigrationInfos, fileName))
            {
                // The full path, not just the file name, is passed on as the name under which the
                // content is stored.
                ActivateDmsManager.InsertIntoMigrationInfos(fileName, content);
            }
        }

        /// <summary>
        /// Mappings in die Datenbank schreiben.
        /// </summary>
        private void SaveMappingsInDb()
        {
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.SaveMappingsInDb))
            {
                // Every XML file directly in the MigrationSettings subfolder is treated as a
                // mapping file.
                foreach (var fileName in Directory.GetFiles(Path.Combine(ImportFolderPath, MigrationSettingsFolder), "*.xml", SearchOption.TopDirectoryOnly))
                {
                    var fileNameWithoutPath = Path.GetFileName(fileName);
                    // Skipping SchedulerSettings.xml avoids storing it a second time, because
                    // SaveFilesInDb already stores it by its full path.
                    if (fileNameWithoutPath != null
                        && !fileNameWithoutPath.Equals("SchedulerSettings.xml", StringComparison.InvariantCultureIgnoreCase))
                    {
                        StoreXmlFileInDb(fileName);
                    }
                }
            }
        }

        /// <summary>
        /// Log-Files in die Datenbank schreiben.
        /// </summary>
        private void SaveLogFilesInDb()
        {
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.SaveLogFilesInDb))
            {
                SaveLogFilesFromDirectoryInDb(ImportFolderPath, "Migration_*.log");
                SaveLogFilesFromDirectoryInDb(ImportFolderPath, "MigrationException_*.log");

                // A second log folder below the user's local application data folder; if it
                // exists, all *.log files found directly in it are stored as well.
                var mssetupLogDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TORDEREL\\LOG\\K0000264");
                if (Directory.Exists(mssetupLogDirectory))
                {
                    SaveLogFilesFromDirectoryInDb(mssetupLogDirectory, "*.log");
                }
            }
        }

        /// <summary>
        /// Logs aus Verzeichnis einlesen und in die Datenbank schreiben.
        /// </summary>
        /// <param name="directory">Das Verzeichnis aus dem die Log-Dateien stammen.</param>
        /// <param name="searchPattern">Das Suchmuster für die Dateinamen.</param>
        private void SaveLogFilesFromDirectoryInDb(string directory, string searchPattern)
        {
            using (DmsRecorder.RecordScope(Reasons.Function, OpCodes.MigrationInfosBackupManagerModule.SaveLogFilesFromDirectoryInDb))
            {
                // Only the top directory is searched, so logs in subfolders are not stored.
                var files = Directory.GetFiles(directory, searchPattern, SearchOption.TopDirectoryOnly);
                foreach (var filepath in files)
                {
                    var fileInfo = new FileInfo(filepath);

                    // Example: a 60,000,000-byte log exceeds 52,428,800, so it is traced as an
                    // error, reported, and the loop moves on to the next file.
                    if (fileInfo.Length > MaxLogFileSize)
                    {
                        var traceInformation = new ExceptionTraceAndSendInformation
                                               {
                                                   Exception = new FrameworkException($"Log-Datei wird nicht gesichert. Die Datei ist zu groß ({fileInfo.Length} Bytes)."),
                                                   Trigger = TriggerForSendingExceptionInformation.ImmediateSending,
                                                   IncludeInformationNotToBeSent = false,
                                                   ApplicationName = "TORDEREL DMS Vorbereitungs- und Umstellungsassistent"
                                               };

                        // The exception object is only created for reporting; it is never thrown,
                        // so one oversized log does not stop the backup of the others.
                        Tracer.Error("PeldeRel.Migration.Service", traceInformation.Exception);

                        // The report is sent right away and leaves out information marked as not
                        // to be sent.
                        Tracer.ForceDefaultExceptionTraceAndSend(traceInformation);

                        continue;
                    }

                    // SecurityElement.Escape replaces characters such as the angle brackets and
                    // the ampersand with entities, and the root element wraps the text, so any
                    // plain log text becomes a well-formed XML document.
                    var logFileContentString = "<root>" + SecurityElement.Escape(GetFileContent(filepath, skipDeclarationLine: false)) + "</root>";
                    if (string.IsNullOrEmpty(logFileContentString))
                    {
                        continue;
                    }

                    // Loading the wrapped text checks that it parses as XML before it is written
                    // to the table.
                    var logDoc = new XmlDocument();
                    logDoc.LoadXml(logFileContentString);

                    // The serialized document is stored under the log's full path, in the same
                    // table as the XML backup files.
                    InsertIntoMigrationInfos(filepath, logDoc.OuterXml);
                }
            }
        }
    }
}
