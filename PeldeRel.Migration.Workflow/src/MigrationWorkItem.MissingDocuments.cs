/*
 * Re-migrates documents that the migration logger lists as failed, and does a few side tasks on
 * settings and folders. MigrateAllMissingDocuments reads the error list with duplicates removed
 * and passes it to Migrate. MigrateMissingDocuments holds a lock while it runs. It either exports
 * eligible entries one at a time, or it exports orphaned entries singly and then the rest in
 * blocks per document source through MigrateMissingDocumentsForAchiv. All of these share
 * SchedulerSettings, for break requests, progress and flags, and the MigrationLogger error lists,
 * which entries leave before export and rejoin if a block fails.
 */
using System;
using System.Text;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.PresentationModel;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlClient;
using Torderel.Framework.Logging;
using PeldeRel.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Data;
using Torderel.ConfigDB;
using PeldeRel.Business.Indexing;
using PeldeRel.Business;
using PeldeRel.DmsMigration.WPF;
using PeldeRel.Business.Exceptions;
using PeldeRel.ModelNamespace;
using PeldeRel.MigrationImport;
using PeldeRel.Business.Cache;
using Torderel.ConfigDB.Interfaces;
using PeldeRel.Base.Interface.OpCodes.Migration.Workflow;
using PeldeRel.Interface.Exceptions;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.Interface.Data;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.HelperLibrary.Interface.Recorder;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.PlugIn.Bo.Interface;
using PeldeRel.Migration.Workflow.Services;
using PeldeRel.Business.Interface;
using System.Diagnostics.CodeAnalysis;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.Modelling.Services;
using PeldeRel.Migration.Interface.Exceptions;
using PeldeRel.ExtensionTypes;
using Torderel.Framework.FileSystem;
using PeldeRel.Business.Documents;
using PeldeRel.Business.Search;
using PeldeRel.CachingService;

namespace PeldeRel.Migration.Workflow {
	public partial class MigrationWorkItem : UIWorkItem, IMigrationWorkItem {

		/// <summary>
		/// Every path runs under one lock from LockManager. The finally block releases the lock
		/// whenever GetLock returned an object, which includes the early return after a failed
		/// lock. The blacklist file is deleted and the database size is checked only once the lock
		/// has succeeded.
		/// </summary>
		private void MigrateMissingDocuments(List<MigrationLog> docList, bool automatischerNachtrafo) {
			using (DmsRecorder.RecordScope(Reasons.BusinessCritical, MigrationWorkItemModule1.MigrateMissingDocuments)) {
				ILock lockObject = null;
				try {
					LockConstraints lockConstraints = new LockConstraints { ApplicationPartId = 20 };
					lockObject = LockManager.GetLock(lockConstraints);
					if (lockObject.LockResult.LockingResult.ResultType != LockingResultType.Success) {
						Tracer.Error("PeldeRel.Migration", EnumMigrationErrorCode.Datenbanksperrung.ToString() + " - " + lockObject.LockResult.GetConflicts());
						BreakMigration(EnumMigrationErrorCode.Datenbanksperrung);
						return;
					}

					if (BlacklistFilepath != null) {
						File.Delete(BlacklistFilepath);
					}
					CheckDbSizeAndIncreaseIfNeeded();

					// In the automatic run a break request does not leave the loop early; each
					// remaining entry is skipped by continue. Each entry is taken off the error
					// list before its single export.
					if (automatischerNachtrafo) {
						foreach (MigrationLog migrationLog in docList) {
							if (SchedulerSettings.BreakRequested || migrationLog.ExcludeFromMigration)
								continue;

							if (!AllowedForNachtrafo(migrationLog))
								continue;

							MigrationLogger.RemoveFromErrorList(migrationLog);

							var documentSource = GetDocumentSourceFromMigrationLogEntry(migrationLog, SchedulerSettings);

							// kein Blockmodus beim Runterfahren, damit die DB nicht endlos wächst
							// The old document's booking keeps the next ids of the sources as they were.
							var nextIds = (SchedulerSettings.NextDocumentIdClassicArchive, SchedulerSettings.NextDocumentIdClassicBeleg, SchedulerSettings.NextDocumentIdClassicKammer);
							ExportImportSingleDocument(migrationLog.DokNr, documentSource, true,
							 SchedulerSettings.TimeoutExportNachtrafoProcess, SchedulerSettings);
							(SchedulerSettings.NextDocumentIdClassicArchive, SchedulerSettings.NextDocumentIdClassicBeleg, SchedulerSettings.NextDocumentIdClassicKammer) = nextIds;
						}
						// Counts are refreshed and the method returns here, so the block-wise part
						// below never runs in the automatic case.
						DmsReadDocumentCounts();
						return;
					}

					SchedulerSettings.SetCurrentProgressForList(docList.Count, 0);
					// Entries with no master or a faulty master are exported one at a time before
					// any block export.
					var orphanedList = docList.FindAll(entry => entry.FehlerNummer == EnumFehlerNummer.kein_Master_vorhanden || entry.FehlerNummer == EnumFehlerNummer.Master_fehlerhaft);
					// Delta migration is switched off for the single exports, and its earlier
					// value is put back once the loop ends.
					var wasDeltaMigrationRunning = SchedulerSettings.DeltaMigrationRunning;
					SchedulerSettings.DeltaMigrationRunning = false;
					foreach (var migrationLog in orphanedList) {
						if (SchedulerSettings.BreakRequested)
							break;

						if (migrationLog.ExcludeFromMigration)
							continue;

						MigrationLogger.RemoveFromErrorList(migrationLog);
						ExportImportSingleDocument(migrationLog.DokNr, GetDocumentSourceFromMigrationLogEntry(migrationLog, SchedulerSettings), true,
							SchedulerSettings.TimeoutExportNachtrafoProcess, SchedulerSettings);
					}
					SchedulerSettings.DeltaMigrationRunning = wasDeltaMigrationRunning;
					// The remaining entries are exported in blocks, once for each source chosen
					// below. Each call keeps only the entries whose Beleg flag matches that
					// source, so under ImportKammer entries with Beleg set are not exported here.
					orphanedList = docList.FindAll(entry => entry.FehlerNummer != EnumFehlerNummer.kein_Master_vorhanden &&
						entry.FehlerNummer != EnumFehlerNummer.Master_fehlerhaft);
					// Migration von Kammerbilder
					if (SchedulerSettings.ImportKammer)
						MigrateMissingDocumentsForAchiv(orphanedList, DocumentSourceClassic.DmsKammer);
					else {
						// Migration von Firmenbildern
						if (SchedulerSettings.ImportUnternehmen) {
							// The first call takes the entries without Beleg and the second takes
							// those with Beleg, so every entry is exported at most once.
							MigrateMissingDocumentsForAchiv(orphanedList, DocumentSourceClassic.DmsImportUnternehmen);
							MigrateMissingDocumentsForAchiv(orphanedList, DocumentSourceClassic.DmsBeleg);
						}
						else {
							// Migration von DMS-Archiv-Dokumenten
							MigrateMissingDocumentsForAchiv(orphanedList, DocumentSourceClassic.DmsArchiv);
							// Migration von DMS-Beleg-Dokumenten
							MigrateMissingDocumentsForAchiv(orphanedList, DocumentSourceClassic.DmsBeleg);
						}
					}

					DmsReadDocumentCounts();
				}
				finally {
					if (lockObject != null)
						LockManager.ReleaseLock(lockObject);
				}
			}
		}
		
