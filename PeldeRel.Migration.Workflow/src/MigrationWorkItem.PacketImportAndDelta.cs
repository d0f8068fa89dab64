/*
 * Drives the import side of a packet-based migration and the delta runs that follow it. Packet
 * directories under ImportPath are imported in groups, their files are moved to PacketsPath, and
 * then the file database is optimized, grown or split as counts and sizes cross thresholds. A hung
 * export process is judged by the age of its trace log. The document last named in that log is
 * appended to a blacklist file and recorded as an unmigrated error, using metadata read from the
 * classic database. MigrateDelta derives change cutoffs from SchedulerSettings and hands the
 * changed documents to Migrate; both write SchedulerSettings in finally blocks and end as Idle,
 * Paused or Aborted.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using PeldeRel.Base.Interface.Business.FileGroups;
using PeldeRel.Base.Interface.Data;
using PeldeRel.Base.Interface.Data.File;
using PeldeRel.Base.Interface.Environment;
using PeldeRel.Base.Interface.Infrastructure.Environment;
using PeldeRel.Base.Interface.OpCodes.Migration.Workflow;
using PeldeRel.Base.Interface.Services;
using PeldeRel.Business;
using PeldeRel.Business.Indexing;
using PeldeRel.Business.Infrastructure.Environment;
using PeldeRel.Business.OpCodes.Migration;
using PeldeRel.Business.Services;
using PeldeRel.Component;
using PeldeRel.Data;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Workflow
{
    public partial class MigrationWorkItem : UIWorkItem, IMigrationWorkItem
    {
        /// <summary>
        /// Imports a whole group of packets at once, and does nothing until paketNr closes a group
        /// of parallelitaet packets. With parallelitaet 3, paketNr 6 imports packets 4, 5 and 6 in
        /// that order, while paketNr 5 returns at once. The counters grow by the full paketSize for
        /// each packet, whatever the packet actually held. Afterwards the directory of each packet
        /// in the group is archived; then the data path is optimized and a new file database may be
        /// created.
        /// </summary>
        private void ImportDocumentsAndOptimizeDataPath(DocumentSourceClassic documentSource, int paketSize, int parallelitaet, int paketNr)
        {
            using (DmsRecorder.RecordScope(Reasons.Core, MigrationWorkItemModule.ImportDocumentsAndOptimizeDataPath))
            {
                // A non-zero remainder means the group is not complete yet; parallelitaet must be
                // positive, since zero throws DivideByZeroException here.
                if (paketNr % parallelitaet != 0)
                {
                    return;
                }

                // The statistics object is fetched once for the pass counter, while the document
                // counts below fetch it again for each packet.
                ISchedulerStatistics stats = SchedulerSettings.GetStatistics();

                Tracer.Error("PeldeRel.Migration", "    Import der Dokumente");
                for (int i = parallelitaet; i >= 1; i--)
                {
                    // The error and change logs of packet paketNr - i + 1 are taken in before its
                    // documents are imported.
                    MigrationLogger.ImportErrorLogFromPaket(paketNr - i + 1);
                    MigrationLogger.ImportChangeLogFromPaket(paketNr - i + 1);

                    // The property setter ignores repeated values, so only the first packet of a
                    // group changes the status text and raises the step event.
                    switch (documentSource)
                    {
                        case DocumentSourceClassic.Archive:
                            EnumMigrationProgressState = EnumMigrationProgressState.ImportDokumente;
                            break;
                        case DocumentSourceClassic.Voucher:
                            EnumMigrationProgressState = EnumMigrationProgressState.ImportBelege;
                            break;
                        case DocumentSourceClassic.Chamber:
                            EnumMigrationProgressState = EnumMigrationProgressState.ImportDokumenteKammer;
                            break;
                        case DocumentSourceClassic.CompanyFileCabinet:
                            EnumMigrationProgressState = EnumMigrationProgressState.ImportDokumenteBO;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null);
                    }

                    _importExport.ImportDocuments(paketNr - i + 1, documentSource, SchedulerSettings);
                    stats.CurrentPassCurrentCount += paketSize;

                    // Advances the next classic document id of the source by the packet size;
                    // CompanyFileCabinet shares the archive counter with Archive.
                    switch (documentSource)
                    {
                        case DocumentSourceClassic.Archive:
                            SchedulerSettings.NextDocumentIdClassicArchive += paketSize;
                            break;
                        case DocumentSourceClassic.Voucher:
                            SchedulerSettings.NextDocumentIdClassicBeleg += paketSize;
                            break;
                        case DocumentSourceClassic.Chamber:
                            SchedulerSettings.NextDocumentIdClassicKammer += paketSize;
                            break;
                        case DocumentSourceClassic.CompanyFileCabinet:
                            SchedulerSettings.NextDocumentIdClassicArchive += paketSize;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null);
                    }

                    // Counts are re-read from the new DMS after each packet, so the step-finished
                    // event reports progress per packet.
                    SchedulerSettings.GetStatistics().CurrentDocumentCountDms = DmsNeuGetDocumentCount();
                    SchedulerSettings.GetStatistics().GetCurrentRun().Revisions = DmsNeuGetRevisionCount();
                    SchedulerSettings.RaiseMigrationStepFinishedEvent();
                }

                // Files are archived before optimizing, and the split check runs last, so it sees
                // the size after any growth done by CheckDbSizeAndIncreaseIfNeeded.
                for (int i = parallelitaet; i >= 1; i--)
                {
                    SavePacketFilesAndDeletePacketPath(paketNr - i + 1);
                }
                OptimizeDataPath();
                CreateNewFileDataPath();
            }
        }

        /// <summary>
        /// Creates a new file database once the split service judges the current one, picked by its
        /// index, large enough to split; otherwise it changes nothing.
        /// </summary>
        private void CreateNewFileDataPath()
        {
            using (DmsRecorder.RecordScope(Reasons.Core, MigrationWorkItemModule1.CreateNewFileDataPath))
            {
                DbSize fileSize = FileController.GetSpaceInformationFromFileDb(ConnectionController.GetCurrentFileDbIndex());
                if (ServiceManager.Get<ISplitDatabaseConfigurationService>(true).ShouldSplitDatabase(fileSize.Size))
                {
                    OldConnectionController.CreateNewFileDatabase();
                }
            }
        }

        /// <summary>
        /// Optimizes the data path only after another OptimizeDataPathIntervall documents have been
        /// imported since the last time. With a last count of 100000 and an interval of 50000, it
        /// runs at 150001 imported documents and stores 150001 as the new baseline. The call count
        /// and duration go into the current run's statistics.
        /// </summary>
        private void OptimizeDataPath()
        {
            using (DmsRecorder.RecordScope(Reasons.Core, MigrationWorkItemModule.OptimizeDataPath))
            {
                if (SchedulerSettings.GetStatistics().GetImportedDocuments() > SchedulerSettings.LastOptimizeDataPathDocumentCount + OptimizeDataPathIntervall)
                {
                    // The baseline is stored before the work, so if optimizing throws, the next
                    // attempt waits for another full interval.
                    SchedulerSettings.LastOptimizeDataPathDocumentCount = SchedulerSettings.GetStatistics().GetImportedDocuments();
                    DateTime startDt = DateTime.Now;
                    Tracer.Error("PeldeRel.Migration", "      Datenpfad optimieren");
                    SystemManager.OptimizeDataPath();
                    // The growth check runs inside the timed span, so its time counts toward
                    // DurationOptimizeDataPath.
                    CheckDbSizeAndIncreaseIfNeeded();
                    SchedulerSettings.GetStatistics().GetCurrentRun().CountOptimizeDataPathCalls += 1;
                    SchedulerSettings.GetStatistics().GetCurrentRun().DurationOptimizeDataPath += DateTime.Now - startDt;
                }
            }
        }

        /// <summary>
        /// Grows the current file database when less than 10% and less than 512000 KB of it are
        /// free. The new size is 10% larger, but once that exceeds 512000 KB the growth is a fixed
        /// 512000 KB instead. So 200000 KB becomes 220000 KB, while 1000000 KB with 50000 KB free
        /// becomes 1512000 KB. Errors are traced and rethrown.
        /// </summary>
        private void CheckDbSizeAndIncreaseIfNeeded()
        {
            using (DmsRecorder.RecordScope(Reasons.Core, MigrationWorkItemModule.CheckDbSizeAndIncreaseIfNeeded))
            {
                try
                {
                    ServiceManager.Get<IFileGroupManager>(true).CheckFilegroupSizeIfInitializedForMigration();
                    int fileDbIndex = ConnectionController.GetCurrentFileDbIndex();
                    DbSize fileSize = FileController.GetSpaceInformationFromFileDb(fileDbIndex);
                    // Both conditions must hold, so a large database with a small free fraction
                    // but more than 512000 KB free stays as it is.
                    if ((double)fileSize.Unused / fileSize.Size < 0.1 && fileSize.Unused < 512000.0)
                    {
                        long newSize = Convert.ToInt64(fileSize.Size * 1.1);
                        // The cap compares the whole new size, not the growth, so every database
                        // above about 465455 KB grows by exactly 512000 KB.
                        if (newSize > 512000)
                        {
                            newSize = fileSize.Size + 512000;
                        }

                        Tracer.Error("PeldeRel.Migration", string.Format("      Datenbank vergrößern von: {0}KB auf {1}KB", fileSize.Size, newSize));
                        FileController.IncreaseSizeOfFileDb(fileDbIndex, newSize);
                    }
                }
                catch (Exception ex)
                {
                    Tracer.Error("PeldeRel.Migration", "      Fehler beim DB vergrößern: " + ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Tells whether export process k still counts as alive, judged by how recently its trace
        /// log under ImportPath/&lt;paketNr&gt; was written. The allowed idle time grows with each
        /// kill: with minutes 10 it is 10 minutes at killCounter 0 and 30 at killCounter 2. A
        /// missing trace log counts as alive, so a process that has not written one yet is not
        /// treated as hanging.
        /// </summary>
        private bool CheckLastWriteTimeLessThanXMinutes((Process process, int paketNr, int killCounter)[] exportProcesses, int k, int minutes)
        {
            using (DmsRecorder.RecordScope(Reasons.Core, MigrationWorkItemModule.CheckLastWriteTimeLessThanXMinutes))
            {
                // In server mode the arguments hold more than the file name, so only the first
                // space-separated token is used.
                string fileName = ServiceMode != RemoteServiceMode.Server ? exportProcesses[k].process.StartInfo.Arguments : exportProcesses[k].process.StartInfo.Arguments.Split(' ').First();
                if (fileName.EndsWith("I_BELEG", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Strips 8 characters, the 7 of I_BELEG plus the separator before it, so
                    // "paket.xml I_BELEG" becomes "paket.xml".
                    fileName = fileName.Substring(0, fileName.Length - 8);
                }

                string logFilePath = Path.Combine(ImportPath, exportProcesses[k].paketNr.ToString(), Path.GetFileNameWithoutExtension(fileName) + "-Trace.log");

                if (File.Exists(logFilePath) == false)
                {
                    return true;
                }

                DateTime lastWriteTime = File.GetLastWriteTime(logFilePath);
                TimeSpan deltaTime = DateTime.Now - lastWriteTime;

                return deltaTime.TotalMinutes < (exportProcesses[k].killCounter + 1) * minutes;
            }
        }

        /// <summary>
        /// Appends the abort to Processes-ABORTED.log. From the second abort of the same process on
        /// (killCounter at least 1), it also blacklists the document named last in the trace log.
        /// When a document was newly blacklisted, killCounter drops by one directly in the caller's
        /// array, because indexing an array of value tuples changes the element itself. The
        /// document is then logged as not migrated, with whatever metadata the classic database
        /// holds.
        /// </summary>
        private void LogHangingProcessWithLessThan3Repetition(string procArgs, int k, (Process process, int paketNr, int killCounter)[] exportProcesses, DocumentSourceClassic documentSource)
        {
            using (DmsRecorder.RecordScope(Reasons.Core, MigrationWorkItemModule.LogHangingProcessWithLessThan3Repetition))
            {
                using (StreamWriter outputFile = new StreamWriter(Path.Combine(ImportPath, "Processes-ABORTED.log"), true, Encoding.UTF8))
                {
                    outputFile.WriteLineAsync(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.ffff} PROCESS ABORTED: args={1} KillCounter (#{2})...", DateTime.Now, procArgs, exportProcesses[k].killCounter));
                    if (exportProcesses[k].killCounter >= 1)
                    {
                        string uniqueDokId = BlackListCurrentDocument(exportProcesses[k].process, exportProcesses[k].paketNr, out int dokuNr);
                        // An empty id means there was no trace log, no matching line, or the
                        // document is already on the blacklist; then nothing more is logged and
                        // killCounter stays.
                        if (string.IsNullOrEmpty(uniqueDokId) == false)
                        {
                            outputFile.WriteLineAsync(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.ffff} Blacklisted document {1} ({2}) after {3} attempts. File {4}", DateTime.Now, uniqueDokId, dokuNr, exportProcesses[k].killCounter, procArgs));
                            exportProcesses[k].killCounter -= 1;

                            var xmlDokument = GetXmlDocumentForBlockedUid(uniqueDokId, dokuNr, documentSource);
                            MigrationLogger.CreateAndInsertNewErrorLog(EnumFehlerNummer.DokumentNichtMigriert, string.Format(" Dokument wurde nicht migriert: Guid: {0}, Dokumentnummer Classic: {1}", uniqueDokId, dokuNr), xmlDokument);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the error-log document for a blacklisted id from the classic table that matches
        /// documentSource; Archive and CompanyFileCabinet both read I_ARCHIV. On a non-system
        /// exception the error is traced and a document holding only the two ids is returned, so
        /// the error log entry is still written.
        /// </summary>
        private XmlDocument GetXmlDocumentForBlockedUid(string blockedUdid, int blockedDokuNr, DocumentSourceClassic documentSource)
        {
            using (DmsRecorder.RecordScope(Reasons.Core, MigrationWorkItemModule.GetXmlDocumentForBlockedUid))
            {
                string queryString;
                switch (documentSource)
                {
                    case DocumentSourceClassic.Archive:
                    case DocumentSourceClassic.CompanyFileCabinet:
                        queryString = "SELECT BETREFF, MANDANT_BEZ, MANDANT_NR, ARP_BEREICH_BEZ, ARP_BEREICH_ID, ERSTELL_DATUM FROM I_ARCHIV WHERE UNIQUE_DOK_ID = @uniqueDokId AND SYSINDEXSTATE <= 65000";
                        break;
                    case DocumentSourceClassic.Voucher:
                        queryString = "SELECT BUCHUNGSTEXT, MANDANT_BEZ, MANDANT_NR FROM I_BELEG WHERE UNIQUE_DOK_ID = @uniqueDokId AND SYSINDEXSTATE <= 65000";
                        break;
                    case DocumentSourceClassic.Chamber:
                        queryString = "SELECT BETREFF, MANDANT_BEZ, MANDANT_NR, ARP_BEREICH_BEZ, ARP_BEREICH_ID, ERSTELL_DATUM FROM I_KAMMER WHERE UNIQUE_DOK_ID = @uniqueDokId AND SYSINDEXSTATE <= 65000";
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null);
                }

                try
                {
                    using (var connection = DmsClassicConnectionController.OpenDmsDbConnection())
                    using (var command = new SqlCommand(queryString, connection))
                    {
                        // The id is passed as a parameter rather than spliced into the SQL text.
                        command.Parameters.AddWithValue("uniqueDokId", blockedUdid);
                        using (var reader = command.ExecuteReader())
                        {
                            var xmlDocument = MapReaderToXmlDocument(reader, documentSource);
                            // The ids are set after mapping, so they are present even when no row
                            // matched.
                            xmlDocument.Uniquedokid = new Guid(blockedUdid);
                            xmlDocument.Externedokid = blockedDokuNr;
                            return xmlDocument;
                        }
                    }
                }
                catch (Exception ex) when (!ex.IsSystemException())
                {
                    Tracer.Error("PeldeRel.Migration", ex);
                    return new XmlDocument
                    {
                        Uniquedokid = new Guid(blockedUdid),
                        Externedokid = blockedDokuNr
                    };
                }
            }
        }

        /// <summary>
        /// Maps only the first row. Voucher queries select no subject, date or area columns, so
        /// those fields are skipped for vouchers. DBNull becomes DateTime.MinValue, an empty string
        /// or 0, and a reader with no rows yields an empty XmlDocument.
        /// </summary>
        private XmlDocument MapReaderToXmlDocument(SqlDataReader reader, DocumentSourceClassic documentSource)
        {
            var xmlDocument = new XmlDocument();
            if (reader.HasRows)
            {
                reader.Read();

                if (documentSource != DocumentSourceClassic.Voucher)
                {
                    // BETREFF needs no DBNull check, because DBNull.Value.ToString() returns an
                    // empty string.
                    xmlDocument.Beschreibung = reader["BETREFF"].ToString();
                    xmlDocument.Erstelldatum = reader["ERSTELL_DATUM"] == DBNull.Value ? DateTime.MinValue : (DateTime)reader["ERSTELL_DATUM"];

                    xmlDocument.XmlBereich = new XmlBereich
                    {
                        Bezeichnung = reader["ARP_BEREICH_BEZ"] == DBNull.Value ? string.Empty : reader["ARP_BEREICH_BEZ"].ToString(),
                        Bereicheid = reader["ARP_BEREICH_ID"] == DBNull.Value ? 0 : (int)reader["ARP_BEREICH_ID"]
                    };
                }

                var xmlProject = new XmlProbject
                {
                    Bezeichnung2 = reader["MANDANT_BEZ"] == DBNull.Value ? string.Empty : reader["MANDANT_BEZ"].ToString(),
                    Bezeichnung = reader["MANDANT_NR"] == DBNull.Value ? string.Empty : reader["MANDANT_NR"].ToString()
                };
                xmlDocument.XmlProbject = xmlProject;
            }

            return xmlDocument;
        }

        /// <summary>
        /// Moves every file of ImportPath/&lt;packetNo&gt; into PacketsPath, then deletes that
        /// directory when DeleteLastMediaFiles is set. Each move and the delete are tried a second
        /// time, after 5 and 2 seconds. A second failure is only traced and the work goes on. A
        /// null packetNo does nothing.
        /// </summary>
        private void SavePacketFilesAndDeletePacketPath(int? packetNo)
        {
            if (packetNo != null)
            {
                string packetDir = Path.Combine(ImportPath, packetNo.ToString());

                foreach (var filePath in Directory.EnumerateFiles(packetDir))
                {
                    string destination = Path.Combine(PacketsPath, Path.GetFileName(filePath));
                    try
                    {
                        // File.Move throws IOException when the destination already exists, so a
                        // same-named file already in PacketsPath leaves this one in place after
                        // both tries.
                        File.Move(filePath, destination);
                    }
                    catch (IOException)
                    {
                        Tracer.Error("PeldeRel.Migration", "Die Datei kann nicht verschoben werden. " + filePath);
                        Thread.Sleep(5000);
                        try
                        {
                            File.Move(filePath, destination);
                        }
                        catch (IOException)
                        {
                            Tracer.Error("PeldeRel.Migration", "Die Datei kann auch beim 2. Versuch nicht verschoben werden. " + filePath);
                        }
                    }
                }

                try
                {
                    if (SchedulerSettings.DeleteLastMediaFiles)
                    {
                        DeleteDirectory(packetDir);
                    }
                }
                catch (IOException)
                {
                    Tracer.Error("PeldeRel.Migration", "Das Paketverzeichnis kann nicht gelöscht werden. " + packetDir);
                    Thread.Sleep(2000);
                    try
                    {
                        if (SchedulerSettings.DeleteLastMediaFiles)
                        {
                            DeleteDirectory(packetDir);
                        }
                    }
                    catch
                    {
                        Tracer.Error("PeldeRel.Migration", "Das Paketverzeichnis kann auch beim 2. Versuch nicht gelöscht werden. " + packetDir);
                    }
                }
            }
        }

        /// <summary>
        /// Lazily builds and caches ImportPath/UDID-Blacklist.txt; while ImportPath is null nothing
        /// is cached, and each read returns null again.
        /// </summary>
        private string BlacklistFilepath => _blacklistFilepath ?? (_blacklistFilepath = ImportPath == null ? null : Path.Combine(ImportPath, "UDID-Blacklist.txt"));

        /// <summary>
        /// Setting the current value again does nothing; a change updates MigrationController's
        /// status text and raises the step-finished event.
        /// </summary>
        public EnumMigrationProgressState EnumMigrationProgressState
        {
            get => _enumMigrationProgressState;
            set
            {
                if (_enumMigrationProgressState == value)
                {
                    return;
                }

                _enumMigrationProgressState = value;
                MigrationController.MigrationStatusText = GetMigrationStatusText(_enumMigrationProgressState);
                SchedulerSettings.RaiseMigrationStepFinishedEvent();
            }
        }

        /// <summary>
        /// Runs the whole delta export just to count its results.
        /// </summary>
        public int GetDeltaDocumentCount()
        {
            return GetDeltaDocuments().Count;
        }

        /// <summary>
        /// Collects the documents changed since the last delta cutoffs, and each cutoff falls back
        /// to StartTimeMigration while it is unset (DateTime.MinValue). In server mode the document
        /// and voucher cutoffs are both replaced by the last run time. BO platforms pass the
        /// chamber and voucher cutoffs, others the document and voucher ones. The exported list
        /// text is parsed by MigrationLogger.ReadList.
        /// </summary>
        public List<MigrationLog> GetDeltaDocuments()
        {
            using (DmsRecorder.RecordScope(Reasons.Core, MigrationWorkItemModule1.GetDeltaDocuments))
            {
                DateTime lastDokDate = SchedulerSettings.DeltaMigrationLastDokDate == DateTime.MinValue
                    ? SchedulerSettings.StartTimeMigration
                    : SchedulerSettings.DeltaMigrationLastDokDate;
                DateTime lastBelegDate = SchedulerSettings.DeltaMigrationLastBelegDate == DateTime.MinValue
                    ? SchedulerSettings.StartTimeMigration
                    : SchedulerSettings.DeltaMigrationLastBelegDate;
                DateTime lastKammerDate = SchedulerSettings.DeltaMigrationLastKammerDate == DateTime.MinValue
                    ? SchedulerSettings.StartTimeMigration
                    : SchedulerSettings.DeltaMigrationLastKammerDate;

                if (ServiceMode == RemoteServiceMode.Server)
                {
                    DateTime lastRun = SchedulerSettings.DeltaMigrationLastRun == DateTime.MinValue
                        ? SchedulerSettings.StartTimeMigration
                        : SchedulerSettings.DeltaMigrationLastRun;

                    lastDokDate = lastRun;
                    lastBelegDate = lastRun;
                }

                Tracer.Error("PeldeRel.Migration", "DeltaMigration gestartet mit Dokumentänderungsdatum ab " + lastDokDate + " - mit Belegänderungsdatum ab " + lastBelegDate);

                string docList;
                if (PlatformManager.IsBo)
                {
                    docList = _importExport.ExportDeltaBoDocuments(lastKammerDate, lastBelegDate);
                }
                else
                {
                    docList = _importExport.ExportDeltaDocuments(lastDokDate, lastBelegDate);
                }

                return MigrationLogger.ReadList(docList);
            }
        }

        /// <summary>
        /// In server mode this only exports the delta. Otherwise it needs a migration start time
        /// and permission for delta runs; it then migrates the changed documents, carries over
        /// data-quality entries and deletions since the cutoff, and resets the next classic ids.
        /// Non-system exceptions abort the run, and DeltaMigrationRunning is always cleared and the
        /// settings written.
        /// </summary>
        public void MigrateDelta()
        {
            if (ServiceMode == RemoteServiceMode.Server)
            {
                ExportDelta();
                return;
            }

            using (DmsRecorder.RecordScope(Reasons.Core, MigrationWorkItemModule1.MigrateDelta))
            {
                try
                {
                    if (SchedulerSettings.StartTimeMigration == DateTime.MinValue || SchedulerSettings.IsDeltaMigrationAllowed == false)
                    {
                        BreakMigration(EnumMigrationErrorCode.NoStarttime);
                        return;
                    }

                    DeleteHangingPaketDirs();

                    SchedulerSettings.DeltaMigrationRunning = true;
                    // The previous start becomes the new cutoff only when the previous run ended
                    // successfully and idle; after a pause or an error the older cutoff stays, so
                    // the changes of the interrupted span are fetched again.
                    if (SchedulerSettings.MigrationErrorCode == EnumMigrationErrorCode.Success && SchedulerSettings.MigrationState == EnumMigrationState.Idle)
                    {
                        SchedulerSettings.DeltaMigrationLastRun = SchedulerSettings.DeltaMigrationLastStart;
                    }

                    // Stored as this run's start, which becomes the cutoff candidate for the next
                    // run.
                    SchedulerSettings.DeltaMigrationLastStart = DateTime.Now;

                    // Falls back to StartTimeMigration while DeltaMigrationLastRun is unset.
                    DateTime lastDeltaDokMigrationTime = SchedulerSettings.DeltaMigrationLastRun == DateTime.MinValue
                        ? SchedulerSettings.StartTimeMigration
                        : SchedulerSettings.DeltaMigrationLastRun;

                    var docList = GetDeltaDocuments();
                    SchedulerSettings.DeltaMigrationLastRunIdsCount = docList.Count;
                    // Migrate sets the migration state and error code that are checked below.
                    Migrate(docList);
                    _importExport.ExportDeltaDatenqualitaet(lastDeltaDokMigrationTime);
                    _importExport.ExportDeltaDeleted(lastDeltaDokMigrationTime);
                    _importExport.ImportDatenqualitaet();
                    _importExport.ImportDeleted(false);
                    // The error-log count is kept as a baseline only after a successful run.
                    if (SchedulerSettings.MigrationErrorCode == EnumMigrationErrorCode.Success)
                    {
                        SchedulerSettings.DeltaMigrationLastErrorLogCount = MigrationLogger.DocumentErrorList.Count;
                    }
                    else
                    {
                        string breakType = SchedulerSettings.MigrationState == EnumMigrationState.Paused ? "pausiert" : "abgebrochen";
                        Tracer.Error("PeldeRel.Migration", "DeltaMigration " + breakType);
                    }

                    SchedulerSettings.DeltaMigrationRunning = false;

                    DmsReadDocumentCounts();
                    // The next archive and voucher ids are replaced by the statistics' maximum
                    // classic ids, while the chamber id is left unchanged.
                    SchedulerSettings.NextDocumentIdClassicArchive = SchedulerSettings.GetStatistics().MaxDocumentIdClassicArchiv;
                    SchedulerSettings.NextDocumentIdClassicBeleg = SchedulerSettings.GetStatistics().MaxDocumentIdClassicBeleg;
                    RenameErrorLog("MigrateDelta");
                    Tracer.Error("PeldeRel.Migration", "DeltaMigration beendet");
                }
                catch (Exception exc) when (!exc.IsSystemException())
                {
                    Tracer.Error("PeldeRel.Migration", exc);
                    DeleteHangingPaketDirs();
                    SchedulerSettings.OnExecutionFinished(EnumMigrationState.Aborted);
                }
                finally
                {
                    // Cleared again here, so the exception path never leaves the running flag set.
                    SchedulerSettings.DeltaMigrationRunning = false;
                    WriteSchedulerSettings();
                }
            }
        }

        /// <summary>
        /// Maps each progress state to its German status text for the UI. A state without a case
        /// throws ArgumentOutOfRangeException, so a new enum value needs a case here before it is
        /// assigned to EnumMigrationProgressState.
        /// </summary>
        private string GetMigrationStatusText(EnumMigrationProgressState enumMigrationProgressState)
        {
            switch (enumMigrationProgressState)
            {
                case EnumMigrationProgressState.MigrationstartNotStarted:
                case EnumMigrationProgressState.None:
                    return "Migration Starten";
                case EnumMigrationProgressState.MigrationImportAfrExportData:
                case EnumMigrationProgressState.FilingPlan:
                    return "Ablagerahmenplan importieren";
                case EnumMigrationProgressState.MigrationImportabkData:
                case EnumMigrationProgressState.Knigge:
                    return "Knigge einspielen";
                case EnumMigrationProgressState.MigrationDeleteAfrExportData:
                case EnumMigrationProgressState.DeletingFilingPlans:
                    return "Ablagerahmen löschen";
                case EnumMigrationProgressState.MigrationMandantenImport:
                case EnumMigrationProgressState.Clients:
                    return "Mandanten einspielen";
                case EnumMigrationProgressState.MigrationMandantenExport:
                case EnumMigrationProgressState.ExportClientsProgress:
                    return "Mandanten exportieren";
                case EnumMigrationProgressState.MigrationBenutzerExport:
                case EnumMigrationProgressState.ExportUsersProgress:
                    return "Benutzer exportieren";
                case EnumMigrationProgressState.MigrationDeleteTableExport:
                case EnumMigrationProgressState.ExportDeletedProgress:
                    return "Löschtabelle exportieren";
                case EnumMigrationProgressState.MigrationDeleteTableImport:
                case EnumMigrationProgressState.ImportDeletedProgress:
                    return "Löschtabelle importieren";
                case EnumMigrationProgressState.MigrationDatenqualitaetEintragExport:
                case EnumMigrationProgressState.ExportDatenqualitaetProgress:
                    return "Datenqualität Einträge exportieren";
                case EnumMigrationProgressState.MigrationDetenqualitaetImport:
                case EnumMigrationProgressState.ImportDatenqualitaetProgress:
                    return "Datenqualität Einträge importieren";
                case EnumMigrationProgressState.MigrationStartenNachtrafo:
                case EnumMigrationProgressState.MigrateMissingDocumentsProgress:
                case EnumMigrationProgressState.AutomatischerNachtrafo:
                    return "Starte Nachtrafo";
                case EnumMigrationProgressState.MigrationMigrateDokumente:
                case EnumMigrationProgressState.ProcessingClassicArchiveDocumentsProgress:
                case EnumMigrationProgressState.MigrationArchiveRuns:
                case EnumMigrationProgressState.MigrationDocumentsRuns:
                case EnumMigrationProgressState.MigratingDocument:
                    return "Dokumente migrieren";
                case EnumMigrationProgressState.MigrationMigrateBelege:
                case EnumMigrationProgressState.ProcessingClassicBelegDocumentsProgress:
                    return "Belege migrieren";
                case EnumMigrationProgressState.MigrateBoDocuments:
                case EnumMigrationProgressState.ProcessingClassicKammerDocumentsProgress:
                    return "BO Dokumente migrieren";
                case EnumMigrationProgressState.MigrateCompanyFileCabinetDocuments:
                case EnumMigrationProgressState.ProcessMixedDomains:
                    return "Unternehmens-Dokumente migrieren";
                case EnumMigrationProgressState.ExportMetadata:
                case EnumMigrationProgressState.ExportXmlPackets:
                case EnumMigrationProgressState.VbsAbfragen:
                    return "Export Metadaten";
                case EnumMigrationProgressState.ExportFiles:
                case EnumMigrationProgressState.ExportDocumentsRuns:
                    return "Export Dateien";
                case EnumMigrationProgressState.ImportDokumente:
                case EnumMigrationProgressState.ImportDocumentsRuns:
                case EnumMigrationProgressState.ImportDocumentsArchiveRuns:
                    return "Import Dokumente";
                case EnumMigrationProgressState.ImportDokumenteBO:
                    return "Import Unternehmens-Dokumente";
                case EnumMigrationProgressState.ImportDokumenteKammer:
                    return "Import BO Dokumente";
                case EnumMigrationProgressState.ImportBelege:
                    return "Import Belege";
                case EnumMigrationProgressState.ImportSystemwideImportSettings:
                case EnumMigrationProgressState.LADE_IMPORTVERZEICHNIS_EINSTELLUNGEN:
                    return "Import systemweite Importeinstellungen";
                case EnumMigrationProgressState.ExportDocumentLinks:
                case EnumMigrationProgressState.ExportDocLinks:
                    return "Dokumentverknüpfungen exportieren";
                case EnumMigrationProgressState.ExportAfrFromOldServer:
                case EnumMigrationProgressState.ExportArp:
                    return "Ablagerahmenplan exportieren";
                case EnumMigrationProgressState.ExportBoucherProposal:
                case EnumMigrationProgressState.ExportBuchungsvorschlaege:
                    return "Buchungsvorschläge exportieren";
                default:
                    throw new ArgumentOutOfRangeException(nameof(enumMigrationProgressState), enumMigrationProgressState, null);
            }
        }

        /// <summary>
        /// Finds the document a hung export was working on and appends its id to the blacklist. The
        /// trace log name is the first argument, lower-cased, with ".xml" replaced by "-Trace.log",
        /// read from ImportPath/&lt;paketNr&gt;. Returns the id, with dokuNr taken from the same
        /// log line. Returns an empty string when there is no log, no matching line, or the id is
        /// already listed.
        /// </summary>
        private string BlackListCurrentDocument(Process process, int paketNr, out int dokuNr)
        {
            using (DmsRecorder.RecordScope(Reasons.Core, MigrationWorkItemModule1.BlackListCurrentDocument))
            {
                dokuNr = 0;
                // Lower-casing first lets ".XML" match the replacement as well.
                string logName = process.StartInfo.Arguments.Split(' ').First().ToLowerInvariant().Replace(".xml", "-Trace.log");
                string logPath = Path.Combine(ImportPath, paketNr.ToString(), logName);

                if (File.Exists(logPath) == false)
                {
                    return "";
                }

                string uniqueDokId = "";
                var dokIdRegEx = new Regex("UNIQUE_DOK_ID=(\\S+), DOKU_NR=(\\d+)");

                var lines = File.ReadAllLines(logPath);
                // Scans from the end, so the last-named document, the one in progress when the
                // process stopped, is chosen; the line "UNIQUE_DOK_ID=abc, DOKU_NR=42" gives id
                // "abc" and dokuNr 42.
                for (int i = lines.Length - 1; i >= 0; i--)
                {
                    if (dokIdRegEx.IsMatch(lines[i]))
                    {
                        var regExMatch = dokIdRegEx.Match(lines[i]);
                        uniqueDokId = regExMatch.Groups[1].ToString();
                        if (int.TryParse(regExMatch.Groups[2].ToString(), out dokuNr))
                        {
                            break;
                        }

                        // A DOKU_NR that does not fit an int still keeps the id, with dokuNr 0.
                        dokuNr = 0;
                        break;
                    }
                }

                // A missing blacklist file counts as an empty list.
                try
                {
                    // Dokument ist schon auf Blacklist -> ignorieren
                    if (File.ReadAllLines(BlacklistFilepath).Contains(uniqueDokId, StringComparer.OrdinalIgnoreCase))
                    {
                        return "";
                    }
                }
                catch (FileNotFoundException)
                {
                }

                if (string.IsNullOrEmpty(uniqueDokId))
                {
                    return "";
                }

                // A locked blacklist file gets one retry after 5 seconds; a second IOException
                // reaches the caller.
                try
                {
                    TryAddDocumentToBlackList(uniqueDokId);
                }
                catch (IOException)
                {
                    Thread.Sleep(5000);
                    TryAddDocumentToBlackList(uniqueDokId);
                }

                return uniqueDokId;
            }
        }

        private void TryAddDocumentToBlackList(string uniqueDokId)
        {
            using (DmsRecorder.RecordScope(Reasons.Core, MigrationWorkItemModule1.TryAddDocumentToBlackList))
            {
                // File.AppendText creates the blacklist file if it does not exist yet, and each id
                // takes its own line.
                using (StreamWriter file = File.AppendText(BlacklistFilepath))
                {
                    file.WriteLine(uniqueDokId);
                }
            }
        }

        /// <summary>
        /// Only sets flags. Migrate reads BreakRequested at its end to finish as Paused instead of
        /// Idle, and MigrateDelta reports the Paused state as "pausiert".
        /// </summary>
        public void RequestPause()
        {
            using (DmsRecorder.RecordScope(Reasons.Core, MigrationWorkItemModule1.RequestPause))
            {
                SchedulerSettings.BreakRequested = true;
                SchedulerSettings.MigrationState = EnumMigrationState.Paused;
            }
        }

        /// <summary>
        /// In server mode the list is only exported. Otherwise it starts an execution, writes the
        /// settings before the long work, migrates the listed documents and commits the run's
        /// statistics. A MigrationException keeps whatever state is already set, other non-system
        /// exceptions end as Aborted, and the settings are written in every case.
        /// </summary>
        public void Migrate(List<MigrationLog> docList)
        {
            if (ServiceMode == RemoteServiceMode.Server)
            {
                Export(docList);
                return;
            }

            using (DmsRecorder.RecordScope(Reasons.Core, MigrationWorkItemModule1.Migrate))
            {
                try
                {
                    DeleteHangingPaketDirs();
                    // The null-conditional keeps the trace from throwing on a null list; the count
                    // then appears empty.
                    Tracer.Error("PeldeRel.Migration", $"Migrate(List - Count {docList?.Count})");
                    SchedulerSettings.StartExecution(MigrationLogger);
                    WriteSchedulerSettings();
                    MigrateMissingDocuments(docList, false);
                    RenameErrorLog("NachtrafoManuell");

                    ResetMigrationInfoTexteToDefault();
                    SchedulerSettings.GetStatistics().CommitCurrentRun();
                    DeleteHangingPaketDirs();
                    SchedulerSettings.OnExecutionFinished(SchedulerSettings.BreakRequested ? EnumMigrationState.Paused : EnumMigrationState.Idle);
                }
                catch (MigrationException)
                {
                    SchedulerSettings.OnExecutionFinished(SchedulerSettings.MigrationState);
                }
                catch (Exception exc) when (!exc.IsSystemException())
                {
                    Tracer.Error("PeldeRel.Migration", exc);
                    SchedulerSettings.OnExecutionFinished(EnumMigrationState.Aborted);
                }
                finally
                {
                    WriteSchedulerSettings();
                }
            }
        }
    }
}
