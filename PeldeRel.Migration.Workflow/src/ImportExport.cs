/*
 * Drives the move of a classic archive into the new system by pairing export steps with import
 * steps. Export steps run external tools and store their output as XML files under the work item's
 * import path. Import steps hand those same files to the document, Knigge and settings managers.
 * Each export clears its old file, starts a tool with an operation-mode argument and, where it
 * reads the tool's output, writes that text itself as UTF-8. Documents move in numbered packages:
 * a metadata export fills a package folder, ExportDocuments returns the running exporter, and
 * ImportDocuments later reads the package file. File names come from shared constants, so each
 * export must run before the import that reads the same name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using XmlDocument = System.Xml.XmlDocument;

using PeldeRel.Base.Interface.OpCodes.Migration.Workflow;
using PeldeRel.Business;
using PeldeRel.Business.Configuration;
using PeldeRel.Business.Indexing;
using PeldeRel.Globals;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Interface.Business;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Workflow.Properties;
using PeldeRel.OpCodes.AppComponentsBusiness;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.PresentationModel;

namespace PeldeRel.Migration.Workflow
{
    /// <summary>
    /// Holds no state besides the work item, so every path, manager and setting is read from it
    /// again on each call, and one instance can serve any number of export and import steps.
    /// </summary>
    public class ImportExport
    {
        /// <summary>
        /// Knigge exports write raw tool output to the names ending in Dms, and a transformation
        /// turns each into the plain name that ImportKnigge reads.
        /// </summary>
        private const string FileNameKnigges = "Knigges.xml";
        private const string FileNameKniggesDms = "KniggesDms.xml";
        private const string FileNameNoteKnigges = "NoteKnigges.xml";
        private const string FileNameNoteKniggesDms = "NoteKniggesDms.xml";

        /// <summary>
        /// Shared by ExportDeltaDocuments and ExportDeltaBoDocuments; each of them deletes and
        /// rewrites this one file.
        /// </summary>
        private const string DeltaDocuments = "DeltaDocuments.xml";
        /// <summary>
        /// ExportIndex fills this name from a fixed resource text, and ImportIndex reads it when
        /// iBeleg is true.
        /// </summary>
        private const string AblagerahmenDmsBelege = "AblagerahmenDmsBelege.xml";
        private const string AblagerahmenDms = "AblagerahmenDms.xml";
        private const string AblagerahmenDmsDomainChanger = "AblagerahmenDmsDomainChanger.xml";
        /// <summary>
        /// A relative path with a subfolder, so the domain file lands in MigrationSettings below
        /// the import path, the same folder ExportDomains passes on when it restores stored
        /// mappings.
        /// </summary>
        private const string Domains = @"MigrationSettings\DomainMapping.xml";
        private const string MandantenDms = "MandantenDms.xml";
        private const string MandantenKzlDms = "MandantenKzlDms.xml";
        private const string AktenDms = "AktenDms.xml";
        private const string Persons = "Personen.xml";
        private const string Seminars = "Seminare.xml";
        private const string FileNumberAreas = "AktenzeichenBereiche.xml";
        private const string FileNumbers = "Aktenzeichen.xml";
        private const string PlacesOfFinding = "Fundstellen.xml";
        private const string TopicTypes = "EreignisTypen.xml";
        private const string TopicBoards = "EreignisGremien.xml";
        private const string Topics = "Ereignisse.xml";
        private const string BoDocumentState = "BoDokumentStatus.xml";
        private const string BenutzerDms = "BenutzerDms.xml";

        /// <summary>
        /// Used both as a folder name under the import path and as the base file name the external
        /// tool receives inside that folder, with no extension added.
        /// </summary>
        public const string LoeschtabelleDmsName = "LoeschtabelleDms";
        public const string DatenqualitaetDmsName = "DatenqualitaetDms";

        /// <summary>
        /// Appended to a package number and ".xml" to form package file names; package 12 of the
        /// archive source, for example, becomes "12-DokumenteDms.xml" inside folder "12".
        /// </summary>
        public const string DokumenteDmsPrefix = "-DokumenteDms";
        public const string DokumenteDmsBelegePrefix = "-DokumenteDmsBelege";
        public const string DokumenteDmsKammerPrefix = "-DokumenteDmsKammer";
        public const string DokumenteDmsUnternehmenPrefix = "-DokumenteDmsUnt";

        private const string DokumentStatus = "DokumenteStatus.xml";
        private const string Employees = "EmployeesDms.xml";
        private const string SecurityArea = @"SicherheitsBereicheDms.xml";

        private const string InvoiceStatus = "BelegStatus.xml";
        /// <summary>
        /// Target of GetDocumentCountClassic, rewritten on every call.
        /// </summary>
        private const string DocumentCountFileName = "DocumentCountDmsClassic.xml";
        private const string GlobalImportFolderSettings = "GlobalImportFolderSettings.xml";
        private const string PfbSettings = "PfbSettings.xml";

        private const string DocumentLinks = "DocumentLinksDms.xml";

        private const string ArpFromDocuments = "ArpFromDocuments.xml";

        private const string Buchungsvorschlaege = "Buchungsvorschlaege.xml";

        /// <summary>
        /// Sortable local time down to seconds, with no fraction and no zone; delta exports pass
        /// their start times to the tool in this form, wrapped in double quotes.
        /// </summary>
        private const string FormatStringChangeDate = "yyyy-MM-ddTHH:mm:ss";

        /// <summary>
        /// Supplies every path, manager, setting and service this class uses; set once by the
        /// constructor and never replaced.
        /// </summary>
        private readonly MigrationWorkItem _migrationWorkItem;

        private const string TraceCategoryString = "PeldeRel.Migration";

        // Process max. 30 Minuten
        private const int ExportProcessMaxWaitTime = 30 * 60000;

        /// <summary>
        /// Every metadata export starts this tool from the program folder and chooses the data set
        /// through its first argument.
        /// </summary>
        private string ExportXmlMetadataCmd => Path.Combine(_migrationWorkItem.ProgPath, "ExportXmlMetaData.exe");

        /// <summary>
        /// In remote service mode the user file lives in the metadata path instead of the import
        /// path; ExportUsers and ImportUsers both go through this property, so they always agree on
        /// the location.
        /// </summary>
        private string BenutzerDmsFilePath
        {
            get
            {
                return Path.Combine(_migrationWorkItem.ServiceMode == RemoteServiceMode.Remote
                    ? _migrationWorkItem.MetaDataPath
                    : _migrationWorkItem.ImportPath, BenutzerDms);
            }
        }

        /// <summary>
        /// Same remote or local choice as BenutzerDmsFilePath, here for the document link file; the
        /// two properties below apply it to the ARP-from-documents and booking-proposal files.
        /// </summary>
        private string DocumentLinksFilePath
        {
            get
            {
                return Path.Combine(_migrationWorkItem.ServiceMode == RemoteServiceMode.Remote
                        ? _migrationWorkItem.MetaDataPath
                        : _migrationWorkItem.ImportPath, DocumentLinks);
            }
        }

        private string ArpFromDocumentsFilePath
        {
            get
            {
                return Path.Combine(_migrationWorkItem.ServiceMode == RemoteServiceMode.Remote
                        ? _migrationWorkItem.MetaDataPath
                        : _migrationWorkItem.ImportPath, ArpFromDocuments);
            }
        }

        private string BuchungsvorschlaegeFilePath
        {
            get
            {
                return Path.Combine(_migrationWorkItem.ServiceMode == RemoteServiceMode.Remote
                        ? _migrationWorkItem.MetaDataPath
                        : _migrationWorkItem.ImportPath, Buchungsvorschlaege);
            }
        }

        /// <summary>
        /// Stores the work item that every method reads its paths and managers from.
        /// </summary>
        public ImportExport(MigrationWorkItem migrationWorkItem)
        {
            this._migrationWorkItem = migrationWorkItem;
        }

        #region Ablagerahmen

        /// <summary>
        /// Imports the filing index and, for documents, the lists that belong with it. With iBeleg
        /// false it reads AblagerahmenDms, passes deleteArp through and true as the third flag,
        /// then imports the domain-changer index, document states, invoice states and security
        /// areas. With iBeleg true it reads AblagerahmenDmsBelege, always passes false for
        /// deleteArp and passes whether the Verarbeitung component is installed, then stops.
        /// </summary>
        public void ImportIndex(bool iBeleg, bool deleteArp)
        {
            var systemManager = _migrationWorkItem.ServiceManager.Get<ISystemManager>();
            bool bSuch = systemManager.IsInstalled(EnumInstalledComponent.Such);
            bool bVerarbeitung = systemManager.IsInstalled(EnumInstalledComponent.Verarbeitung);

            // Migrieren der Belege soll nur durchgeführt werden, wenn die Suchkomponente nicht vorhanden ist
            if (bSuch && iBeleg)
                return;

            // Worked cases: iBeleg false with deleteArp true gives the flags (true, true). iBeleg
            // true with deleteArp true and Verarbeitung absent gives (false, false). So deleteArp
            // only ever reaches the manager for the document index.
            _migrationWorkItem.DocumentManager.ImportXmlAblagerahmen(iBeleg
                    ? Path.Combine(_migrationWorkItem.ImportPath, AblagerahmenDmsBelege)
                    : Path.Combine(_migrationWorkItem.ImportPath, AblagerahmenDms),
                !iBeleg && deleteArp,
                !iBeleg || bVerarbeitung);

            // Domainwechselindex nur importieren wenn Dokumente migriert werden
            if (iBeleg)
                return;

            // Reached only for the document index, when iBeleg is false; reads the file written by
            // ExportIndexDomainChanger.
            _migrationWorkItem.DocumentManager.ImportXmlAblagerahmenDomainChanger(
                Path.Combine(_migrationWorkItem.ImportPath, AblagerahmenDmsDomainChanger));

            // DokumenteStatus.xml, BelegStatus.xml and SicherheitsBereicheDms.xml come from
            // ExportDocumentStatus, ExportInvoiceStatus and ExportSecurityArea, which must have
            // run beforehand for these steps to see current data.
            _migrationWorkItem.DocumentManager.ImportXmlDocumentStates(
                Path.Combine(_migrationWorkItem.ImportPath, DokumentStatus));

            _migrationWorkItem.DocumentManager.ImportXmlInvoiceStates(
                Path.Combine(_migrationWorkItem.ImportPath, InvoiceStatus));

            _migrationWorkItem.DocumentManager.ImportXmlSecurityArea(
                Path.Combine(_migrationWorkItem.ImportPath, SecurityArea));
        }

        /// <summary>
        /// Reads the file that ExportEmployees wrote to the import path.
        /// </summary>
        public void ImportEmployees()
        {
            _migrationWorkItem.DocumentManager.ImportXmlEmployees(
                Path.Combine(_migrationWorkItem.ImportPath, Employees));
        }

        /// <summary>
        /// Loads the settings through DeserializeXmlData. A missing file yields null and the
        /// manager is then not called, so the step does nothing until the export has produced the
        /// file.
        /// </summary>
        public void ImportGlobalImportFolderSettings()
        {
            using (DmsRecorder.RecordScope(
                       PeldeRel.HelperLibrary.Interface.Recorder.Implementation.Reasons.FunctionalProblem,
                       ImportExportModule.ImportGlobalImportFolderSettings))
            {
                this.DeserializeXmlData(GlobalImportFolderSettings, out GlobalImportFolderSettings globalImportFolderSettingsMigration);

                if (globalImportFolderSettingsMigration != null)
                    _migrationWorkItem.ImportDirectoryManager.MigrateImportDirectorySettings(
                        globalImportFolderSettingsMigration);
            }
        }

        /// <summary>
        /// Same pattern for PfbSettings.xml: when the file is missing nothing is stored; otherwise
        /// the finished-status flag and then the read-only-state flag are stored.
        /// </summary>
        public void ImportPfbSettings()
        {
            using (DmsRecorder.RecordScope(
                       PeldeRel.HelperLibrary.Interface.Recorder.Implementation.Reasons.FunctionalProblem,
                       ImportExportModule.ImportGlobalImportFolderSettings))
            {
                this.DeserializeXmlData(PfbSettings,
                    out PfbSettings pfbSettings);

                if (pfbSettings != null)
                {
                    // PfbInputSettings
                    _migrationWorkItem.PfbInputSettingsManager.StoreFinishedStatusOnPA(pfbSettings
                        .StatusFinishedOnPa);

                    _migrationWorkItem.PfbInputSettingsManager.StoreReadOnlyDocumentStateOnPA(pfbSettings
                        .ReadOnlyOnPa);
                }
            }
        }
        #endregion

        #region Knigge
        /// <summary>
        /// Runs only while NextDocumentIdClassicArchive is 0; once that setting is nonzero the
        /// whole method does nothing.
        /// </summary>
        public void ImportKnigge(UIWorkItem uiWorkItem)
        {
            if (_migrationWorkItem.SchedulerSettings.NextDocumentIdClassicArchive == 0)
            {
                // When Knigges.xml is present, every entry in the collection returned by GetKnigge
                // is deleted before the import. When it is absent, the work item's correction step
                // runs instead and no entries are deleted.
                if (File.Exists(Path.Combine(_migrationWorkItem.ImportPath, FileNameKnigges)))
                {
                    IKniggeCollection kniggeCollection = _migrationWorkItem.KniggeManager.GetKnigge("");
                    Tracer.Error(TraceCategoryString, "Knigge löschen");
                    foreach (IKnigge knigge in kniggeCollection)
                    {
                        _migrationWorkItem.KniggeManager.Delete(knigge);
                    }
                }
                else
                    _migrationWorkItem.KorrektKniggesToImportedArp();

                // Both imports run in either branch, the note file right after the main one; the
                // files come from ExportKnigge and ExportNoteKnigge.
                _migrationWorkItem.KniggeManager.ImportXmlKnigge(uiWorkItem, Path.Combine(_migrationWorkItem.ImportPath, FileNameKnigges));
                _migrationWorkItem.KniggeManager.ImportXmlKnigge(uiWorkItem, Path.Combine(_migrationWorkItem.ImportPath, FileNameNoteKnigges));
            }
        }
        #endregion

        #region Mandanten
        /// <summary>
        /// Both files go through the same manager call, first the one written by ExportClients and
        /// then the one written by ExportClientsAkten.
        /// </summary>
        public void ImportClients()
        {
            _migrationWorkItem.DocumentManager.ImportXmlMandanten(
                Path.Combine(_migrationWorkItem.ImportPath, MandantenDms));

            _migrationWorkItem.DocumentManager.ImportXmlMandanten(
                Path.Combine(_migrationWorkItem.ImportPath, AktenDms));
        }
        #endregion

        #region Bo-Daten

        /// <summary>
        /// Hands each BO file to the matching work-item import in a fixed order; each file comes
        /// from the Export method of the same data set. If one import throws, the later ones are
        /// not reached.
        /// </summary>
        public void ImportBoData()
        {
            // BO-Personen
            _migrationWorkItem.ImportXmlPersons(
                Path.Combine(_migrationWorkItem.ImportPath, Persons));

            // BO-Seminare
            _migrationWorkItem.ImportXmlSeminars(
                Path.Combine(_migrationWorkItem.ImportPath, Seminars));

            // BO-Aktenzeichenbereiche
            _migrationWorkItem.ImportXmlFileNumberAreas(
                Path.Combine(_migrationWorkItem.ImportPath, FileNumberAreas));

            // BO-Aktenzeichen
            _migrationWorkItem.ImportXmlFileNumbers(
                Path.Combine(_migrationWorkItem.ImportPath, FileNumbers));

            // BO-Fundstellen
            _migrationWorkItem.ImportXmlPlacesOfFinding(
                Path.Combine(_migrationWorkItem.ImportPath, PlacesOfFinding));

            // BO-Ereignistypen
            _migrationWorkItem.ImportXmlTopicTypes(
                Path.Combine(_migrationWorkItem.ImportPath, TopicTypes));

            // BO-Ereignisgremien
            _migrationWorkItem.ImportXmlTopicBoards(
                Path.Combine(_migrationWorkItem.ImportPath, TopicBoards));

            // BO-Ereignisse
            _migrationWorkItem.ImportXmlTopics(
                Path.Combine(_migrationWorkItem.ImportPath, Topics));

            // BO-Dokumentstatus
            _migrationWorkItem.ImportXmlBoDocumentStates(
                Path.Combine(_migrationWorkItem.ImportPath, BoDocumentState));
        }

        #endregion

        #region Dokumente
        /// <summary>
        /// Imports one document package. The file name follows the source: package 5 of source
        /// Beleg, for example, is read from "5\5-DokumenteDmsBelege.xml" below the import path. A
        /// missing file, or one shorter than 20 bytes, ends the method with no import, no
        /// statistics and no settings write.
        /// </summary>
        public void ImportDocuments(int paketNr, DocumentSourceClassic documentSource, ISchedulerSettings schedulerSettings)
        {
            // Start time for the duration added to the run statistics at the end.
            DateTime from = DateTime.Now;

            Tracer.Error(TraceCategoryString, "      Paket: " + paketNr);
            using (new TraceScope(XmlImportModule.ImportXmlDocument, "Dms.XmlImport.ImportXmlDocument Paket: " + paketNr))
            {
                try
                {
                    // An undefined source value throws before any file is touched.
                    string xmlFileName = documentSource switch
                    {
                        DocumentSourceClassic.Archiv => paketNr + DokumenteDmsPrefix + ".xml",
                        DocumentSourceClassic.Beleg => paketNr + DokumenteDmsBelegePrefix + ".xml",
                        DocumentSourceClassic.Kammer => paketNr + DokumenteDmsKammerPrefix + ".xml",
                        DocumentSourceClassic.Unternehmen => paketNr + DokumenteDmsUnternehmenPrefix + ".xml",
                        _ => throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null)
                    };

                    string importFilename = Path.Combine(_migrationWorkItem.ImportPath, paketNr.ToString(),
                        xmlFileName);

                    if (!File.Exists(importFilename))
                        return;

                    var fi = new FileInfo(importFilename);
                    // Files below 20 bytes are skipped, the same threshold
                    // ExportDocumentXmlMetadata uses to report a failed package.
                    if (fi.Length < 20)
                        return;

                    // Ticks the work item's counter before and after the main import, so progress
                    // updates around the longest step.
                    _migrationWorkItem.CountTimerTick(_migrationWorkItem, EventArgs.Empty);

                    // deltaDate comes back from the manager and is used below only when a delta
                    // migration is running.
                    _migrationWorkItem.DocumentManager.ImportXmlDocuments(
                        importFilename,
                        schedulerSettings.ImportRevisions,
                        schedulerSettings.MigrateDocumentsWithBlackmarker,
                        schedulerSettings.CreateTasks,
                        out DateTime deltaDate);

                    //Datum Delta speichern
                    if (schedulerSettings.DeltaMigrationRunning)
                    {
                        // The cutoff is three minutes before the last delta start. With a last
                        // start of 10:00 the cutoff is 09:57: a deltaDate of 09:55 is stored,
                        // while one of 09:58 leaves the stored date unchanged.
                        DateTime migrationStartTime = schedulerSettings.DeltaMigrationLastStart - new TimeSpan(0, 0, 3, 0);
                        if (deltaDate < migrationStartTime)
                        {
                            // Archiv and Unternehmen both write DeltaMigrationLastDokDate; Beleg
                            // and Kammer each have their own field.
                            switch (documentSource)
                            {
                                case DocumentSourceClassic.Archiv:
                                    schedulerSettings.DeltaMigrationLastDokDate = deltaDate;
                                    break;
                                case DocumentSourceClassic.Beleg:
                                    schedulerSettings.DeltaMigrationLastBelegDate = deltaDate;
                                    break;
                                case DocumentSourceClassic.Kammer:
                                    schedulerSettings.DeltaMigrationLastKammerDate = deltaDate;
                                    break;
                                case DocumentSourceClassic.Unternehmen:
                                    schedulerSettings.DeltaMigrationLastDokDate = deltaDate;
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null);
                            }                              
                        }
                    }

                    _migrationWorkItem.CountTimerTick(_migrationWorkItem, EventArgs.Empty);

                    // Runs a second pass over the same package file after the metadata import.
                    _migrationWorkItem.DocumentManager.ImportXhDocs(importFilename);

                    _migrationWorkItem.UpdateNotesWithMoreThanMaxLenChars();

                    // The duration is added only when every step above succeeded, and the
                    // settings, including any new delta date, are then written through
                    // WriteSchedulerSettings.
                    schedulerSettings.GetStatistics().GetCurrentRun().DurationImport += DateTime.Now - from;
                    _migrationWorkItem.WriteSchedulerSettings();
                    // Clears the controller's process text once the package is done.
                    _migrationWorkItem.MigrationController.Processes = "";
                }
                catch (DokorgValidationException e)
                {
                    // Validation errors are shown to the user and then rethrown unchanged; any
                    // other exception leaves this method without being shown here.
                    ExceptionInfo.ShowException(_migrationWorkItem, "Fehler bei Validierung", e);
                    throw;
                }
            }
        }
        #endregion

        #region DokumenteDelta
        /// <summary>
        /// Writes the list of documents changed since the two start times. Both times are formatted
        /// with FormatStringChangeDate and quoted after the DeltaDocuments mode. The target path is
        /// returned even when the tool did not start, in which case the old file has already been
        /// deleted.
        /// </summary>
        public string ExportDeltaDocuments(DateTime startDateDok, DateTime startDateBeleg)
        {
            string exportFilename = Path.Combine(_migrationWorkItem.ImportPath, DeltaDocuments);

            string deltaDokString = startDateDok.ToString(FormatStringChangeDate);
            string deltaBelegString = startDateBeleg.ToString(FormatStringChangeDate);
            ExportDeltaMetaDataToFile(exportFilename, $"DeltaDocuments \"{deltaDokString}\" \"{deltaBelegString}\"");

            return exportFilename;
        }

        /// <summary>
        /// Same as ExportDeltaDocuments with I_KAMMER added as a further argument; it writes to the
        /// same DeltaDocuments.xml, so whichever of the two runs last owns that file.
        /// </summary>
        public string ExportDeltaBoDocuments(DateTime startDateDok, DateTime startDateBeleg)
        {
            string exportFilename = Path.Combine(_migrationWorkItem.ImportPath, DeltaDocuments);

            string deltaDokString = startDateDok.ToString(FormatStringChangeDate);
            string deltaBelegString = startDateBeleg.ToString(FormatStringChangeDate);
            ExportDeltaMetaDataToFile(exportFilename, $"DeltaDocuments \"{deltaDokString}\" \"{deltaBelegString}\" I_KAMMER");

            return exportFilename;
        }

        #endregion

        #region Import-/Exportfunctions
        /// <summary>
        /// Reads an XML file from the import path with XmlSerializer for TDto. A missing file gives
        /// default(TDto), which is null for classes and which callers check for instead of
        /// catching. A file that is present but malformed throws from Deserialize.
        /// </summary>
        private void DeserializeXmlData<TDto>(string file, out TDto deserializedData)
        {
            using (DmsRecorder.RecordScope(
                       PeldeRel.HelperLibrary.Interface.Recorder.Implementation.Reasons.FunctionalProblem,
                       ImportExportModule.SerializeProgramIniData, "file, out deserializedData"))
            {
                var fileName = Path.Combine(_migrationWorkItem.ImportPath, file);

                if (!File.Exists(fileName))
                {
                    deserializedData = default(TDto);
                    return;
                }

                using (TextReader reader = new StreamReader(fileName, Encoding.UTF8))
                {
                    var serializer = new XmlSerializer(typeof (TDto));
                    deserializedData = (TDto) serializer.Deserialize(reader);
                }
            }
        }

        /// <summary>
        /// Shared by the delta exports. It deletes the old file first, so a tool that fails to
        /// start leaves no file at all, then writes the tool's whole standard output as UTF-8.
        /// ReadToEnd returns only once the tool has closed its output.
        /// </summary>
        private void ExportDeltaMetaDataToFile(string xmlFilename, string cmdLineParam)
        {
            if (File.Exists(xmlFilename))
                File.Delete(xmlFilename);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, cmdLineParam, xmlFilename);
            if (p == null)
                return;

            using (var sw = new StreamWriter(xmlFilename, false, Encoding.UTF8))
            {
                sw.Write(p.StandardOutput.ReadToEnd());
            }
        }

        /// <summary>
        /// Writes two index files. AblagerahmenDmsBelege.xml is always refreshed from a fixed
        /// resource text, even when the tool below cannot start. AblagerahmenDms.xml is deleted and
        /// then rewritten from the ARP export output, even when that output is empty.
        /// </summary>
        public void ExportIndex()
        {
            string filenameArp = Path.Combine(_migrationWorkItem.ImportPath, AblagerahmenDmsBelege);

            if (File.Exists(filenameArp))
                File.Delete(filenameArp);
            File.WriteAllText(filenameArp, Resource.AblagerahmenDMSBelege);

            filenameArp = Path.Combine(_migrationWorkItem.ImportPath, AblagerahmenDms);

            if (File.Exists(filenameArp))
                File.Delete(filenameArp);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "ARP", filenameArp);
            if (p == null)
                return;

            using (var sw = new StreamWriter(filenameArp, false, Encoding.UTF8))
            {
                sw.Write(p.StandardOutput.ReadToEnd());
            }
        }

        /// <summary>
        /// Same pattern for the domain-changer index that ImportIndex reads; the file is written
        /// even when the output is empty.
        /// </summary>
        public void ExportIndexDomainChanger()
        {
            string filenameArp = Path.Combine(_migrationWorkItem.ImportPath, AblagerahmenDmsDomainChanger);

            if (File.Exists(filenameArp))
                File.Delete(filenameArp);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "ArpDomainChanger", filenameArp);
            if (p == null)
                return;

            using (var sw = new StreamWriter(filenameArp, false, Encoding.UTF8))
            {
                sw.Write(p.StandardOutput.ReadToEnd());
            }
        }

        /// <summary>
        /// Unlike the other exports, this one keeps an existing domain mapping file and returns at
        /// once. The mapping is therefore exported only once, and later edits to that file are
        /// kept. Stored mappings are restored only after a fresh export.
        /// </summary>
        public void ExportDomains()
        {
            string filenameDomains = Path.Combine(_migrationWorkItem.ImportPath, Domains);

            if (File.Exists(filenameDomains))
                return;

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "DOMAINS", filenameDomains);
            if (p == null)
                return;

            using (var sw = new StreamWriter(filenameDomains, false, Encoding.UTF8))
            {
                sw.Write(p.StandardOutput.ReadToEnd());
            }

            // Restores the stored search-domain mapping from the MigrationSettings folder, the
            // same folder the Domains constant points into.
            XmlImport.RestoreStoredMapping(MigrationMappingType.ImportDokTypSearchDomain,
                Path.Combine(_migrationWorkItem.ImportPath, "MigrationSettings"));
        }

        /// <summary>
        /// Whitespace-only output is not written, so after a run with no data the file is missing
        /// rather than empty, and ImportIndex then passes a path with no file behind it.
        /// </summary>
        public void ExportSecurityArea()
        {
            string filePathMandanten = Path.Combine(_migrationWorkItem.ImportPath, SecurityArea);

            if (File.Exists(filePathMandanten))
                File.Delete(filePathMandanten);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "SecurityArea", filePathMandanten);
            if (p == null)
                return;

            string ergebnis = p.StandardOutput.ReadToEnd();
            if (string.IsNullOrWhiteSpace(ergebnis))
                return;

            using (var sw = new StreamWriter(filePathMandanten, false, Encoding.UTF8))
            {
                sw.Write(ergebnis);
            }
        }

        /// <summary>
        /// Mode MDT exports the clients for ImportClients, using the same
        /// delete-then-write-if-not-blank pattern as ExportSecurityArea.
        /// </summary>
        public void ExportClients()
        {
            string filePathMandanten = Path.Combine(_migrationWorkItem.ImportPath, MandantenDms);

            if (File.Exists(filePathMandanten))
                File.Delete(filePathMandanten);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "MDT", filePathMandanten);
            if (p == null)
                return;

            string ergebnis = p.StandardOutput.ReadToEnd();
            if (string.IsNullOrWhiteSpace(ergebnis))
                return;

            using (var sw = new StreamWriter(filePathMandanten, false, Encoding.UTF8))
            {
                sw.Write(ergebnis);
            }
        }

        /// <summary>
        /// Mode MDTKZL with the same pattern, targeting MandantenKzlDms.xml.
        /// </summary>
        public void ExportClientsKzl()
        {
            string filePathMandanten = Path.Combine(_migrationWorkItem.ImportPath, MandantenKzlDms);

            if (File.Exists(filePathMandanten))
                File.Delete(filePathMandanten);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "MDTKZL", filePathMandanten);
            if (p == null)
                return;

            string ergebnis = p.StandardOutput.ReadToEnd();
            if (string.IsNullOrWhiteSpace(ergebnis))
                return;

            using (var sw = new StreamWriter(filePathMandanten, false, Encoding.UTF8))
            {
                sw.Write(ergebnis);
            }
        }

        /// <summary>
        /// Mode Akten fills AktenDms.xml, the second file ImportClients reads.
        /// </summary>
        public void ExportClientsAkten()
        {
            string filePathMandanten = Path.Combine(_migrationWorkItem.ImportPath, AktenDms);

            if (File.Exists(filePathMandanten))
                File.Delete(filePathMandanten);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "Akten", filePathMandanten);
            if (p == null)
                return;

            string ergebnis = p.StandardOutput.ReadToEnd();
            if (string.IsNullOrWhiteSpace(ergebnis))
                return;

            using (var sw = new StreamWriter(filePathMandanten, false, Encoding.UTF8))
            {
                sw.Write(ergebnis);
            }
        }

        /// <summary>
        /// The BO exports from here to ExportBoSeminars share one pattern: delete the old file,
        /// start the tool with a Bo mode and write its output only when it is not blank.
        /// ImportBoData then reads each file through the same constant.
        /// </summary>
        public void ExportBoFileNumberAreas()
        {
            string filePath = Path.Combine(_migrationWorkItem.ImportPath, FileNumberAreas);

            if (File.Exists(filePath))
                File.Delete(filePath);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "BoFileNumberAreas", filePath);
            if (p == null)
                return;

            string ergebnis = p.StandardOutput.ReadToEnd();
            if (string.IsNullOrWhiteSpace(ergebnis))
                return;

            using (var sw = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                sw.Write(ergebnis);
            }
        }

        /// <summary>
        /// Feeds Aktenzeichen.xml for the file-number step of ImportBoData.
        /// </summary>
        public void ExportBoFileNumbers()
        {
            string filePath = Path.Combine(_migrationWorkItem.ImportPath, FileNumbers);

            if (File.Exists(filePath))
                File.Delete(filePath);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "BoFileNumbers", filePath);
            if (p == null)
                return;

            string ergebnis = p.StandardOutput.ReadToEnd();
            if (string.IsNullOrWhiteSpace(ergebnis))
                return;

            using (var sw = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                sw.Write(ergebnis);
            }
        }

        public void ExportBoPlacesOfFinding()
        {
            string filePath = Path.Combine(_migrationWorkItem.ImportPath, PlacesOfFinding);

            if (File.Exists(filePath))
                File.Delete(filePath);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "BoPlacesOfFinding", filePath);
            if (p == null)
                return;

            string ergebnis = p.StandardOutput.ReadToEnd();
            if (string.IsNullOrWhiteSpace(ergebnis))
                return;

            using (var sw = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                sw.Write(ergebnis);
            }
        }

        /// <summary>
        /// Feeds EreignisTypen.xml, imported before the topic boards and topics.
        /// </summary>
        public void ExportBoTopicTypes()
        {
            string filePath = Path.Combine(_migrationWorkItem.ImportPath, TopicTypes);

            if (File.Exists(filePath))
                File.Delete(filePath);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "BoTopicTypes", filePath);
            if (p == null)
                return;

            string ergebnis = p.StandardOutput.ReadToEnd();
            if (string.IsNullOrWhiteSpace(ergebnis))
                return;

            using (var sw = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                sw.Write(ergebnis);
            }
        }

        public void ExportBoTopicBoards()
        {
            string filePath = Path.Combine(_migrationWorkItem.ImportPath, TopicBoards);

            if (File.Exists(filePath))
                File.Delete(filePath);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "BoTopicBoards", filePath);
            if (p == null)
                return;

            string ergebnis = p.StandardOutput.ReadToEnd();
            if (string.IsNullOrWhiteSpace(ergebnis))
                return;

            using (var sw = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                sw.Write(ergebnis);
            }
        }

        public void ExportBoTopics()
        {
            string filePath = Path.Combine(_migrationWorkItem.ImportPath, Topics);

            if (File.Exists(filePath))
                File.Delete(filePath);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "BoTopics", filePath);
            if (p == null)
                return;

            string ergebnis = p.StandardOutput.ReadToEnd();
            if (string.IsNullOrWhiteSpace(ergebnis))
                return;

            using (var sw = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                sw.Write(ergebnis);
            }
        }

        /// <summary>
        /// Mode BoDocumentStatus feeds BoDokumentStatus.xml, the last step of ImportBoData.
        /// </summary>
        public void ExportBoStatus()
        {
            string filePath = Path.Combine(_migrationWorkItem.ImportPath, BoDocumentState);

            if (File.Exists(filePath))
                File.Delete(filePath);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "BoDocumentStatus", filePath);
            if (p == null)
                return;

            string ergebnis = p.StandardOutput.ReadToEnd();
            if (string.IsNullOrWhiteSpace(ergebnis))
                return;

            using (var sw = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                sw.Write(ergebnis);
            }
        }

        /// <summary>
        /// Persons are imported first in ImportBoData, but the order of these export calls is left
        /// to the caller.
        /// </summary>
        public void ExportBoPersons()
        {
            string filePath = Path.Combine(_migrationWorkItem.ImportPath, Persons);

            if (File.Exists(filePath))
                File.Delete(filePath);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "BoPersons", filePath);
            if (p == null)
                return;

            string ergebnis = p.StandardOutput.ReadToEnd();
            if (string.IsNullOrWhiteSpace(ergebnis))
                return;

            using (var sw = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                sw.Write(ergebnis);
            }
        }

        public void ExportBoSeminars()
        {
            string filePath = Path.Combine(_migrationWorkItem.ImportPath, Seminars);

            if (File.Exists(filePath))
                File.Delete(filePath);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "BoSeminars", filePath);
            if (p == null)
                return;

            string ergebnis = p.StandardOutput.ReadToEnd();
            if (string.IsNullOrWhiteSpace(ergebnis))
                return;

            using (var sw = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                sw.Write(ergebnis);
            }
        }

        /// <summary>
        /// Exports Knigge data in two stages: the raw tool output goes to KniggesDms.xml, then the
        /// transformation writes Knigges.xml, the file ImportKnigge checks for. Both files are
        /// deleted first. If the tool yields nothing, Knigges.xml is missing afterwards and
        /// ImportKnigge takes its correction branch.
        /// </summary>
        public void ExportKnigge()
        {
            string filenameKnigges = Path.Combine(_migrationWorkItem.ImportPath, FileNameKniggesDms);
            string filenameNamesKnigges = Path.Combine(_migrationWorkItem.ImportPath, FileNameKnigges);

            if (File.Exists(filenameKnigges))
                File.Delete(filenameKnigges);
            if (File.Exists(filenameNamesKnigges))
                File.Delete(filenameNamesKnigges);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "KNIGGE", filenameKnigges);

            // A process that did not start and blank output are handled alike, through the
            // null-conditional read.
            string xmlOut = p?.StandardOutput.ReadToEnd();
            if (string.IsNullOrWhiteSpace(xmlOut))
                return;

            using (var sw = new StreamWriter(filenameKnigges, false, Encoding.UTF8))
            {
                sw.Write(xmlOut);
            }

            XsltTransformationKniggeData.TransformXmlFiles(filenameKnigges, filenameNamesKnigges, EnumDocumentClasses.Knigges);
        }

        /// <summary>
        /// Same two-stage export for note Knigges, ending in NoteKnigges.xml for the second import
        /// in ImportKnigge.
        /// </summary>
        public void ExportNoteKnigge()
        {
            string filenameKnigges = Path.Combine(_migrationWorkItem.ImportPath, FileNameNoteKniggesDms);
            string filenameNamesKnigges = Path.Combine(_migrationWorkItem.ImportPath, FileNameNoteKnigges);

            if (File.Exists(filenameKnigges))
                File.Delete(filenameKnigges);
            if (File.Exists(filenameNamesKnigges))
                File.Delete(filenameNamesKnigges);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "NOTEKNIGGE", filenameKnigges);

            string xmlOut = p?.StandardOutput.ReadToEnd();
            if (string.IsNullOrWhiteSpace(xmlOut))
                return;

            using (var sw = new StreamWriter(filenameKnigges, false, Encoding.UTF8))
            {
                sw.Write(xmlOut);
            }

            XsltTransformationKniggeData.TransformXmlFiles(filenameKnigges, filenameNamesKnigges, EnumDocumentClasses.KnigesNote);
        }
        /// <summary>
        /// Tries the USERCODED mode first and keeps its output only when it is longer than 90
        /// characters. Shorter output still creates the file through the writer, and that file is
        /// then deleted and refilled by the USER mode. For example, 60 characters of coded output
        /// end with the USER export, while 500 characters keep the coded list.
        /// </summary>
        public void ExportUsers()
        {
            string filePathMandanten = BenutzerDmsFilePath;

            if (File.Exists(filePathMandanten))
                File.Delete(filePathMandanten);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "USERCODED", filePathMandanten);
            if (p == null)
                return;

            using (var sw = new StreamWriter(filePathMandanten, false, Encoding.UTF8))
            {
                string usercoded = p.StandardOutput.ReadToEnd();
                if (usercoded.Length > 90)
                {
                    sw.Write(usercoded);
                    // Returning inside the using block still disposes the writer, so the coded
                    // output is flushed to the file.
                    return;
                }
            }
            // Removes the empty file the writer above created.
            if (File.Exists(filePathMandanten))
                File.Delete(filePathMandanten);

            p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "USER", filePathMandanten);

            if (p == null)
                return;

            using (var sw = new StreamWriter(filePathMandanten, false, Encoding.UTF8))
            {
                sw.Write(p.StandardOutput.ReadToEnd());
            }
        }

        /// <summary>
        /// Written even when the output is empty; ImportIndex reads this file for document states.
        /// </summary>
        public void ExportDocumentStatus()
        {
            string filePathMandanten = Path.Combine(_migrationWorkItem.ImportPath, DokumentStatus);

            if (File.Exists(filePathMandanten))
                File.Delete(filePathMandanten);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "DocumentStatus", filePathMandanten);
            if (p == null)
                return;

            using (var sw = new StreamWriter(filePathMandanten, false, Encoding.UTF8))
            {
                sw.Write(p.StandardOutput.ReadToEnd());
            }
        }

        /// <summary>
        /// Blank output leaves no EmployeesDms.xml for ImportEmployees.
        /// </summary>
        public void ExportEmployees()
        {
            string filePath = Path.Combine(_migrationWorkItem.ImportPath, Employees);

            if (File.Exists(filePath))
                File.Delete(filePath);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "Employee", filePath);
            if (p == null)
                return;

            string ergebnis = p.StandardOutput.ReadToEnd();
            if (string.IsNullOrWhiteSpace(ergebnis))
                return;

            using (var sw = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                sw.Write(ergebnis);
            }
        }

        /// <summary>
        /// Like ExportDocumentStatus, for the invoice state list ImportIndex reads.
        /// </summary>
        public void ExportInvoiceStatus()
        {
            string filePathMandanten = Path.Combine(_migrationWorkItem.ImportPath, InvoiceStatus);

            if (File.Exists(filePathMandanten))
                File.Delete(filePathMandanten);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "InvoiceStatus", filePathMandanten);
            if (p == null)
                return;

            using (var sw = new StreamWriter(filePathMandanten, false, Encoding.UTF8))
            {
                sw.Write(p.StandardOutput.ReadToEnd());
            }
        }

        /// <summary>
        /// Lets the tool produce PfbSettings.xml under the import path, the file ImportPfbSettings
        /// later deserializes.
        /// </summary>
        public void ExportPfbSettings()
        {
            using (DmsRecorder.RecordScope(
                       PeldeRel.HelperLibrary.Interface.Recorder.Implementation.Reasons.FunctionalProblem,
                       ImportExportModule.ExportPfbSettings))
            {
                ExportToXml(PfbSettings, "PfbSettings");
            }
        }
        

        /// <summary>
        /// Same for the import-folder settings read by ImportGlobalImportFolderSettings.
        /// </summary>
        public void ExportGlobalImportFolderSettings()
        {
            using (DmsRecorder.RecordScope(
                       PeldeRel.HelperLibrary.Interface.Recorder.Implementation.Reasons.FunctionalProblem,
                       ImportExportModule.ExportGlobalImportFolderSettings))
            {
                ExportToXml(GlobalImportFolderSettings, "GlobalImportFolderSettings");
            }
        }

        /// <summary>
        /// Exports the metadata of one package of consecutive document numbers. Package 0 means the
        /// package is not to be migrated and returns false without touching any file. The method
        /// returns true only when the written file is at least 20 bytes, so nearly empty output
        /// counts as failure.
        /// </summary>
        public bool ExportDocumentXmlMetadata(int start, int count, int paketNo, DocumentSourceClassic documentSource)
        {
            Tracer.Error(TraceCategoryString, $"  Export MetaData Paket: {paketNo}");

            using (new TraceScope(XmlExportModule.ExportMetaData, "Dms.XmlExport.ExportMetaData Paket: " + paketNo))
            {
                if (paketNo == 0) return false; // Null steht für nicht migrieren

                // Each package gets its own folder named by its number, created on demand;
                // ExportDocuments and ImportDocuments use the same folder.
                string exportPath = Path.Combine(_migrationWorkItem.ImportPath, paketNo.ToString());
                if (!Directory.Exists(exportPath))
                    Directory.CreateDirectory(exportPath);

                string xmlFileName;
                string ausgabeFileIds;
                string operationMode;

                // Names and mode per source: package 3 of Kammer, for example, gives
                // 3-DokumenteDmsKammer.xml, the id file 3\3-DokumenteDmsKammerIds.txt and mode
                // KAMMER, matching the prefix constants ImportDocuments uses.
                switch (documentSource)
                {
                    case DocumentSourceClassic.Archiv:
                        xmlFileName = paketNo + "-DokumenteDms.xml";
                        ausgabeFileIds = Path.Combine(paketNo.ToString(), paketNo + "-DokumenteDmsIds.txt");
                        operationMode = "DOCS";
                        break;
                    case DocumentSourceClassic.Beleg:
                        xmlFileName = paketNo + "-DokumenteDmsBelege.xml";
                        ausgabeFileIds = Path.Combine(paketNo.ToString(), paketNo + "-DokumenteDmsBelegeIds.txt");
                        operationMode = "INVOICE";
                        break;
                    case DocumentSourceClassic.Kammer:
                        xmlFileName = paketNo + "-DokumenteDmsKammer.xml";
                        ausgabeFileIds = Path.Combine(paketNo.ToString(), paketNo + "-DokumenteDmsKammerIds.txt");
                        operationMode = "KAMMER";
                        break;
                    case DocumentSourceClassic.Unternehmen:
                        xmlFileName = paketNo + "-DokumenteDmsUnt.xml";
                        ausgabeFileIds = Path.Combine(paketNo.ToString(), paketNo + "-DokumenteDmsUntIds.txt");
                        operationMode = "UNTERNEHMEN";
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null);
                }

                string xmlExportFileName = Path.Combine(_migrationWorkItem.ImportPath, paketNo.ToString(), xmlFileName);

                // Dokumente deren Ausgabedateiname nicht exportiert werden können in einer Datei ablegen. Diese Datei wird
                // vom Migraions Zentrum beim Starten eines Prozesses mit übergeben.
                WritePacketIdFile(start, count, ausgabeFileIds);

                // Export starten
                Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, operationMode, xmlExportFileName, start, count);
                if (p == null)
                    return false;

                // The output replaces any earlier file of the package, so a repeated export
                // overwrites rather than appends.
                using (var tr = new StreamWriter(xmlExportFileName, false, Encoding.UTF8))
                {
                    tr.Write(p.StandardOutput.ReadToEnd());
                }

                if (!File.Exists(xmlExportFileName))
                    return false;

                var fi = new FileInfo(xmlExportFileName);
                return fi.Length >= 20;
            }
        }

        /// <summary>
        /// Writes one document number per line with invariant digits, from start up to but not
        /// including start plus count. start 100 with count 3 gives 100, 101 and 102; a count of 0
        /// or less gives an empty file. The path is taken relative to the import path, which is why
        /// the caller puts the package folder into it.
        /// </summary>
        private void WritePacketIdFile(int start, int count, string ausgabeFileIds)
        {
            var sw = new StreamWriter(Path.Combine(_migrationWorkItem.ImportPath, ausgabeFileIds));

            for (int i = start; i < start + count; i++)
            {
                sw.WriteLine(i.ToString(CultureInfo.InvariantCulture));
            }
            sw.Close();
        }

        /// <summary>
        /// Exports metadata for an explicit list of documents instead of a number range. The
        /// document numbers are written one per line to the package's id file, and the tool
        /// receives both paths in quotes after a list mode. Package 0 returns false before anything
        /// happens, and an empty list returns false before the id file is written.
        /// </summary>
        public bool ExportDocumentListXmlMetadata(int paketNo, DocumentSourceClassic documentSource, List<MigrationLog> docList)
        {
            Tracer.Error(TraceCategoryString, string.Format("  Export MetaData Paket: {0}", paketNo));

            using (new TraceScope(XmlExportModule.ExportMetaData, "Dms.XmlExport.ExportMetaData Paket: " + paketNo))
            {
                if (paketNo == 0) return false; // Null steht für nicht migrieren

                string exportPath = Path.Combine(_migrationWorkItem.ImportPath, paketNo.ToString());
                if (!Directory.Exists(exportPath))
                    Directory.CreateDirectory(exportPath);

                string xmlFileName;
                string ausgabeFileIds;

                switch (documentSource)
                {
                    case DocumentSourceClassic.Archiv:
                        xmlFileName = paketNo + "-DokumenteDms.xml";
                        ausgabeFileIds = paketNo + "-DokumenteDmsIds.txt";
                        break;
                    case DocumentSourceClassic.Beleg:
                        xmlFileName = paketNo + "-DokumenteDmsBelege.xml";
                        ausgabeFileIds = paketNo + "-DokumenteDmsBelegeIds.txt";
                        break;
                    case DocumentSourceClassic.Kammer:
                        xmlFileName = paketNo + "-DokumenteDmsKammer.xml";
                        ausgabeFileIds = paketNo + "-DokumenteDmsKammerIds.txt";
                        break;
                    case DocumentSourceClassic.Unternehmen:
                        xmlFileName = paketNo + "-DokumenteDmsUnt.xml";
                        ausgabeFileIds = paketNo + "-DokumenteDmsUntIds.txt";
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null);
                }

                string xmlExportFileName = Path.Combine(_migrationWorkItem.ImportPath, paketNo.ToString(), xmlFileName);

                // Here the id file name carries no package folder, because this line combines it
                // with the package folder itself.
                string exportJournalFileName = Path.Combine(_migrationWorkItem.ImportPath, paketNo.ToString(), ausgabeFileIds);
                List<string> liste = new List<string>();
                foreach (MigrationLog migrationLog in docList)
                {
                    liste.Add(migrationLog.DokNr.ToString());
                }

                if (liste.Count == 0)
                    return false;

                File.WriteAllLines(exportJournalFileName, liste);

                // Export starten
                string workingDirectory = Path.GetDirectoryName(xmlExportFileName);

                if (string.IsNullOrEmpty(workingDirectory))
                    return false;

                string arguments;

                // Example for package 4 of the archive: DOCUMENTLIST followed by the quoted paths
                // of 4\4-DokumenteDms.xml and 4\4-DokumenteDmsIds.txt below the import path.
                // Quoting keeps paths with spaces together as single arguments.
                switch (documentSource)
                {
                    case DocumentSourceClassic.Archiv:
                        arguments = "DOCUMENTLIST \"" + xmlExportFileName + "\" \"" + exportJournalFileName + "\"";
                        break;
                    case DocumentSourceClassic.Beleg:
                        arguments = "INVOICELIST \"" + xmlExportFileName + "\" \"" + exportJournalFileName + "\"";
                        break;
                    case DocumentSourceClassic.Kammer:
                        arguments = "KAMMERLIST \"" + xmlExportFileName + "\" \"" + exportJournalFileName + "\"";
                        break;
                    case DocumentSourceClassic.Unternehmen:
                        arguments = "UNTERNEHMENSLIST \"" + xmlExportFileName + "\" \"" + exportJournalFileName + "\"";
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null);
                }

                // Starts the tool directly rather than through ProcessHelper, with the package
                // folder as working directory, no window, and standard output redirected as UTF-8
                // so it can be read below.
                var processStartInfo = new ProcessStartInfo(ExportXmlMetadataCmd)
                {
                    WorkingDirectory = workingDirectory,
                    Arguments = arguments,
                    RedirectStandardOutput = true,
                    StandardOutputEncoding = Encoding.UTF8,
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                var p = Process.Start(processStartInfo);

                if (p == null) return false;

                using (var tr = new StreamWriter(xmlExportFileName, false, Encoding.UTF8))
                {
                    tr.Write(p.StandardOutput.ReadToEnd());
                }

                // Unlike the range export, only the existence of the file is checked, so an empty
                // result still returns true.
                return File.Exists(xmlExportFileName);
            }
        }

        /// <summary>
        /// Starts the document exporter for one package and returns the running process without
        /// waiting; the caller decides how long to wait and when to import. Returns null when the
        /// process could not be started. Output and error lines are appended to the package's
        /// Trace.log and Errors.log as they arrive.
        /// </summary>
        public Process ExportDocuments(int paketNr, DocumentSourceClassic documentSource, ISchedulerSettings schedulerSettings, int timeOutInMinutes=0)
        {
            Tracer.Error(TraceCategoryString, $"  Export Documents Paket: {paketNr}");

            using (new TraceScope(XmlExportModule.ExportDocuments, "Dms.XmlExport.ExportDocuments Paket: " + paketNr))
            {
                // Für MigrationZentrum mit RemoteDienst
                var remote = _migrationWorkItem.ServiceMode == RemoteServiceMode.Remote;

                string prefix;

                // The prefix follows the source, as in ImportDocuments, so both methods agree on
                // the package file name.
                switch (documentSource)
                {
                    case DocumentSourceClassic.Archiv:
                        prefix = DokumenteDmsPrefix;
                        break;
                    case DocumentSourceClassic.Beleg:
                        prefix = DokumenteDmsBelegePrefix;
                        break;
                    case DocumentSourceClassic.Kammer:
                        prefix = DokumenteDmsKammerPrefix;
                        break;
                    case DocumentSourceClassic.Unternehmen:
                        prefix = DokumenteDmsUnternehmenPrefix;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null);
                }

                string exportPath = Path.Combine(_migrationWorkItem.ImportPath, paketNr.ToString());
                // A name such as "7-DokumenteDmsBelege" is also the base for both log file names.
                string filename = paketNr + prefix;

                // xmlFileName collects the whole argument line: the package file name first, then
                // a source marker for every source except Archiv, then the option switches.
                string xmlFileName = filename + ".xml";
                if (documentSource == DocumentSourceClassic.Beleg)
                    xmlFileName += " I_BELEG";
                else if (documentSource == DocumentSourceClassic.Kammer)
                    xmlFileName += " I_KAMMER";
                else if (documentSource == DocumentSourceClassic.Unternehmen)
                    xmlFileName += " I_UNTERNEHMEN";
                // Each switch is added only when its setting asks for it. Example: package 7 of
                // Beleg in local mode, with annotations off, revisions on, mail retrieve and
                // ignore-errors off, no delta and a timeout setting of 60 gives
                // "7-DokumenteDmsBelege.xml I_BELEG -NOANNOTATIONS -TIMEOUT=60".
                if (!schedulerSettings.MigrateAnnotations)
                    xmlFileName += " -NOANNOTATIONS";

                if (!schedulerSettings.MigrateRevisions)
                    xmlFileName += " -NOREVISIONS";

                if (schedulerSettings.MigrateDocumentsWithMailRetrieve)
                    xmlFileName += " -MAILRETRIEVE";

                if (schedulerSettings.IgnoreErrors)
                    xmlFileName += " -IGNOREERRORS";

                // The delta switch is added only in local mode.
                if (!remote)
                {
                    //Delta-Migration, wenn Remote nicht möglich!
                    if (schedulerSettings.DeltaMigrationRunning)
                    {
                        // Uses the last delta run time, or the migration start time when no run
                        // has been recorded (MinValue). The value reaches the tool as DateTime
                        // ticks, so it carries no format or culture.
                        DateTime deltaDate = schedulerSettings.DeltaMigrationLastRun == DateTime.MinValue
                            ? schedulerSettings.StartTimeMigration
                            : schedulerSettings.DeltaMigrationLastRun;

                        if (deltaDate == DateTime.MinValue)
                        {
                            deltaDate = schedulerSettings.StartTimeMigration;
                        }

                        xmlFileName += $@" -DELTAMIGRATIONTIME={deltaDate.Ticks}";
                    }
                }

                // Remote mode adds -NOMIGRATION and a quoted -IMPORTPATH with trailing backslashes
                // trimmed, because under standard Windows argument parsing a backslash right
                // before the closing quote would escape it. -ELO is added only when IsEloExport is
                // set.
                if (remote)
                {
                    xmlFileName += $@" -NOMIGRATION";
                    xmlFileName += $@" -IMPORTPATH=""{exportPath.TrimEnd('\\')}""";

                    if (_migrationWorkItem.IsEloExport)
                        xmlFileName += @" -ELO";
                }

                // A timeOutInMinutes of 0, the default, falls back to the scheduler's
                // TimeoutExportProcess; any other value, negative included, is passed through.
                if (timeOutInMinutes == 0)
                {
                    xmlFileName += $@" -TIMEOUT={schedulerSettings.TimeoutExportProcess}";
                }
                else
                {
                    xmlFileName += $@" -TIMEOUT={timeOutInMinutes}";
                }

                // The logs sit in the package folder even in remote mode, where the working
                // directory is the export path. Old logs are deleted, so each run starts with
                // fresh files.
                string errorLogFileName = Path.Combine(exportPath, filename + "-Errors.log");
                string traceLogFileName = Path.Combine(exportPath, filename + "-Trace.log");

                if (File.Exists(errorLogFileName))
                    File.Delete(errorLogFileName);

                if (File.Exists(traceLogFileName))
                    File.Delete(traceLogFileName);

                // Both streams are redirected and read asynchronously below, so the caller cannot
                // also read StandardOutput synchronously from the returned process.
                var processStartInfo = new ProcessStartInfo(Path.Combine(_migrationWorkItem.ProgPath, "ExportDocuments.exe"))
                {
                    WorkingDirectory = remote ? _migrationWorkItem.ExportPath : exportPath,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true,
                    StandardOutputEncoding = Encoding.UTF8,
                    UseShellExecute = false,
                    Arguments = xmlFileName,
                    CreateNoWindow = true
                };
                // Traces the full command line with executable and working directory.
                Tracer.Error(TraceCategoryString, "-Exe- " + processStartInfo.FileName + " -WorkingDir- " + processStartInfo.WorkingDirectory + " -Args- " + processStartInfo.Arguments);
                Process exportProcess = Process.Start(processStartInfo);
                if (exportProcess == null)
                    return null;

                // Asynchronous reading starts here, and the handlers below receive each line.
                exportProcess.BeginOutputReadLine();
                exportProcess.BeginErrorReadLine();

                // Each line opens the log file, appends one timestamped entry and closes it again,
                // so the file is readable while the exporter runs. Empty lines and the null that
                // marks end of stream are skipped.
                exportProcess.OutputDataReceived += (sender, args) =>
                {
                    try
                    {
                    if (string.IsNullOrEmpty(args.Data))
                        return;
                    using (var tr = new StreamWriter(traceLogFileName, true, Encoding.UTF8))
                    {
                        tr.WriteLine("{0:yyyy-MM-dd HH:mm:ss.ffff} {1}", DateTime.Now, args.Data);
                    }
                    }
                    catch (Exception)
                    {
                        // A failed log write is traced and dropped, so a logging problem never
                        // escapes the handler.
                        Tracer.Error(TraceCategoryString, "Tracelog nicht vollständig geschrieben: -Exe- " + processStartInfo.FileName + " -Args- " + processStartInfo.Arguments);
                    }
                };

                // Same handling for standard error, written to Errors.log.
                exportProcess.ErrorDataReceived += (sender, args) =>
                {
                    try
                    {
                        if (string.IsNullOrEmpty(args.Data))
                            return;
                        using (var tr = new StreamWriter(errorLogFileName, true, Encoding.UTF8))
                        {
                            tr.WriteLine("{0:yyyy-MM-dd HH:mm:ss.ffff} {1}", DateTime.Now, args.Data);
                        }
                    }
                    catch (Exception)
                    {
                        Tracer.Error(TraceCategoryString, "Errorlog nicht vollständig geschrieben: -Exe- " + processStartInfo.FileName + " -Args- " + processStartInfo.Arguments);
                    }
                };

                return exportProcess;
            }
        }

        /// <summary>
        /// Reads users from the same path ExportUsers wrote.
        /// </summary>
        public void ImportUsers()
        {
            _migrationWorkItem.DocumentManager.ImportXmlUsers(BenutzerDmsFilePath);
        }

        /// <summary>
        /// Clears old XML files from the LoeschtabelleDms folder, runs the DELETED export and waits
        /// at most 30 minutes (1,800,000 ms); after that the method returns even if the tool is
        /// still running. The tool receives the folder plus the base name without extension.
        /// </summary>
        public void ExportDeleted()
        {
            string exportPath = Path.Combine(_migrationWorkItem.ImportPath, LoeschtabelleDmsName);
            PreparePath(exportPath);

            string exportFileName = Path.Combine(exportPath, LoeschtabelleDmsName);
            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "DELETED", exportFileName);

            p?.WaitForExit(ExportProcessMaxWaitTime);
        }

        /// <summary>
        /// Skips when the folder was never created; clear is passed on unchanged to the manager.
        /// </summary>
        public void ImportDeleted(bool clear)
        {
            string exportPath = Path.Combine(_migrationWorkItem.ImportPath, LoeschtabelleDmsName);
            if (!Directory.Exists(exportPath))
                return;

            _migrationWorkItem.DocumentManager.ImportXmlDeleted(exportPath, LoeschtabelleDmsName, clear);
        }

        /// <summary>
        /// Same as ExportDeleted for the data-quality list, with mode DATENQUALITAET.
        /// </summary>
        public void ExportDatenqualitaet()
        {
            string exportPath = Path.Combine(_migrationWorkItem.ImportPath, DatenqualitaetDmsName);
            PreparePath(exportPath);

            string exportFileName = Path.Combine(exportPath, DatenqualitaetDmsName);
            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "DATENQUALITAET", exportFileName);
            p?.WaitForExit(ExportProcessMaxWaitTime);
        }


        /// <summary>
        /// Delta variant with mode DELTADATENQUALITAET and the quoted start time in
        /// FormatStringChangeDate form. It uses the same folder and base name, so it replaces the
        /// files of a full export.
        /// </summary>
        public void ExportDeltaDatenqualitaet(DateTime startDateTime)
        {
            Tracer.Error(TraceCategoryString, "ExportDeltaDatenqualität");
            string exportPath = Path.Combine(_migrationWorkItem.ImportPath, DatenqualitaetDmsName);
            PreparePath(exportPath);
            string exportFileName = Path.Combine(exportPath, DatenqualitaetDmsName);
            string deltaDateString = startDateTime.ToString(FormatStringChangeDate);
            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, $"DELTADATENQUALITAET \"{deltaDateString}\"", exportFileName);

            p?.WaitForExit(ExportProcessMaxWaitTime);
        }

        /// <summary>
        /// Creates the folder when it is missing; otherwise it deletes only the folder's *.xml
        /// files and leaves any other files. A file that cannot be deleted is traced and the loop
        /// continues, so a stale XML file can remain for the next import.
        /// </summary>
        private static void PreparePath(string datenqualitaetImportPath)
        {
            if (!Directory.Exists(datenqualitaetImportPath))
            {
                Directory.CreateDirectory(datenqualitaetImportPath);
                return;
            }

            foreach (string xml in Directory.EnumerateFiles(datenqualitaetImportPath,"*.xml"))
            {
                try
                {
                    File.Delete(xml);
                }
                catch
                {
                    Tracer.Error(TraceCategoryString, "Es konnte die Datei - " + xml + " - nicht gelöscht werden");
                }
            }
        }

        /// <summary>
        /// Delta variant of ExportDeleted with mode DELTADELETED and the same quoted start-time
        /// format.
        /// </summary>
        public void ExportDeltaDeleted(DateTime startDateTime)
        {
            string exportPath = Path.Combine(_migrationWorkItem.ImportPath, LoeschtabelleDmsName);

            PreparePath(exportPath);

            string exportFileName = Path.Combine(exportPath, LoeschtabelleDmsName);
            string deltaDateString = startDateTime.ToString(FormatStringChangeDate);
            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, $"DELTADELETED \"{deltaDateString}\"", exportFileName);

            p?.WaitForExit(ExportProcessMaxWaitTime);
        }

        /// <summary>
        /// Reads the data-quality files only when the folder exists.
        /// </summary>
        public void ImportDatenqualitaet()
        {
            string exportPath = Path.Combine(_migrationWorkItem.ImportPath, DatenqualitaetDmsName);
            if (!Directory.Exists(exportPath))
                return;

            _migrationWorkItem.DocumentManager.ImportXmlDatenqualitaet(exportPath, DatenqualitaetDmsName);
        }

        /// <summary>
        /// Runs the INFO export and reads the highest document number and the document count for
        /// each area from the result. Any value not found stays 0: this happens when the tool did
        /// not start, when the output is under 20 bytes, when a node is missing or when its text is
        /// not an integer.
        /// </summary>
        public MaxDocumentIdsClassic GetDocumentCountClassic()
        {
            var maxDoctumentIds = new MaxDocumentIdsClassic();

            string filePathDocumentCount = Path.Combine(_migrationWorkItem.ImportPath, DocumentCountFileName);

            Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "INFO", filePathDocumentCount);
            if (p == null)
                return maxDoctumentIds;

            using (var sw = new StreamWriter(filePathDocumentCount, false, Encoding.UTF8))
            {
                sw.Write(p.StandardOutput.ReadToEnd());
            }

            if (!File.Exists(filePathDocumentCount))
                return maxDoctumentIds;

            var fi = new FileInfo(filePathDocumentCount);
            if (fi.Length < 20)
                return maxDoctumentIds;

            // Load throws on malformed XML; the file has passed only the size check.
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(filePathDocumentCount);

            // With a root DmsBestand whose child I_ARCHIV holds MaxDokuNr 4711, Archiv becomes
            // 4711.
            maxDoctumentIds.Archiv = GetXmlNodeAsInt(xmlDoc, "/DmsBestand/I_ARCHIV/MaxDokuNr");
            maxDoctumentIds.Beleg = GetXmlNodeAsInt(xmlDoc, "/DmsBestand/I_BELEG/MaxDokuNr");
            maxDoctumentIds.Kammer = GetXmlNodeAsInt(xmlDoc, "/DmsBestand/I_KAMMER/MaxDokuNr");

            maxDoctumentIds.DocumentCount = GetXmlNodeAsInt(xmlDoc, "/DmsBestand/I_ARCHIV/AnzahlDokumente");
            maxDoctumentIds.BelegCount = GetXmlNodeAsInt(xmlDoc, "/DmsBestand/I_BELEG/AnzahlDokumente");
            maxDoctumentIds.KammerCount = GetXmlNodeAsInt(xmlDoc, "/DmsBestand/I_KAMMER/AnzahlDokumente");

            return maxDoctumentIds;
        }

        /// <summary>
        /// Writes to the remote or local path from DocumentLinksFilePath and waits up to 30
        /// minutes; no output is read here.
        /// </summary>
        public void ExportDocumentLinks()
        {
            using (DmsRecorder.RecordScope(
                       PeldeRel.HelperLibrary.Interface.Recorder.Implementation.Reasons.FunctionalProblem,
                       ImportExportModule.ExportDocumentLinks))
            {
                Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "DocumentLinks", DocumentLinksFilePath);

                p?.WaitForExit(ExportProcessMaxWaitTime);
            }
        }

        /// <summary>
        /// Same for the ARP-from-documents export.
        /// </summary>
        public void ExportArpFromDocuments()
        {
            using (DmsRecorder.RecordScope(
                       PeldeRel.HelperLibrary.Interface.Recorder.Implementation.Reasons.FunctionalProblem,
                       ImportExportModule.ExportArpFromDocuments))
            {
                Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "ArpFromDocuments", ArpFromDocumentsFilePath);

                p?.WaitForExit(ExportProcessMaxWaitTime);
            }
        }

        /// <summary>
        /// Same for the booking proposals export.
        /// </summary>
        public void ExportBuchungsvorschlaege()
        {
            using (DmsRecorder.RecordScope(
                       PeldeRel.HelperLibrary.Interface.Recorder.Implementation.Reasons.FunctionalProblem,
                       ImportExportModule.ExportBuchungsvorschlaege))
            {
                Process p = ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, "Buchungsvorschlaege", BuchungsvorschlaegeFilePath);

                p?.WaitForExit(ExportProcessMaxWaitTime);
            }
        }

        #region Helper
        /// <summary>
        /// Returns 0 when the node is missing or its text is not an int: "12" gives 12, while "12a"
        /// or a value above int.MaxValue gives 0.
        /// </summary>
        private int GetXmlNodeAsInt(XmlDocument xmlDoc, string nodePath)
        {
            XmlNode node = xmlDoc.SelectSingleNode(nodePath);

            if (node == null)
                return 0;

            if (!int.TryParse(node.InnerText, out int maxDokId))
                return 0;

            return maxDokId;
        }

        /// <summary>
        /// Starts the tool with the given mode and a target file under the import path; the
        /// returned process is not waited on here.
        /// </summary>
        private void ExportToXml(string importPath, string operationModeType)
        {
            using (DmsRecorder.RecordScope(
                       PeldeRel.HelperLibrary.Interface.Recorder.Implementation.Reasons.FunctionalProblem,
                       ImportExportModule.ExportToXml, "importPath, operationModeType " + operationModeType))
            {
                string filePath = Path.Combine(_migrationWorkItem.ImportPath, importPath);

                ProcessHelper.StartExportProcess(ExportXmlMetadataCmd, operationModeType, filePath);
            }
        }
        #endregion
        #endregion
    }
}