		/// <summary>
		/// Beleg takes precedence, then Kammer, then Unternehmen, and Archiv is the fallback. For
		/// example, with Beleg false, ImportKammer false and ImportUnternehmen true, the result is
		/// DmsImportUnternehmen.
		/// </summary>
		private static DocumentSourceClassic GetDocumentSourceFromMigrationLogEntry(MigrationLog migrationLog, ISchedulerSettings schedulerSettings)
			=> migrationLog.Beleg ? DocumentSourceClassic.DmsBeleg : schedulerSettings.ImportKammer ? DocumentSourceClassic.DmsKammer :
			schedulerSettings.ImportUnternehmen ? DocumentSourceClassic.DmsImportUnternehmen : DocumentSourceClassic.DmsArchiv;

		/// <summary>
		/// Only entries with no master qualify for the automatic run; entries whose master is
		/// faulty are left for the block path.
		/// </summary>
		private static bool AllowedForNachtrafo(MigrationLog migrationLog) => migrationLog.FehlerNummer == EnumFehlerNummer.kein_Master_vorhanden;

		/// <summary>
		/// Each entry is copied to the temporary error log and taken off the error list before its
		/// block is exported. A block is sent when i &gt; 0 and (i + 1) is a multiple of blockSize,
		/// or at the last entry, because &amp;&amp; binds tighter than ||. With blockSize 3 and 7
		/// entries, blocks are sent at i = 2, 5 and 6. With blockSize 1 the first block holds two
		/// entries, since i = 0 is not sent on its own.
		/// </summary>
		private void MigrateMissingDocumentsForAchiv(List<MigrationLog> docList, DocumentSourceClassic documentSource) {
			if (SchedulerSettings.BreakRequested)
				return;

			using (DmsRecorder.RecordScope(Reasons.BusinessCritical, MigrationWorkItemModule1.MigrateMissingDocumentsForAchiv)) {
				List<MigrationLog> FehlerDokList = GetFilteredDocumentList(docList, documentSource);
				List<MigrationLog> tempDocIdList = new List<MigrationLog>();
				int blockSize = GetBlockSize();

				for (int i = 0; i < FehlerDokList.Count; i++) {

					tempDocIdList.Add(FehlerDokList[i]);
					MigrationLogger.InsertErrorLogInErrorLogTemp(FehlerDokList[i]);
					MigrationLogger.RemoveFromErrorList(FehlerDokList[i]);
					if (i > 0 && (i + 1) % blockSize == 0 || FehlerDokList.Count - 1 == i) {
						try {
							// A block export gets six times the timeout that a single-document
							// export gets.
							ExportImportDocumentIdList(tempDocIdList, documentSource, true, SchedulerSettings.TimeoutExportNachtrafoProcess * 6, SchedulerSettings);
							// The total passed here is the unfiltered docList count, while i
							// indexes the filtered list.
							SchedulerSettings.SetCurrentProgressForList(docList.Count, i);
							tempDocIdList.Clear();
							MigrationLogger.ClearErrorListTemp();
							// The break check runs only after a block is exported, and it reads
							// ExcludeFromMigration only from the last entry of that block.
							if (SchedulerSettings.BreakRequested || FehlerDokList[i].ExcludeFromMigration)
								break;
						}
						catch (Exception ex) {
							// On failure the current block goes back into the error list and the
							// exception is rethrown, so the caller's finally still releases the
							// lock.
							Tracer.Error("PeldeRel.Migration", ex);
							MigrationLogger.InsertInErrorLogList(tempDocIdList);
							throw;
						}
					}
				}
				SchedulerSettings.SetCurrentProgressForList(docList.Count, docList.Count);
			}
		}

