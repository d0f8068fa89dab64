/*
 * Drives a migration run inside a workspace work item. Export takes a migration lock for each
 * source and exports the decoupled metadata once. It then pages through document ids in packets of
 * BlockSize: each packet gets XML metadata and an external export process, up to ThreadCount
 * processes run at once, and finished packets are imported in packet-number order. Progress, the
 * next document id per source and the last packet number live in SchedulerSettings, which
 * WriteSchedulerSettings persists after each major step so an interrupted run can resume. Failed
 * log entries and the documents changed since the last run are re-exported one by one or in small
 * batches, each as a new packet after the last one. Every run ends by committing statistics and
 * calling OnExecutionFinished with Finished, Paused or Broken.
 */
using Torderel.ConfigDB;
using PeldeRel.Base.Interface.Business.Bo;
using PeldeRel.Base.Interface.Business.User;
using PeldeRel.Base.Interface.Data;
using PeldeRel.Base.Interface.Dto.Bo;
using PeldeRel.Base.Interface.Infrastructure.Environment;
using PeldeRel.Base.Interface.OpCodes.Migration.Workflow;
using PeldeRel.Business;
using PeldeRel.Business.Configuration;
using PeldeRel.Business.Indexing;
using PeldeRel.ExtensionTypes;
using PeldeRel.FeatureToggle;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Interface;
using Torderel.Framework.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PeldeRel.Migration.Workflow
{
    [WorkItem(typeof(IMigrationWorkItem))]
    public partial class MigrationWorkItem : UIWorkItem, IMigrationWorkItem
    {
        #region Felder

        /// <summary>
        /// Category for every trace line of this work item; Tracer.Error is used with it for plain
        /// status messages as well as for exceptions.
        /// </summary>
        private const string TraceCategory = @"PeldeRel.Migration";
        private MigrationView _migView;
        /// <summary>
        /// Upper bound for the progress display; values from GetProgress above it are clipped to
        /// 100 before SetProgress is called.
        /// </summary>
        private const int HundredPercent = 100;
        private const string StandardTraceListenerKey = "PeldeRel.TraceListeners.Standard";
        private const string MigrationTraceListenerKey = "PeldeRel.TraceListeners.MigrationListener";
        private ISystemManager _systemManager;
        private IPlatformManager _platformManager;
        private IDocumentManager _documentManager;
        private IFilingPlanManager _filingPlanManager;
        private IKniggeManager _kniggeManager;
        private IBoPersonManager _boPersonManager;
        private IBoSeminarManager _boSeminarManager;
        private IBoFileNumberAreaManager _boFileNumberAreaManager;
        private IBoFileNumberManager _boFileNumberManager;
        private IPlaceOfFindingManager _placeOfFindingManager;
        private IBoEventManager _boEventManager;
        private IImportDirectoryManager _importDirectoryManager;
        private const string DefaultBoSource = "DmsClassicMigration";
        private const string DefaultBoSeminarType = "Sonstiges Seminar";
        private const string TraceCategoryString = "PeldeRel.Migration";
        private IConfigDBManager _configdbmanager;
        private IOcrManager _ocrManager;
        private IConnectionController _connectionController;
        private ITraceManager _traceManager;
        private IUserDataManager _userManager;
        private IDictionary<Guid, BoFileNumberAreaDto> _fileNumberAreaCache;

        private IExportSettingsManager _exportSettingsManager;

        private IWorkspace _ws;
        private Timer _startTimer;
        private Timer _countTimer;
        private IMigrationLogger _migrationLogger;
        private const string SchedulerSettingsFileName = "SchedulerSettings.xml";
        /// <summary>
        /// Performs the actual exports: XML metadata per packet, the export processes, and the
        /// metadata exports such as users and document links; it is readonly, so one instance
        /// serves the whole work item.
        /// </summary>
        private readonly ImportExport _importExport;
        private const int OptimizeDataPathIntervall = 10000;
        private string _blacklistFilepath;
        private EnumMigrationProgressState _enumMigrationProgressState;

        #endregion Felder

        #region Methoden

        /// <summary>
        /// Full migration run: prepares the import folder and DB connection, counts documents and
        /// opens a statistics run. It then exports the classic document source and afterwards the
        /// archive source, each only if enabled. The archive export is skipped when the first one
        /// came back busy. Every outcome ends in OnExecutionFinished, and the finally block
        /// persists the settings so even a Broken state is written.
        /// </summary>
        private void Export()
        {
            // Performance-Log
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule1.Export, null))
            {

                try
                {


                    // ImportPath must exist before the logger is pointed at it and before any
                    // packet is exported or imported.
                    if (!Directory.Exists(ImportPath))
                    {
                        Directory.CreateDirectory(ImportPath);
                    }

                    Feature.Reset(this);

                    ResetDbConnection();

                    // The logger is optional here; when present it is given the import path it
                    // reads packet logs from.
                    if (MigrationLogger != null)
                    {
                        MigrationLogger.ImportPath = ImportPath;
                    }

                    // Anzahl aus DMS ermitteln
                    DmsReadDocumentCounts();

                    // Statistik - neuer Lauf
                    SchedulerSettings.StartExecution(MigrationLogger);

                    // Persist the fresh execution start so it is on disk before the long-running
                    // exports begin.
                    WriteSchedulerSettings();
                    // Export der Dokumente


                    var busy = false;
                    // busy is true when DoExport stopped early on a break request; once true it
                    // blocks the archive export and the automatic retry below.
                    if (!SchedulerSettings.BreakRequested && SchedulerSettings.ImportBeleg)
                    {
                        busy = DoExport(DocumentSourceClassic.CustomerClassic);
                    }
                    if (!busy && !SchedulerSettings.BreakRequested && SchedulerSettings.ImportArchive)
                    {
                        busy = DoExport(DocumentSourceClassic.CustomerClassicArchive);
                    }

                    // Logdatei umbenennen
                    RenameErrorLog("Migration");

                    // Automatischer Nachtrafo
                    if (!SchedulerSettings.BreakRequested && !busy && SchedulerSettings.Nachtrafo)
                    {
                        // The automatic retry of failed documents runs only after both sources
                        // completed without interruption; ReadMissingDocs supplies the failed log
                        // entries.
                        EnumMigrationProgressState = EnumMigrationProgressState.AutomatischerNachtrafo;
                        ExportMissingDocuments(ReadMissingDocs(), true);
                        RenameErrorLog("NachtrafoAutomatisch");
                    }

                    ResetMigrationInfoTexteToDefault();

                    // Anzahl ermitteln, zur Info
                    DmsReadDocumentCounts();

                    // Statistik committen
                    SchedulerSettings.GetStatistics().CommitCurrentRun();
                    // Example: busy returned by the classic source gives Paused, so a later run
                    // continues from the stored next id; busy false and no break request gives
                    // Finished.
                    SchedulerSettings.OnExecutionFinished(busy || SchedulerSettings.BreakRequested
                        ? EnumMigrationState.Paused
                        : EnumMigrationState.Finished);

                    // When StartMigration is set the hosting form is closed after the run; the
                    // null-conditional chain tolerates a missing view or parent form.
                    if (StartMigration)
                        MigView?.ParentForm?.Close();
                }
                catch (MigrationException)
                {
                    // DoExport has already traced the cause and turns every non-system error into
                    // MigrationException, so only the state is set here.
                    SchedulerSettings.OnExecutionFinished(EnumMigrationState.Broken);
                }
                catch (Exception exc)
                {
                    // System exceptions are rethrown unchanged; any other exception is traced and
                    // turns the run into Broken.
                    if (exc.IsSystemException())
                        throw;

                    Tracer.Error(TraceCategory, exc);

                    // An error code set earlier in the run is kept; only a run without one is
                    // marked UndefinedError.
                    if (SchedulerSettings.MigrationErrorCode == EnumMigrationErrorCode.None)
                    {
                        SchedulerSettings.MigrationErrorCode = EnumMigrationErrorCode.UndefinedError;
                    }

                    SchedulerSettings.OnExecutionFinished(EnumMigrationState.Broken);
                }
                finally
                {
                    Tracer.Error(TraceCategory, "Migration beendet");

                    // Runs on every path, including a rethrown system exception, so the last known
                    // state is written to the settings file.
                    WriteSchedulerSettings();
                }
            }
        }

        /// <summary>
        /// Export einer Liste von originalodkids anhand der Liste
        /// </summary>
        /// <param name="docList">Liste der Dokumente zum erneuten Exportieren</param>
        private void Export(List<MigrationLog> docList)
        {
            // Performance-Log
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule1.Export, null))
            {

                try
                {
                    // Retry or delta run over a given list of log entries, with the same
                    // statistics bracket as the full run; the migration lock is taken inside
                    // ExportMissingDocuments. The trace uses ?. so a null list logs an empty
                    // count.
                    Tracer.Error(TraceCategory, $"Migrate(List - Count {docList?.Count})");

                    // Statistik - neuer Lauf
                    SchedulerSettings.StartExecution(MigrationLogger);
                    WriteSchedulerSettings();

                    // false selects the manual path: seminar and event errors are exported singly
                    // first, then the remaining entries in batches per source.
                    ExportMissingDocuments(docList, false);

                    // Logdatei umbenennen
                    RenameErrorLog("NachtrafoManuell");


                    ResetMigrationInfoTexteToDefault();

                    // Statistik committen
                    SchedulerSettings.GetStatistics().CommitCurrentRun();
                    // This overload has no busy flag, so only a break request makes the run
                    // Paused.
                    SchedulerSettings.OnExecutionFinished(SchedulerSettings.BreakRequested
                        ? EnumMigrationState.Paused
                        : EnumMigrationState.Finished);
                }
                catch (MigrationException)
                {
                    // A MigrationException keeps the state already recorded in SchedulerSettings
                    // instead of forcing Broken.
                    SchedulerSettings.OnExecutionFinished(SchedulerSettings.MigrationState);
                }
                catch (Exception exc)
                {
                    if (exc.IsSystemException())
                        throw;

                    Tracer.Error(TraceCategory, exc);

                    SchedulerSettings.OnExecutionFinished(EnumMigrationState.Broken);
                }
                finally
                {
                    WriteSchedulerSettings();
                }
            }
        }

        /// <summary>
        /// Nachmigration - fehlgeschlagene Metadaten nachholen
        /// </summary>
        public void UpdateFinalMetaData()
        {
            // Re-runs the four metadata exports directly through _importExport, independent of the
            // MetaDataMigrationDone flag: ExportArpFromDocuments, ExportBuchungsvorschlaege,
            // ExportDocumentLinks, then ExportUsers.
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule1.UpdateFinalMetaData, null))
            {

                _importExport.ExportArpFromDocuments();
                _importExport.ExportBuchungsvorschlaege();
                _importExport.ExportDocumentLinks();
                _importExport.ExportUsers();
            }
        }

        /// <summary>
        /// Führt die eigentliche Migration durch.
        /// Zu Begin werden Meta-Daten exportiert, danach die Dokumente der angegebenen Quelle.
        /// </summary>
        /// <returns>TRUE, wenn der Export unterbrochen wurde; andernfalls FALSE</returns>
        private bool DoExport(DocumentSourceClassic documentSource)
        {
            // Exports one source under the migration lock. It sets the progress state, exports the
            // decoupled metadata once per migration, then runs ExportDocuments up to the highest
            // id the statistics know for that source. It returns the busy flag of ExportDocuments.
            // Any non-system exception is traced and rethrown as MigrationException, and the lock
            // is released in every case.
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule1.DoExport, $"{nameof(documentSource)}: {documentSource}"))
            {

                // Declared outside the try so the finally block can release it; it stays null only
                // if GetLock throws.
                ILock migrationLock = null;

                try
                {
                    var constraints = new LockConstraints
                    {
                        ApplicationPartId = 20
                    };

                    migrationLock = LockManager.GetLock(constraints);

                    // A failed lock breaks the migration off and returns false, so the caller's
                    // busy flag stays false; the finally block still releases the returned lock
                    // object.
                    if (migrationLock.LockResult.LockingResult.ResultType != LockingResultType.Success)
                    {
                        BreakMigration(EnumMigrationErrorCode.MigrationLockFail);
                        return false;
                    }

                    Tracer.Error(TraceCategory, "Start der Migration");

                    switch (documentSource)
                    {
                        case DocumentSourceClassic.CustomerClassicArchive:
                            EnumMigrationProgressState = EnumMigrationProgressState.MigrationArchiveRuns;
                            break;
                        case DocumentSourceClassic.CustomerClassic:
                            EnumMigrationProgressState = EnumMigrationProgressState.MigrationDocumentsRuns;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null);
                    }

                    // ------------------------------------------------------------------------------------
                    // Metadaten Migration - alle von DMS entkoppelten Daten
                    if (!SchedulerSettings.MetaDataMigrationDone)
                    {
                        // Runs once per migration: MetaDataMigrationDone is set afterwards and
                        // written below, so the second source in the same run and later runs skip
                        // it.
                        ExportUsers();
                        ExportDocumentLinks();
                        ExportArpFromDocuments();
                        ExportBuchungsvorschlaege();
                        SchedulerSettings.MetaDataMigrationDone = true;
                    }

                    WriteSchedulerSettings();

                    bool busy;
                    switch (documentSource)
                    {
                        case DocumentSourceClassic.CustomerClassicArchive:
                            // The stop id is the statistics' maximum document id for the source,
                            // so the pass covers everything known when it starts.
                            busy = ExportDocuments(SchedulerSettings.GetStatistics().MaxDocumentIdClassicArchiv, documentSource);
                            break;
                        case DocumentSourceClassic.CustomerClassic:
                            busy = ExportDocuments(SchedulerSettings.GetStatistics().MaxDocumentIdClassicBeleg, documentSource);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null);
                    }

                    // Reached whenever ExportDocuments returns, also after a break, so the
                    // progress is then shown as full.
                    MigrationController.SetProgress(HundredPercent);
                    WriteSchedulerSettings();
                    return busy;
                }
                catch (Exception exc)
                {
                    if (exc.IsSystemException())
                        throw;

                    Tracer.Error(TraceCategory, exc);

                    // Callers catch MigrationException to set the run state without tracing the
                    // error a second time.
                    throw new MigrationException();
                }
                finally
                {
                    // Lockobjekt wieder freigeben
                    if (migrationLock != null)
                    {
                        LockManager.ReleaseLock(migrationLock);
                    }
                }
            }
        }



        /// <summary>
        /// Exportiert ab dem StartId die Dokumente.
        /// </summary>
        /// <param name="stopId">Dokumente bis StopId. Haben sich während des Durchlaufs noch weitere Dokumente ergeben, werden diese auch noch migriert</param>
        /// <param name="documentSource"></param>
        /// <returns>TRUE, wenn der Export abgebrochen wird; andernfalls FALSE</returns>
        private bool ExportDocuments(int stopId, DocumentSourceClassic documentSource)
        {
            // Pipelines export and import. In each loop iteration it may start one new packet in a
            // free process slot, waits on the running processes, and imports the next packet in
            // order. The loop ends on a break request, or once the id window is exhausted and
            // every packet is imported.
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule1.ExportDocuments, null))
            {
                Tracer.Error(TraceCategory, "Export der Dokumente");
                bool busy = false;

                int startId;
                switch (documentSource)
                {
                    case DocumentSourceClassic.CustomerClassicArchive:
                        // The next id stored per source is the last one already handled, so the
                        // pass starts one above it; for example 500 gives startId 501.
                        startId = SchedulerSettings.NextDocumentIdClassicArchive + 1;
                        break;
                    case DocumentSourceClassic.CustomerClassic:
                        startId = SchedulerSettings.NextDocumentIdClassicBeleg + 1;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null);
                }


                // A ThreadCount of zero or less falls back to one export process; the array holds
                // one slot per process, with a null process while the slot is free.
                int numExportThreads = SchedulerSettings.ThreadCount > 0 ? SchedulerSettings.ThreadCount : 1;
                (Process exporter, int firstBlockId, int xmlFirstId)[] exportProcesses = new (Process, int, int)[numExportThreads]; //array of (process, id or null)

                EnumMigrationProgressState = EnumMigrationProgressState.VbsAbfragen;
                // Packet counter within this pass, starting at 1. Packet n covers ids startId +
                // blockSize*(n-1) up to startId + blockSize*n - 1, and its global number is
                // defaultStartPaketNr + n.
                int currentExportPaketNr = 1;
                // Packet numbers continue after the last packet found, so a new pass numbers its
                // packets after those of earlier runs.
                int defaultStartPaketNr = GetLastPaketNr();
                int blockSize = this.SchedulerSettings.BlockSize;
                // Global number of the next packet expected for import; packets are imported
                // strictly in this order.
                int currentImportPaketNr = defaultStartPaketNr;

                // Packets whose export is done but which are not yet imported; its size throttles
                // new exports.
                List<int> unImportedPakets = new List<int>();


                // currentExportPaketNr starts at 1 and only grows, so the loop ends only through
                // one of the break statements.
                while (currentExportPaketNr > 0)
                {
                    // With 4 threads this records the start of each group of packets at packets 1,
                    // 5, 9 and so on.
                    if ((currentExportPaketNr - 1) % numExportThreads == 0)
                        SchedulerSettings.LastBlockNumberStart = defaultStartPaketNr + currentExportPaketNr;

                    // Keep working while packets are queued, a process runs, or the next packet
                    // still starts inside the window. Example: startId 1, blockSize 100, stopId
                    // 1000 and 4 threads give the test 100n <= 1400. Packets up to n = 14 may run,
                    // reaching id 1400, which picks up documents created during the run.
                    if (unImportedPakets.Count != 0 || exportProcesses.Any(process => process.exporter != null) || startId + blockSize * currentExportPaketNr - 1 <= stopId + (blockSize * numExportThreads))
                    {
                        SchedulerSettings.GetStatistics().StartCurrentPass(blockSize * numExportThreads * 2);

                        var firstPaketExportedInThisSlot = false;
                        // New exports start only without a break request and while the current
                        // packet lies in the window.
                        if (!SchedulerSettings.BreakRequested && (startId + blockSize * currentExportPaketNr - 1 <= stopId + (blockSize * numExportThreads)))
                        {
                            for (int i = 0; i < exportProcesses.Length; i++)
                            {
                                // At most one packet is started per iteration, and only while the
                                // backlog does not exceed the thread count, which holds exports
                                // back when imports fall behind.
                                if (exportProcesses[i].exporter == null && unImportedPakets.Count <= numExportThreads)
                                {
                                    EnumMigrationProgressState = EnumMigrationProgressState.VbsAbfragen;
                                    // The XML metadata for the packet's id range must be written
                                    // before the process that exports its files is started.
                                    this._importExport.ExportDocumentXmlMetadata(startId + (blockSize * (currentExportPaketNr - 1)), blockSize, defaultStartPaketNr + currentExportPaketNr, documentSource);

                                    EnumMigrationProgressState = EnumMigrationProgressState.ExportDocumentsRuns;
                                    // The slot records the process and the packet's global number;
                                    // the third value is always 0 here.
                                    exportProcesses[i] = (this._importExport.ExportDocuments(defaultStartPaketNr + currentExportPaketNr, documentSource, this.SchedulerSettings), defaultStartPaketNr + currentExportPaketNr, 0);
                                    firstPaketExportedInThisSlot = true;
                                    break;
                                }
                            }
                        }
                        this.MigrationController.Processes = "Pakets in Queue: " + unImportedPakets.Count;
                        
                        // Waits on the running processes with a timeout one above the configured
                        // export timeout; the backlog list is handed along and is what the import
                        // step below works from.
                        ExportDocumentsWaitWhileProcessAlive(documentSource, exportProcesses, unImportedPakets, this.SchedulerSettings.TimeoutExportProcess + 1, false);



                        // Import when no new export was started in this iteration or the backlog
                        // is larger than the thread count, so exporting takes priority while the
                        // queue is short.
                        if (!firstPaketExportedInThisSlot || unImportedPakets.Count > numExportThreads)
                        {
                            // On success the expected packet number is incremented first, and the
                            // number it then holds is removed from the backlog.
                            if (ImportNextAvailablePaket(currentImportPaketNr, unImportedPakets, documentSource, blockSize))
                            {
                                currentImportPaketNr++;
                                unImportedPakets.Remove(currentImportPaketNr);
                            }
                        }


                        // On a break all running export processes are killed and the pass returns
                        // busy; packets still in the backlog stay unimported in this pass.
                        if (this.SchedulerSettings.BreakRequested)
                        {
                            busy = true;
                            KillAllExportProcesses(exportProcesses);
                            break;
                        }

                        // LastBlockNumber is the global number of the packet reached so far and is
                        // persisted together with the progress below.
                        this.SchedulerSettings.LastBlockNumber = (defaultStartPaketNr + currentExportPaketNr);
                        EnumMigrationProgressState = EnumMigrationProgressState.VbsAbfragen;
                        var percentProzessStatus = this.SchedulerSettings.GetProgress();
                        this.MigrationController.SetProgress(percentProzessStatus > HundredPercent ? HundredPercent : percentProzessStatus);
                        WriteSchedulerSettings();

                        // The counter advances only when a packet was actually started; otherwise
                        // the same packet is tried again in the next iteration.
                        if (firstPaketExportedInThisSlot)
                            currentExportPaketNr += 1;
                    }
                    else
                    {
                        // Reached only with an empty backlog, all slots free and the next packet
                        // beyond the window; the source then counts as done up to its maximum id.
                        switch (documentSource)
                        {
                            case DocumentSourceClassic.CustomerClassicArchive:
                                SchedulerSettings.NextDocumentIdClassicArchive = SchedulerSettings.GetStatistics().MaxDocumentIdClassicArchiv;
                                break;
                            case DocumentSourceClassic.CustomerClassic:
                                SchedulerSettings.NextDocumentIdClassicBeleg = SchedulerSettings.GetStatistics().MaxDocumentIdClassicBeleg;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null);
                        }

                        Tracer.Error(TraceCategory, "Count Exported Pakets: " + unImportedPakets.Count + " - running Processes?: " + this.IsAnyProcessAlive(exportProcesses));

                        //Check if all pakets have been imported and no exporter/importer is running
                        if (unImportedPakets.Count == 0 && !IsAnyProcessAlive(exportProcesses))
                        {
                            Tracer.Error(TraceCategory, $"Export/Import der {documentSource} abgeschlossen");
                            break;
                        }
                        
                    }
                    // Refreshed on every iteration so the statistics follow the document count
                    // while the pass runs.
                    this.SchedulerSettings.GetStatistics().CurrentDocumentCountDms = GetMediaFileCount();
                }

                // False when the window was exhausted, true only after a break request.
                return busy;
            }
        }

        /// <summary>
        /// Books packets as imported in groups and does nothing unless paketNr is a multiple of
        /// parallelitaet. It then handles the last parallelitaet packets: it pulls their error and
        /// change logs into the logger, counts paketSize documents each and advances the next id of
        /// the source by the same amount.
        /// </summary>
        private void SimulateImportDocuments(DocumentSourceClassic documentSource, int paketSize, int parallelitaet, int paketNr)
        {
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule1.SimulateImportDocuments, null))
            {
                // Example: parallelitaet 3 with paketNr 6 handles packets 4, 5 and 6, while
                // paketNr 5 returns at once; with parallelitaet 1, as in the single and list
                // exports, every packet qualifies and is handled alone.
                if (paketNr % parallelitaet != 0)
                    return;

                ISchedulerStatistics stats = SchedulerSettings.GetStatistics();

                Tracer.Error(TraceCategory, "    Simuliere Import der Dokumente");

                for (int i = parallelitaet; i >= 1; i--)
                {
                    MigrationLogger.ImportErrorLogFromPaket(paketNr - i + 1);
                    MigrationLogger.ImportChangeLogFromPaket(paketNr - i + 1);

                    // Each packet adds paketSize to both the pass count and the source's next id,
                    // so a call with paketSize 1 moves the next id by exactly 1.
                    stats.CurrentPassCurrentCount += paketSize;

                    switch (documentSource)
                    {
                        case DocumentSourceClassic.CustomerClassicArchive:
                            EnumMigrationProgressState = EnumMigrationProgressState.ImportDocumentsArchiveRuns;
                            SchedulerSettings.NextDocumentIdClassicArchive += paketSize;
                            break;
                        case DocumentSourceClassic.CustomerClassic:
                            EnumMigrationProgressState = EnumMigrationProgressState.ImportDocumentsRuns;
                            SchedulerSettings.NextDocumentIdClassicBeleg += paketSize;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null);
                    }

                    SchedulerSettings.GetStatistics().CurrentDocumentCountDms = GetMediaFileCount();
                    // Raised once per booked packet, after the document count has been refreshed.
                    SchedulerSettings.RaiseMigrationStepFinishedEvent();
                }
            }
        }

        /// <summary>
        /// Re-exports failed documents from the log under the migration lock. Automatic mode
        /// exports entry by entry. Manual mode first exports seminar and event errors singly, then
        /// hands the remaining entries per source to batched exports. Exceptions are not caught
        /// here: the lock is released in finally and the caller sets the run state.
        /// </summary>
        private void ExportMissingDocuments(List<MigrationLog> docList, bool automatischerNachtrafo)
        {
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule1.ExportMissingDocuments, null))
            {
                ILock migrationLock = null;

                try
                {
                    var constraints = new LockConstraints
                    {
                        ApplicationPartId = 20
                    };

                    migrationLock = LockManager.GetLock(constraints);

                    if (migrationLock.LockResult.LockingResult.ResultType != LockingResultType.Success)
                    {
                        Tracer.Error(TraceCategory, EnumMigrationErrorCode.MigrationLockFail + " - " + migrationLock.LockResult.GetConflicts());
                        BreakMigration(EnumMigrationErrorCode.MigrationLockFail);
                        return;
                    }

                    // An existing blacklist file is deleted before the retry starts.
                    if (BlacklistFilepath != null)
                    {
                        File.Delete(BlacklistFilepath);
                    }

                    if (automatischerNachtrafo)
                    {
                        // Fehlerhafte Seminare, Veranstaltungen und DocNrs exportieren
                        foreach (var entry in docList)
                        {
                            // After a break request the loop keeps iterating but exports nothing
                            // more.
                            if (!SchedulerSettings.BreakRequested)
                            {
                                if (!entry.ExcludeFromMigration)
                                {
                                    // Only entries that AllowedForNachtrafo accepts are retried;
                                    // each leaves the error list before its single-document
                                    // export.
                                    if (AllowedForNachtrafo(entry))
                                    {
                                        MigrationLogger.RemoveFromErrorList(entry);
                                        // DocNr Migration
                                        ExportSingleDocument(entry.DokNr, GetDocumentSourceFromMigrationLogEntry(entry, SchedulerSettings), true, this.SchedulerSettings.TimeoutExportNachtrafoProcess, this.SchedulerSettings);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // CurrentPassCurrentCount wird auf 0 gesetzt
                        SchedulerSettings.SetCurrentProgressForList(docList.Count, 0);

                        // Seminare und Veranstaltungen/Vorträge exportieren
                        List<MigrationLog> filteredDocList = docList.FindAll(entry => entry.FehlerNummer == EnumFehlerNummer.SeminarNotFound || entry.FehlerNummer == EnumFehlerNummer.VeranstaltungNotFound);
                        // DeltaMigrationRunning is switched off around these single exports and
                        // restored afterwards, so they run with the flag off even inside a delta
                        // run.
                        bool tempMetaDataRun = SchedulerSettings.DeltaMigrationRunning;
                        SchedulerSettings.DeltaMigrationRunning = false;
                        foreach (var entry in filteredDocList)
                        {
                            if (SchedulerSettings.BreakRequested)
                            {
                                break;
                            }
                            if (!entry.ExcludeFromMigration)
                            {
                                MigrationLogger.RemoveFromErrorList(entry);
                                ExportSingleDocument(entry.DokNr, GetDocumentSourceFromMigrationLogEntry(entry, SchedulerSettings), true, this.SchedulerSettings.TimeoutExportNachtrafoProcess, this.SchedulerSettings);
                            }
                        }
                        this.SchedulerSettings.DeltaMigrationRunning = tempMetaDataRun;

                        // Ausgabeliste reduzieren
                        filteredDocList = docList.FindAll(entry => entry.FehlerNummer != EnumFehlerNummer.SeminarNotFound && entry.FehlerNummer != EnumFehlerNummer.VeranstaltungNotFound);

                        //-----------------------------------
                        // Handakten
                        ExportMissingDocumentsForAchiv(filteredDocList, DocumentSourceClassic.CustomerClassicArchive);

                        //-----------------------------------
                        // Arbeitsergebnisse
                        ExportMissingDocumentsForAchiv(filteredDocList, DocumentSourceClassic.CustomerClassic);
                    }

                    // Counts are refreshed after either mode, for display.
                    DmsReadDocumentCounts();
                }
                finally
                {
                    // Lockobjekt wieder freigeben
                    if (migrationLock != null)
                    {
                        LockManager.ReleaseLock(migrationLock);
                    }
                }

            }
        }

        /// <summary>
        /// Exports one document id as its own packet. Its number is the last packet plus one,
        /// stored in both LastBlockNumber and LastBlockNumberStart. Metadata is written for a block
        /// of size 1 starting at the id, the files are exported only when exportFiles is set, and
        /// the packet is then booked as imported.
        /// </summary>
        private void ExportSingleDocument(int startId, DocumentSourceClassic documentSource, bool exportFiles, int timeoutExportProcess, ISchedulerSettings schedulerSettings)
        {

            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule1.ExportSingleDocument, null))
            {

                (Process exporter, int firstId, int xmlFirstId)[] exportProcess = new (Process, int, int)[1]; //array of (process, id or null)
                List<int> unImportedPakets = new List<int>();

                //nur einmal neu von letzten Export holen, da nicht mehr alle Pakete Migrationsunrelevant sind
               var firstBlockId = (this.SchedulerSettings.LastBlockNumber = GetLastPaketNr() + 1);

                this.SchedulerSettings.LastBlockNumberStart = firstBlockId;

                EnumMigrationProgressState = EnumMigrationProgressState.VbsAbfragen;
                this._importExport.ExportDocumentXmlMetadata(startId, 1, firstBlockId, documentSource);

                // The measured export duration covers only the file export; the metadata step
                // above is not counted, and with exportFiles false almost nothing is added.
                var durationExportStart = DateTime.Now;

                if (exportFiles)
                {
                    EnumMigrationProgressState = EnumMigrationProgressState.ExportDocumentsRuns;
                    exportProcess[0] = (this._importExport.ExportDocuments(firstBlockId, documentSource, schedulerSettings, timeoutExportProcess), firstBlockId, 0);

                    this.MigrationController.Processes = "Export Single " + documentSource.ToString() + startId.ToString();
                    ExportDocumentsWaitWhileProcessAlive(documentSource, exportProcess, unImportedPakets, timeoutExportProcess + 1, true);
                }

                this.SchedulerSettings.GetStatistics().GetCurrentRun().DurationExport += DateTime.Now - durationExportStart;

                WriteSchedulerSettings();

                // paketSize 1 and parallelitaet 1 make SimulateImportDocuments book exactly this
                // packet; the next ids of the sources are kept as they were before the booking.
                var nextIdArchive = SchedulerSettings.NextDocumentIdClassicArchive;
                var nextIdBeleg = SchedulerSettings.NextDocumentIdClassicBeleg;
                SimulateImportDocuments(documentSource, 1, 1, firstBlockId);
                SchedulerSettings.NextDocumentIdClassicArchive = nextIdArchive;
                SchedulerSettings.NextDocumentIdClassicBeleg = nextIdBeleg;

                this.SchedulerSettings.GetStatistics().CurrentDocumentCountDms = GetMediaFileCount();
                // GetProgress can exceed 100 and is clipped before display.
                var percentProzessStatus = this.SchedulerSettings.GetProgress();
                this.MigrationController.SetProgress(percentProzessStatus > HundredPercent ? HundredPercent : percentProzessStatus);
            }
        }

        /// <summary>
        /// Batches the remaining failed entries of one source. GetFilteredDocumentList keeps the
        /// entries for documentSource, and every GetBlockSize entries are exported as one packet by
        /// ExportDocumentIdList. Example: a block size of 50 and 120 entries flush after entries 50
        /// and 100 and at the last entry, 120.
        /// </summary>
        private void ExportMissingDocumentsForAchiv(List<MigrationLog> docList, DocumentSourceClassic documentSource)
        {
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule1.ExportMissingDocumentsForAchiv, null))
            {

                List<MigrationLog> filteredDocList = GetFilteredDocumentList(docList, documentSource);
                List<MigrationLog> queueDocList = new List<MigrationLog>();

                // Batch size for one packet, taken from GetBlockSize.
                int parallelitaet = GetBlockSize();

                // Neuer Ansatz Paketweises abarbeiten = schnellere Fehlerbehebung und schneller zu sehen was funktioniert
                for (int f = 0; f < filteredDocList.Count; f++)
                {
                    // Queueliste befüllen
                    queueDocList.Add(filteredDocList[f]);

                    // Fehler für den Nachtrafo in temporäre Tabelle übertragen
                    // und gleichzeitig als fehlerhaft dokumentiert, damit bei einem
                    // Abbruch diese Dokumente für den automatischen Nachtrafo nicht exportiert werden
                    MigrationLogger.InsertErrorLogInErrorLogTemp(filteredDocList[f]);

                    // Fehler aus der Ausgabetabelle bzw. Liste entfernen
                    MigrationLogger.RemoveFromErrorList(filteredDocList[f]);

                    // Parallele Threads abdecken
                    if ((f > 0 && (f + 1) % parallelitaet == 0) || filteredDocList.Count - 1 == f)
                    {
                        try
                        {
                            // A whole batch runs in one export process, which gets six times the
                            // single-document retry timeout.
                            ExportDocumentIdList(queueDocList, documentSource, true, this.SchedulerSettings.TimeoutExportNachtrafoProcess * 6, this.SchedulerSettings);

                            // CurrentPassCurrentCount neu berechnen
                            SchedulerSettings.SetCurrentProgressForList(docList.Count, f);

                            // The progress set just above is measured against the full list passed
                            // in, both sources included, at position f.
                            queueDocList.Clear();

                            // The temporary error log is cleared only after the batch exported
                            // without an exception.
                            MigrationLogger.ClearErrorListTemp();

                            // A break request stops further batches, and so does an excluded entry
                            // at the end of a batch.
                            if (SchedulerSettings.BreakRequested || filteredDocList[f].ExcludeFromMigration)
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // On failure the batch entries are put back into the error list and
                            // the exception propagates, ending ExportMissingDocuments.
                            Tracer.Error(TraceCategory, ex);

                            // Wenn ein unerwarteter Fehler auftritt --> Fehlerliste wieder auffüllen
                            MigrationLogger.InsertInErrorLogList(queueDocList);

                            throw;
                        }
                    }
                }

                // Progress is set to complete after the loop, also when it ended on a break.
                SchedulerSettings.SetCurrentProgressForList(docList.Count, docList.Count);
            }
        }

        /// <summary>
        /// Works like ExportSingleDocument, but all log entries of the list are written into one
        /// packet. When ExportDocumentListXmlMetadata returns false, the method returns before the
        /// file export, the settings write and the import booking. Only the new packet numbers are
        /// left set.
        /// </summary>
        private void ExportDocumentIdList(List<MigrationLog> docList, DocumentSourceClassic documentSource, bool exportFiles, int timeoutExportProcess, ISchedulerSettings schedulerSettings)
        {
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule1.ExportDocumentIdList, null))
            {


                (Process exporter, int firstId, int xmlFirstId)[] exportProcess = new (Process, int, int)[1]; //array of (process, id or null)
                List<int> unImportedPakets = new List<int>();

                //nur einmal neu von letzten Export holen, da nicht mehr alle Pakete Migrationsunrelevant sind
                var firstBlockId = (this.SchedulerSettings.LastBlockNumber = GetLastPaketNr() + 1);

                this.SchedulerSettings.LastBlockNumberStart = firstBlockId;

                EnumMigrationProgressState = EnumMigrationProgressState.VbsAbfragen;

                if (this._importExport.ExportDocumentListXmlMetadata(firstBlockId, documentSource, docList) == false)
                    return;

                var durationExportStart = DateTime.Now;

                if (exportFiles)
                {
                    EnumMigrationProgressState = EnumMigrationProgressState.ExportDocumentsRuns;
                    exportProcess[0] = (this._importExport.ExportDocuments(firstBlockId, documentSource, schedulerSettings, timeoutExportProcess), firstBlockId, 0);

                    this.MigrationController.Processes = "Export Single " + documentSource.ToString();
                    ExportDocumentsWaitWhileProcessAlive(documentSource, exportProcess, unImportedPakets, timeoutExportProcess + 1, true);
                }

                this.SchedulerSettings.GetStatistics().GetCurrentRun().DurationExport += DateTime.Now - durationExportStart;

                WriteSchedulerSettings();

                // The whole list is booked as one packet of size 1, so progress and the source's
                // next id advance by 1 regardless of the list length.
                SimulateImportDocuments(documentSource, 1, 1, firstBlockId);

                this.SchedulerSettings.GetStatistics().CurrentDocumentCountDms = GetMediaFileCount();
                var percentProzessStatus = this.SchedulerSettings.GetProgress();
                this.MigrationController.SetProgress(percentProzessStatus > HundredPercent ? HundredPercent : percentProzessStatus);
            }
        }

        /// <summary>
        /// Exportiert ab dem letzten Migrationslauf die Dokumente.
        /// </summary>
        private void ExportDelta()
        {
            // Runs the documents changed since the last run through the list export. It refuses to
            // start without a recorded migration start time or when delta runs are not allowed.
            // DeltaMigrationLastRun advances to this run's start only when the state after the run
            // is Finished.
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule1.ExportDelta, null))
            {

                try
                {
                    if (SchedulerSettings.StartTimeMigration == DateTime.MinValue || !SchedulerSettings.IsDeltaMigrationAllowed)
                    {
                        BreakMigration(EnumMigrationErrorCode.InvalidDateDelta);
                        return;
                    }

                    // The flag is cleared again on every exit path by the finally block.
                    SchedulerSettings.DeltaMigrationRunning = true;
                    SchedulerSettings.DeltaMigrationLastStart = DateTime.Now;

                    // GetDeltaDocuments supplies the changed documents as log entries; their count
                    // is kept for the statistics.
                    List<MigrationLog> deltaDocList = GetDeltaDocuments();
                    SchedulerSettings.DeltaMigrationLastRunIdsCount = deltaDocList.Count;

                    // Export(list) handles its own errors and sets the final state, so the checks
                    // below read the state it left.
                    Export(deltaDocList);

                    // The error count is recorded only when the run set no error code.
                    if (SchedulerSettings.MigrationErrorCode == EnumMigrationErrorCode.None)
                    {
                        // Anzahl der Fehler ermitteln
                        SchedulerSettings.DeltaMigrationLastErrorLogCount = MigrationLogger.DocumentErrorList.Count;
                    }
                    else
                    {
                        string pausiert = SchedulerSettings.MigrationState == EnumMigrationState.Paused ? "pausiert" : "abgebrochen";
                        Tracer.Error(TraceCategory, "DeltaMigration " + pausiert);
                    }

                    SchedulerSettings.DeltaMigrationRunning = false;

                    // Anzahl ermitteln, zur Info
                    DmsReadDocumentCounts();

                    // Statistik committen
                    SchedulerSettings.NextDocumentIdClassicArchive = SchedulerSettings.GetStatistics().MaxDocumentIdClassicArchiv;
                    // Both next ids jump to the maximum ids counted just before, so the next
                    // regular pass starts after them.
                    SchedulerSettings.NextDocumentIdClassicBeleg = SchedulerSettings.GetStatistics().MaxDocumentIdClassicBeleg;

                    // Logdatei umbenennen
                    RenameErrorLog("MigrateDelta");

                    // DeltaMigrationLastStart nur setzen, falls delta-run bis zum Schluß durchgelaufen ist (unterbrochene Durchläufe der nächsten Module sollen nicht diese eintragen)
                    if (SchedulerSettings.MigrationState == EnumMigrationState.Finished)
                    {
                        SchedulerSettings.DeltaMigrationLastRun = SchedulerSettings.DeltaMigrationLastStart;
                    }

                    Tracer.Error(TraceCategory, "DeltaMigration beendet");
                }
                catch (Exception exc)
                {
                    if (exc.IsSystemException())
                        throw;

                    Tracer.Error(TraceCategory, exc);

                    // Non-system errors mark the run Broken; on this path the next ids and
                    // DeltaMigrationLastRun are not updated.
                    SchedulerSettings.OnExecutionFinished(EnumMigrationState.Broken);
                }
                finally
                {

                    SchedulerSettings.DeltaMigrationRunning = false;
                    WriteSchedulerSettings();
                }
            }
        }


        /// <summary>
        /// Deletes every file directly in ExportPath; subfolders are left untouched.
        /// </summary>
        private void CleanExportPath()
        {
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule1.CleanExportPath, null))
            {


                DeleteFiles(ExportPath, SearchOption.TopDirectoryOnly, false, new[] { "*.*" });
            }
        }

        #endregion Methoden
    }
}