		private int GetBlockSize() {
			// The block size is a quarter of the configured BlockSize, capped at 200 and raised to
			// at least 1. BlockSize 1000 gives 200, 400 gives 100 and 3 gives 1.
			int blockSize = SchedulerSettings.BlockSize / 4 > 200 ? 200 : SchedulerSettings.BlockSize / 4;
			if (blockSize == 0)
				blockSize = 1;
			return blockSize;
		}

		/// <summary>
		/// For DmsBeleg this keeps the entries with Beleg set, and for any other source it keeps
		/// the entries without it, in their original order.
		/// </summary>
		private static List<MigrationLog> GetFilteredDocumentList(List<MigrationLog> docList, DocumentSourceClassic documentSource) {
			using (DmsRecorder.RecordScope(Reasons.BusinessCritical, MigrationWorkItemModule1.GetFilteredDocumentList)) {
				List<MigrationLog> FehlerDokList = new List<MigrationLog>();
				foreach (MigrationLog migrationLog in docList) {
					if (documentSource == DocumentSourceClassic.DmsBeleg) {
						if (migrationLog.Beleg)
							FehlerDokList.Add(migrationLog);
					}
					else if (!migrationLog.Beleg) {
						FehlerDokList.Add(migrationLog);
					}
				}
				return FehlerDokList;
			}
		}

		public void MigrateAllMissingDocuments() {
			using (DmsRecorder.RecordScope(Reasons.BusinessCritical, MigrationWorkItemModule1.MigrateAllMissingDocuments)) {
				Migrate(ReadMissingDocs());
			}
		}

		private List<MigrationLog> ReadMissingDocs() {
			using (DmsRecorder.RecordScope(Reasons.BusinessCritical, MigrationWorkItemModule1.ReadMissingDocs)) {
				List<MigrationLog> missingDocs = new List<MigrationLog>();
				HashSet<Guid> alreadyExists = new HashSet<Guid>();
				MigrationLogger.DocumentErrorList.ForEach(log => {
					// Only the first entry per UniqueDocId is kept, and the order is preserved.
					// Entries with an empty Guid are all kept, so ids A, A, Empty, Empty give A,
					// Empty, Empty.
					if (!alreadyExists.Contains(log.UniqueDocId) || log.UniqueDocId == Guid.Empty) {
						alreadyExists.Add(log.UniqueDocId);
						missingDocs.Add(log);
					}
				});

				return missingDocs;
			}
		}

		/// <summary>
		/// Lädt die globalen Importverzeichnis-Einstellungen.
		/// </summary>
		private void ImportGlobalImportFolderSettings() {
			using (DmsRecorder.RecordScope(Reasons.BusinessCritical, MigrationWorkItemModule1.ImportGlobalImportFolderSettings)) {
				// The progress state is set before the load, and any failure is only traced, so
				// the calling migration goes on.
				EnumMigrationProgressState = EnumMigrationProgressState.LADE_IMPORTVERZEICHNIS_EINSTELLUNGEN;
				Tracer.Error("PeldeRel.Migration", "Globales Importverzeichnis einspielen");
				try {
					_importExport.ImportGlobalImportFolderSettings();
				}
				catch (Exception ex) {
					Tracer.Error("PeldeRel.Migration", "Beim Einspielen des globalen Importverzeichnisses ist ein Fehler aufgetreten: " + ex.Message);
				}
			}
		}

		/// <summary>
		/// The "import" subfolder is deleted from every available data directory of component
		/// K0005100 whose Id differs from the active one, compared case-insensitively in the
		/// current culture. A failure for which IsSystemException is false is traced and the loop
		/// goes on with the next directory; any other exception propagates.
		/// </summary>
		public void DeleteImportPathInNotActiveDataPaths() {
			using (DmsRecorder.RecordScope(Reasons.BusinessCritical, MigrationWorkItemModule1.DeleteImportPathInNotActiveDataPaths)) {
				var activeDataDir = GetActiveDataDirectory();
                var availableDirs = ConfigDbManager.ConfigDB.GetComponent("K0005100").GetDataCategory("DATA").GetAvailableDirectories();
				foreach (var availableDir in availableDirs) {
					//Delete import folder from not active data directory
					if (!availableDir.Id.Equals(activeDataDir.Id, StringComparison.CurrentCultureIgnoreCase)) {
						try {
							DeleteDirectory(Path.Combine(availableDir.Path, "import"));
						}
						catch (Exception ex) when (!ex.IsSystemException()) {
							Tracer.Error("PeldeRel.Migration", "Beim Löschen des Importverzeichnisses " + availableDir.Path + " ist ein Fehler aufgetreten: " + ex.Message);
						}
					}
				}
			}

		}

		private void ResetDbConnection() {
			using (DmsRecorder.RecordScope(Reasons.BusinessCritical, MigrationWorkItemModule1.IsDbConnectionOk)) {
				//get the connection controller and reset the connections
				var connectionController = Services.Get<IConnectionController>(true);
				connectionController.ResetConnections();
			}
		}

		/// <summary>
		///  Diese Methode überträgt das Feldmapping in die XML-Datei.
		/// </summary>
		public void TransferFieldMapping() {
			using (DmsRecorder.RecordScope(Reasons.BusinessCritical, MigrationWorkItemModule1.TransferFieldMapping)) {
        const string oldFileName = "IndFieldsMapping.xml";

        // check if new file exists
        string newFileIndFieldsMapXmlPath = Path.Combine(SettingsPath, oldFileName);
				// An existing target file is never overwritten, so the copy happens at most once.
				if (File.Exists(newFileIndFieldsMapXmlPath)) {
					return;
				}

        // The source folder is the active directory of the DATA category of component K0000264.
        // The file keeps its name when it is copied into SettingsPath.
        var sourceFolder = ConfigDbManager.ConfigDB.GetComponent("K0000264")
          .GetDataCategory("DATA").GetActiveDirectory().Path;

        // check if old file exists
        var oldPath = Path.Combine(sourceFolder, oldFileName);
				if (!File.Exists(oldPath)) {
					return; // if old file not exists end the task
				}

				// With overwrite set to false, File.Copy throws if the target appears between the
				// existence check and the copy.
				File.Copy(oldPath, newFileIndFieldsMapXmlPath, false);
			}
		}

		private static void StoreMapping(IDictionary<string, FieldMappingEntry> mappingDict, string fileName) {
			// The dictionary is wrapped in a FieldMappingList and serialized as UTF-8 XML, and any
			// existing file is replaced because append is false.
			var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(FieldMappingList<string, FieldMappingEntry>));
			using (var sw = new StreamWriter(fileName, false, Encoding.UTF8)) {
				xmlSerializer.Serialize(sw, new FieldMappingList<string, FieldMappingEntry>(mappingDict));
			}
		}
	}
	/// <summary>
	/// Maximal Document Klassisch
	/// </summary>
	public class MaxDocumentIdsClassic
	{
		/// <summary>
		/// Max Archiv-DocId
		/// </summary>
		public int Archiv { get; set; }
		/// <summary>
		/// Max Beleg-DocId
		/// </summary>
		public int Beleg { get; set; }
		/// <summary>
		/// Max Kammer-DocId
		/// </summary>
		public int Kammer { get; set; }
		/// <summary>
		/// Anzahl Kammer-Dokumente
		/// </summary>
		public int KammerCount { get; set; } = 0;
		/// <summary>
		/// Anzahl Dokumente
		/// </summary>
		public int DocumentCount { get; set; } = 0;
		/// <summary>
		/// Anzahl Beleg-Dokumente
		/// </summary>
		public int BelegCount { get; set; } = 0;

		/// <summary>
		/// string
		/// </summary>
		/// <returns></returns>
		public override string ToString() => string.Format(System.Globalization.CultureInfo.CurrentCulture, "I_Archiv - {0}; I_Beleg - {1}; I_Kammer - {2}", Archiv, Beleg, Kammer);
	}
}
