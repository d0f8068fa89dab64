/*
 * Migrates documents from the classic archive in numbered packets. Each packet's metadata is
 * exported, then an external ExportDocuments process is started to copy its files. Up to
 * ThreadCount such processes run in a slot array, and finished packet numbers wait in a list until
 * they can be imported strictly in ascending order. A wait routine kills processes that hang, and
 * it watches for fatal error marker files. BreakMigration records an error code and message and
 * throws MigrationException to end the run. SchedulerSettings holds the resume position, progress
 * and statistics, and WriteSchedulerSettings persists it after almost every step so a stopped run
 * can continue.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PeldeRel.Administration;
using PeldeRel.Administration.Implementation;
using PeldeRel.Administrationdataservice;
using PeldeRel.AppV;
using PeldeRel.Base.AccessRights;
using PeldeRel.Base.Interface;
using PeldeRel.Base.Interface.OpCodes.Migration.Workflow;
using PeldeRel.Base.Interface.Reporting;
using PeldeRel.Base.Interface.Security;
using PeldeRel.Business;
using PeldeRel.Business.Administration;
using PeldeRel.Business.Archiving;
using PeldeRel.Business.Classification;
using PeldeRel.Business.Indexing;
using PeldeRel.Business.Retrieval;
using PeldeRel.Business.Revision;
using PeldeRel.Business.Workflow;
using PeldeRel.Component;
using PeldeRel.DataBaseAccess;
using PeldeRel.Datenqualitaet.Interface;
using PeldeRel.Documentservice;
using PeldeRel.ExtensionTypes;
using PeldeRel.GeneralMasterdataservice;
using PeldeRel.HelperLibrary;
using PeldeRel.HelperLibrary.DatabaseAccess;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.HelperLibrary.IO;
using PeldeRel.HelperLibrary.XmlToTable;
using PeldeRel.Index;
using PeldeRel.Inplaceservice;
using PeldeRel.InterfaceMigration;
using PeldeRel.Interpreter.ExternalFileCategories;
using PeldeRel.Logbook.Interface.LogBook;
using PeldeRel.MasterdataDDService;
using PeldeRel.Masterdataservice;
using PeldeRel.Media;
using PeldeRel.Migration.BusinessObjects;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.Model;
using PeldeRel.Migration.Reports;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.Vorlagen;
using PeldeRel.Migration.Vorlagen;
using PeldeRel.Migration.Workflow.Properties;
using PeldeRel.Model;
using PeldeRel.Nachtrafoservice;
using PeldeRel.Network;
using PeldeRel.PlugIn.Bo.Interface;
using PeldeRel.PlugIn.Interface;
using PeldeRel.ProgressDialog;
using PeldeRel.Reporting;
using PeldeRel.Revisionsaufbewahrungsfrist.Interface;
using PeldeRel.Revisionsservice;
using PeldeRel.Security;
using PeldeRel.Security.SecureConfig;
using PeldeRel.Security.SecureConfig.ReadWrite;
using PeldeRel.SecurityServicesService;
using PeldeRel.Server.Configuration;
using PeldeRel.Services;
using PeldeRel.StatisticsData;
using PeldeRel.Statisticsdataservice;
using PeldeRel.Toggling.Interface;
using PeldeRel.Update.Interface;
using PeldeRel.Workflow;
using PeldeRel.Workflowservice;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.MicroKernel;
using Torderel.Framework.Network;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Security;
using Torderel.Services.Messages;
using Torderel.Services.Messages.Collections;

namespace PeldeRel.Migration.Workflow
{
	public partial class MigrationWorkItem : UIWorkItem, IMigrationWorkItem
	{
		#region Public Methods

		/// <summary>
		/// Hands the import straight to _importExport inside a recorder scope; this method adds no
		/// logic of its own.
		/// </summary>
		private void ImportPfbSettings()
		{
			using (DmsRecorder.RecordScope(Reasons.None, MigrationWorkItemModule1.ImportPfbSettings))
			{
				this._importExport.ImportPfbSettings();
			}
		}
		/// <summary>
		/// Runs the data-quality and logbook step once per migration, guarded by
		/// MetaDataDatenqualitaetMigrationDone. Both exports run before both imports. When
		/// DatenqualitaetAndLogbook is off, it returns without writing settings.
		/// </summary>
		private void MigrateDatenqualitaet()
		{
			using (DmsRecorder.RecordScope(Reasons.None, MigrationWorkItemModule.MigrateDatenqualitaet))
			{
				if (!this.SchedulerSettings.MetaDataDatenqualitaetMigrationDone)
				{
					if (!this.SchedulerSettings.DatenqualitaetAndLogbook)
					{
						return;
					}
					this.ExportDeleted();
					this.ExportDatenqualitaet();
					// ClearDeleteTable is passed through to decide how the deleted-documents
					// import treats existing entries.
					this.ImportDeleted(this.SchedulerSettings.ClearDeleteTable);
					this.ImportDatenqualitaet();
					// The flag is set only after all four steps return, so an exception partway
					// through leaves it false and the whole step repeats on the next run.
					this.SchedulerSettings.MetaDataDatenqualitaetMigrationDone = true;
				}
				// Also reached when the step was already done, so settings are rewritten even
				// then.
				this.WriteSchedulerSettings();
			}
		}

		/// <summary>
		/// Supplies the revision count that the single-document and ID-list paths store in the
		/// current run statistics.
		/// </summary>
		private int DmsNeuGetRevisionCount()
		{
			using (DmsRecorder.RecordScope(Reasons.None, MigrationWorkItemModule.DmsNeuGetRevisionCount))
			{
				var revisionManager = this.ServiceManager.Get<IRevisionManager>();
				return revisionManager.GetCountOfRevisionsForUser();
			}
		}

		/// <summary>
		/// Counts documents in the new system using the conditions of a freshly created query, to
		/// which nothing is added here; the result becomes CurrentDocumentCountDms.
		/// </summary>
		private int DmsNeuGetDocumentCount()
		{
			using (DmsRecorder.RecordScope(Reasons.None, MigrationWorkItemModule.DmsNeuGetDocumentCount))
			{
				this._migrationLogger = this.Services.Get<IMigrationLogger>();

				var queryManager = this.ServiceManager.Get<IQueryManager>();

				var query = queryManager.NewQuery();

				return this.DocumentManager.GetDocumentCount(query.Conditions);
			}
		}


		public void ImportUsers()
		{
			using (DmsRecorder.RecordScope(Reasons.None, MigrationWorkItemModule.ImportUsers))
			{
				this._importExport.ImportUsers();
			}
		}

		/// <summary>
		/// Copies the logger's error and change counts into the statistics, then saves the settings
		/// file and all XML mappings. Failures that are not system exceptions are only traced, so a
		/// failed save never stops the migration.
		/// </summary>
		public void WriteSchedulerSettings()
		{
			using (DmsRecorder.RecordScope(Reasons.None, MigrationWorkItemModule.WriteSchedulerSettings))
			{
				try
				{
					if (this.SchedulerSettings.GetStatistics() != null)
					{
						// The counts are refreshed only when the statistics object and the lists
						// exist; otherwise the earlier values stay as they are.
						if (this.MigrationLogger.DocumentErrorList != null)
						{
							this.SchedulerSettings.GetStatistics().DocumentCountErrorLog = this.MigrationLogger.DocumentErrorList.Count;
							// For example, with 10 errors of which 3 are flagged
							// ExcludeFromMigration, the file stores 10 and 3.
							var excludedLogs = this.MigrationLogger.DocumentErrorList?.FindAll(l => l.ExcludeFromMigration);
							this.SchedulerSettings.GetStatistics().DocumentCountErrorLogExcluded = excludedLogs?.Count ?? 0;
						}

						if (this.MigrationLogger.DocumentChangedList != null)
						{
							this.SchedulerSettings.GetStatistics().DocumentCountChangeLog = this.MigrationLogger
							.DocumentChangedList.Count;
						}
					}
					PeldeRel.Migration.Workflow.SchedulerSettings.WriteSchedulerSettings(this.SchedulerSettingsFile, this.SchedulerSettings);
					XmlImport.StoreAllMappings(this.SettingsPath);
				}
				catch (Exception ex) when (!ex.IsSystemException())
				{
					Tracer.Error("PeldeRel.Migration", ex);
				}
			}
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Main packet loop for one source. It starts at most one new export per pass, collects
		/// finished exports without blocking, and imports the next packet in sequence. It returns
		/// true only when the user asked to stop; fatal errors surface as MigrationException thrown
		/// from BreakMigration.
		/// </summary>
		private bool ExportImportDocuments(DocumentSourceClassic documentSource)
		{
			using (DmsRecorder.RecordScope(Reasons.None, MigrationWorkItemModule.ExportImportDocuments))
			{
				Tracer.Error("PeldeRel.Migration", "Export/Import der Dokumente");

				var error = false;
				int nextDocumentId;
				int maxDocumentId;
				// Resume point is the stored last exported document ID plus one. For example, a
				// stored 100 makes the first packet start at 101.
				switch (documentSource)
				{
					case DocumentSourceClassic.Archive:
						nextDocumentId = this.SchedulerSettings.NextDocumentIdClassicArchive + 1;
						maxDocumentId = this.SchedulerSettings.GetStatistics().MaxDocumentIdClassicArchiv;
						break;
					case DocumentSourceClassic.BelegArchive:
						nextDocumentId = this.SchedulerSettings.NextDocumentIdClassicBeleg + 1;
						maxDocumentId = this.SchedulerSettings.GetStatistics().MaxDocumentIdClassicBeleg;
						break;
					case DocumentSourceClassic.Kammer:
						nextDocumentId = this.SchedulerSettings.NextDocumentIdClassicKammer + 1;
						maxDocumentId = this.SchedulerSettings.GetStatistics().MaxDocumentIdClassicKammer;
						break;
					case DocumentSourceClassic.Temp:
						nextDocumentId = this.SchedulerSettings.NextDocumentIdClassicArchive + 1;
						maxDocumentId = this.SchedulerSettings.GetStatistics().MaxDocumentIdClassicArchiv;
						break;
					default:
						throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null);
				}
				// A ThreadCount of zero or less still gives one export slot.
				var maxExportProcesses = this.SchedulerSettings.ThreadCount > 0 ? this.SchedulerSettings.ThreadCount : 1;

				// Each slot holds a running export process, its packet number and a retry counter;
				// a null process marks a free slot.
				var exportProcesses = new (Process process, int docPacketNr, int repetitions)[maxExportProcesses];
				this.EnumMigrationProgressState = EnumMigrationProgressState.ExportXmlPackets;

				// Packet numbers run relative to the highest packet already on disk, so packet
				// currentPacketNr gets the absolute number lastPaketNr + currentPacketNr.
				var currentPacketNr = 1;
				var lastPaketNr = GetLastPaketNr();

				var blockSize = this.SchedulerSettings.BlockSize;
				// Tracks the last packet imported in order; imports continue from the highest
				// packet found on disk.
				var latestImportedPacketNr = lastPaketNr;
				var exportedPakets = new List<int>();
				// The condition never turns false because currentPacketNr only grows, so the loop
				// ends only through a break or an exception.
				while (currentPacketNr > 0)
				{
					if (currentPacketNr % maxExportProcesses == 1)
					{
						this.SchedulerSettings.LastBlockNumberStart = lastPaketNr + currentPacketNr;
					}


					// Keeps working while packets are queued, any slot is busy, or the next
					// packet's last ID is within the limit. For example, with start 101, block
					// size 50 and packet 3, the last ID is 101 + 150 - 1 = 250, checked against
					// maxDocumentId + 50 × slot count.
					if (exportedPakets.Count != 0 || exportProcesses.Any(process => process.process != null) || (nextDocumentId + blockSize * currentPacketNr - 1) <= maxDocumentId + blockSize * maxExportProcesses)
					{
						this.SchedulerSettings.GetStatistics().StartCurrentPass(blockSize * maxExportProcesses * 2);
						var sharedMediaDataPath = false;
						// No new exports start after a stop request, but the queue and running
						// processes are still handled in this pass.
						if (!this.SchedulerSettings.BreakRequested && (nextDocumentId + blockSize * currentPacketNr - 1) <= maxDocumentId + blockSize * maxExportProcesses)
						{
							for (var i = 0; i < exportProcesses.Length; i++)
							{
								// Only the first free slot is filled, and only while the queue
								// holds no more than the slot count, so at most one export starts
								// per pass.
								if (exportProcesses[i].process == null && exportedPakets.Count <= maxExportProcesses)
								{
									this.EnumMigrationProgressState = EnumMigrationProgressState.ExportXmlPackets;
									// Packet 3 with start 101 and block size 50 exports IDs from
									// 201 onward under absolute number lastPaketNr + 3.
									this._importExport.ExportDocumentXmlMetadata((nextDocumentId + (blockSize * (currentPacketNr - 1))), blockSize, lastPaketNr + currentPacketNr, documentSource);

									this.EnumMigrationProgressState = EnumMigrationProgressState.MigratingDocument;
									exportProcesses[i] = (this._importExport.ExportDocuments(lastPaketNr + currentPacketNr, documentSource, this.SchedulerSettings), (lastPaketNr + currentPacketNr), 0);
									sharedMediaDataPath = true;
									break;
								}
							}
						}

						this.MigrationController.Processes = "Pakets in Queue: " + exportedPakets.Count;
						// The wait is passed false, so it makes one hang check and collects
						// finished processes without blocking.
						this.ExportDocumentsWaitWhileProcessAlive(documentSource, exportProcesses, exportedPakets, this.SchedulerSettings.TimeoutExportProcess + 1, false);

						// An import runs only in a pass that started no export, or when the queue
						// has grown past the slot count. This lets exports fill all slots before
						// imports take turns with them.
						if (!sharedMediaDataPath || exportedPakets.Count > maxExportProcesses)
						{
							// Succeeds only when the packet right after latestImportedPacketNr has
							// finished, so packets are always imported in ascending order even if
							// exports finish out of order.
							if (ImportNextAvailablePaket(latestImportedPacketNr, exportedPakets, documentSource, blockSize))
							{
								latestImportedPacketNr++;
								// The counter is raised first, so the number removed is the packet
								// just imported.
								exportedPakets.Remove(latestImportedPacketNr);
								LogImportPaketsInQueue(exportedPakets);
							}
						}

						// A stop request kills every ExportDocuments process and leaves the loop,
						// reporting true to the caller.
						if (this.SchedulerSettings.BreakRequested)
						{
							error = true;
							KillAllExportProcesses(exportProcesses);
							break;
						}
						this.SchedulerSettings.LastBlockNumber = lastPaketNr + currentPacketNr;

						this.EnumMigrationProgressState = EnumMigrationProgressState.ExportXmlPackets;
						var progress = this.SchedulerSettings.GetProgress();
						this.MigrationController.SetProgress(progress > HundredPercent ? HundredPercent : progress);
						this.WriteSchedulerSettings();
						// The next packet number is used only after one was actually started;
						// otherwise the same number is tried again in the next pass.
						if (sharedMediaDataPath)
						{
							currentPacketNr++;
						}
					}
					else
					{
						// When the range is exhausted and work is draining, the resume position is
						// moved to the source's maximum ID so a later run does not export these
						// IDs again.
						switch (documentSource)
						{
							case DocumentSourceClassic.Archive:
								this.SchedulerSettings.NextDocumentIdClassicArchive = this.SchedulerSettings.GetStatistics().MaxDocumentIdClassicArchiv;
								break;
							case DocumentSourceClassic.BelegArchive:
								this.SchedulerSettings.NextDocumentIdClassicBeleg = this.SchedulerSettings.GetStatistics().MaxDocumentIdClassicBeleg;
								break;
							case DocumentSourceClassic.Kammer:
								this.SchedulerSettings.NextDocumentIdClassicKammer = this.SchedulerSettings.GetStatistics().MaxDocumentIdClassicKammer;
								break;
							case DocumentSourceClassic.Temp:
								this.SchedulerSettings.NextDocumentIdClassicArchive = this.SchedulerSettings.GetStatistics().MaxDocumentIdClassicArchiv;
								break;
							default:
								throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null);
						}
						Tracer.Error("PeldeRel.Migration", "Count Exported Pakets: " + exportedPakets.Count + " - running Processes?: " + this.IsAnyProcessAlive(exportProcesses));
						// The loop ends normally only when the queue is empty and no export
						// process is still running.
						if (exportedPakets.Count == 0 && this.IsAnyProcessAlive(exportProcesses) is false)
						{
							Tracer.Error("PeldeRel.Migration", "Export/Import der " + documentSource + " abgeschlossen");
							break;
						}
					};
				}
				return error;
			}
		}

		/// <summary>
		/// Runs only when some slot is occupied, and then kills every process on the machine named
		/// ExportDocuments, not only the ones this loop tracks.
		/// </summary>
		private static void KillAllExportProcesses((Process process, int docPacketNr, int repetitions)[] exportProcesses)
		{
			if (exportProcesses.Any(process => process.process != null))
			{
				var killProcesses = Process.GetProcesses();
				foreach (var killProcess in killProcesses)
				{
					if (killProcess.ProcessName == "ExportDocuments")
					{
						killProcess.Kill();
					}
				}
			}
		}

		/// <summary>
		/// Kills every ExportDocuments process by name. A failure that is not a system exception is
		/// traced as a warning, and any processes after the failing one stay alive.
		/// </summary>
		private static void KillAllExportProcessesByName()
		{
			try
			{
				var killProcesses = Process.GetProcessesByName("ExportDocuments");
				foreach (var killProcess in killProcesses)
				{
					killProcess.Kill();
				}
			}
			catch (Exception ex) when (!ex.IsSystemException())
			{
				Tracer.Warning("PeldeRel.Migration", "ExportDocuments-Process konnten nicht beendet werden!");
			}
		}

		private static void LogImportPaketsInQueue(List<int> exportedPakets)
		{
			Tracer.Error("PeldeRel.Migration", "  Zu importierende Pakete in Queue " + exportedPakets.Count);
		}

		/// <summary>
		/// Imports the packet numbered lastPaket + 1 if it is in the finished list, and returns
		/// false when it is missing. Simulation mode runs the simulated import instead of the real
		/// one. The caller removes the packet from the list.
		/// </summary>
		private bool ImportNextAvailablePaket(int lastPaket, List<int> exportedPakets, DocumentSourceClassic documentSource, int blockSize)
		{
			foreach (var paket in exportedPakets)
			{
				if (paket == lastPaket + 1)
				{
					if (this.ServiceMode == RemoteServiceMode.Simulation)
					{
						this.SimulateImportDocuments(documentSource, blockSize, 1, lastPaket + 1);
						return true;
					}

					this.ImportDocumentsAndOptimizeDataPath(documentSource, blockSize, 1, lastPaket + 1);
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Exports the metadata for an explicit list of documents as one new packet, optionally
		/// runs the file export and blocks until it ends, then imports the packet and refreshes
		/// counts and progress.
		/// </summary>
		private void ExportImportDocumentIdList(List<MigrationLog> docList, DocumentSourceClassic documentSource, bool exportFiles, int timeoutExportProcess, ISchedulerSettings schedulerSettings)
		{
			using (DmsRecorder.RecordScope(Reasons.None, MigrationWorkItemModule.ExportImportDocumentIdList))
			{
				var exportProcesses = new (Process process, int paketNr, int repetitions)[1];
				var exportedPakets = new List<int>();

				var lastPaketNr = GetLastPaketNr();
				// The packet number is one above the highest packet file on disk, and it is stored
				// as both LastBlockNumber and LastBlockNumberStart.
				var lastBlockNumber = this.SchedulerSettings.LastBlockNumber = lastPaketNr + 1;
				this.SchedulerSettings.LastBlockNumberStart = lastBlockNumber;
				this.EnumMigrationProgressState = EnumMigrationProgressState.ExportXmlPackets;

				// When the metadata export reports failure, nothing is exported or imported and
				// the statistics stay unchanged.
				if (!this._importExport.ExportDocumentListXmlMetadata(lastBlockNumber, documentSource, docList))
				{
					return;
				}


				var dtStart = DateTime.Now;
				if (exportFiles)
				{
					this.EnumMigrationProgressState = EnumMigrationProgressState.MigratingDocument;
					exportProcesses[0] = (this._importExport.ExportDocuments(lastBlockNumber, documentSource, schedulerSettings, timeoutExportProcess), lastBlockNumber, 0);
					this.MigrationController.Processes = "Export Single " + documentSource.ToString();
					// The wait is passed true, so it blocks until the single process ends or is
					// killed as hung.
					this.ExportDocumentsWaitWhileProcessAlive(documentSource, exportProcesses, exportedPakets, timeoutExportProcess + 1, true);
				}
				this.SchedulerSettings.GetStatistics().GetCurrentRun().DurationExport = (this.SchedulerSettings.GetStatistics().GetCurrentRun().DurationExport) + (DateTime.Now - dtStart);
				this.WriteSchedulerSettings();

				// Only this one packet is imported, using block size 1.
				this.ImportDocumentsAndOptimizeDataPath(documentSource, 1, 1, lastBlockNumber);

				this.SchedulerSettings.GetStatistics().CurrentDocumentCountDms = this.DmsNeuGetDocumentCount();
				this.SchedulerSettings.GetStatistics().GetCurrentRun().Revisions = this.DmsNeuGetRevisionCount();
				var progress = this.SchedulerSettings.GetProgress();
				this.MigrationController.SetProgress(progress > HundredPercent ? HundredPercent : progress);
			}
		}

		/// <summary>
		/// Same path as the ID-list variant, but the metadata covers one document, starting at
		/// startId with a count of 1. Its result is not checked, so the file export and import
		/// always follow.
		/// </summary>
		private void ExportImportSingleDocument(int startId, DocumentSourceClassic documentSource, bool exportFiles, int timeoutExportProcess, ISchedulerSettings schedulerSettings)
		{
			using (DmsRecorder.RecordScope(Reasons.None, MigrationWorkItemModule.ExportImportSingleDocument))
			{
				var exportProcesses = new (Process process, int paketNr, int repetitions)[1];
				var exportedPakets = new List<int>();

				var lastPaketNr = GetLastPaketNr();
				var lastBlockNumber = this.SchedulerSettings.LastBlockNumber = lastPaketNr + 1;
				this.SchedulerSettings.LastBlockNumberStart = lastBlockNumber;
				this.EnumMigrationProgressState = EnumMigrationProgressState.ExportXmlPackets;


				this._importExport.ExportDocumentXmlMetadata(startId, 1, lastBlockNumber, documentSource);


				var dtStart = DateTime.Now;
				if (exportFiles)
				{
					this.EnumMigrationProgressState = EnumMigrationProgressState.MigratingDocument;
					exportProcesses[0] = (this._importExport.ExportDocuments(lastBlockNumber, documentSource, schedulerSettings, timeoutExportProcess), lastBlockNumber, 0);
					this.MigrationController.Processes = "Export Single " + documentSource + startId;
					this.ExportDocumentsWaitWhileProcessAlive(documentSource, exportProcesses, exportedPakets, timeoutExportProcess + 1, true);
				}

				this.SchedulerSettings.GetStatistics().GetCurrentRun().DurationExport = (this.SchedulerSettings.GetStatistics().GetCurrentRun().DurationExport) + (DateTime.Now - dtStart);
				this.WriteSchedulerSettings();

				this.ImportDocumentsAndOptimizeDataPath(documentSource, 1, 1, lastBlockNumber);

				this.SchedulerSettings.GetStatistics().CurrentDocumentCountDms = this.DmsNeuGetDocumentCount();
				this.SchedulerSettings.GetStatistics().GetCurrentRun().Revisions = this.DmsNeuGetRevisionCount();
				var progress = this.SchedulerSettings.GetProgress();
				this.MigrationController.SetProgress(progress > HundredPercent ? HundredPercent : progress);
			}
		}

		/// <summary>
		/// Public entry for re-migrating one document. It always exports files and uses the timeout
		/// for the post-processing export.
		/// </summary>
		public void ExportImportSingleDocument(int dokuNr, DocumentSourceClassic documentSource, ISchedulerSettings schedulerSettings)
		{
			this.ExportImportSingleDocument(dokuNr, documentSource, true, this.SchedulerSettings.TimeoutExportNachtrafoProcess, schedulerSettings);
		}

		/// <summary>
		/// Finds the highest packet number among XML files in PacketsPath whose names contain the
		/// document marker, or returns 0 when there are none. It strips the path, the suffixes, the
		/// backslash and the extension, then parses what is left.
		/// </summary>
		private int GetLastPaketNr()
		{
			using (DmsRecorder.RecordScope(Reasons.None, MigrationWorkItemModule.GetLastPaketNr))
			{
				var lastPacketNr = 0;
				var xmlFiles = Directory.EnumerateFiles(this.PacketsPath, "*" + "-DokumenteDms".ToUpperInvariant() + "*.xml");
				foreach (var xmlFile in xmlFiles)
				{
					int paketNr;
					// The longer Belege suffix is removed before the plain one. Otherwise removing
					// the shorter one first would leave BELEGE behind, and the parse would fail.
					// Names whose remainder is not an integer are ignored.
					if (int.TryParse(
						xmlFile.ToUpperInvariant()
							.Replace(this.PacketsPath.ToUpperInvariant(), "")
							.Replace("-DokumenteDmsBelege".ToUpperInvariant(), "")
							.Replace("-DokumenteDms".ToUpperInvariant(), "")
							.Replace("\\", "")
							.Replace(".XML", ""),
						out paketNr))
					{
						if (paketNr > lastPacketNr)
						{
							lastPacketNr = paketNr;
						}
					}
				}
				return lastPacketNr;
			}
		}

		/// <summary>
		/// Checks running exports for hangs and fatal error files. It blocks only when waitForExit
		/// is true and otherwise does one pass. It then moves every exited process's packet number
		/// into exportedPakets and frees its slot. Killed processes are collected too.
		/// </summary>
		private void ExportDocumentsWaitWhileProcessAlive(DocumentSourceClassic documentSource, (Process process, int docPacketNr, int repetitions)[] exportProcesses, List<int> exportedPakets, int minutes, bool waitForExit)
		{
			using (DmsRecorder.RecordScope(Reasons.None, MigrationWorkItemModule.ExportDocumentsWaitWhileProcessAlive))
			{
				while (this.IsAnyProcessAlive(exportProcesses))
				{
					var hangingProcesses = this.GetHangingProcesses(exportProcesses, minutes);
					foreach (var hangingProcess in hangingProcesses)
					{
						var arguments = exportProcesses[hangingProcess].process.StartInfo.Arguments;
						if (exportProcesses[hangingProcess].process.HasExited is false)
						{
							exportProcesses[hangingProcess].process.CancelErrorRead();
							exportProcesses[hangingProcess].process.CancelOutputRead();
							// Both asynchronous reads are cancelled before the kill.
							exportProcesses[hangingProcess].process.Kill();
						}

						exportProcesses[hangingProcess].repetitions++;
						// After the wait, a process that still has not exited ends the migration
						// with ProcessWouldNotClose, which throws.
						exportProcesses[hangingProcess].process.WaitForExit(OptimizeDataPathIntervall);
						if (exportProcesses[hangingProcess].process.HasExited is false)
						{
							this.BreakMigration(EnumMigrationErrorCode.ProcessWouldNotClose);
						}

						LogHangingProcessWithLessThan3Repetition(arguments, hangingProcess, exportProcesses, documentSource);
						this.MigrationController.Processes = "Pakets in Queue: " + exportedPakets.Count;
					}

					this.CheckIfFatalErrorOccurred(exportProcesses);
					// In non-blocking mode one check is enough, and the caller's loop calls again
					// in its next pass.
					if (waitForExit is false)
					{
						break;
					}
				}

				// Collects every slot whose process has exited, whatever the exit code, so those
				// packets become ready to import.
				for (var i = 0; i < exportProcesses.Length; i++)
				{
					var (process, paketNr, _) = exportProcesses[i];
					if (process is not null && process.HasExited)
					{
						this.AddExportTimeOfFinishedProcess(exportProcesses[i]);
						exportedPakets.Add(paketNr);
						exportProcesses[i] = (null, 0, 0);
						LogImportPaketsInQueue(exportedPakets);
					}
				}
			}
		}

		/// <summary>
		/// Adds a finished process's run time to the current run's export duration. A process still
		/// running is ignored.
		/// </summary>
		private void AddExportTimeOfFinishedProcess((Process process, int docPacketNr, int repetitions) process)
		{
			if (process.process.HasExited is false)
			{
				return;
			}

			Tracer.Error("PeldeRel.Migration", "Laufzeit Paket-Export - " + process.docPacketNr + " - " + (process.process.ExitTime - process.process.StartTime));

			// The span is still logged, but a span where ExitTime is before StartTime is never
			// added to the total.
			if (process.process.ExitTime < process.process.StartTime)
			{
				return;
			}

			this.SchedulerSettings.GetStatistics().GetCurrentRun().DurationExport = (this.SchedulerSettings.GetStatistics().GetCurrentRun().DurationExport) + (process.process.ExitTime - process.process.StartTime);
		}

		private void ExportPfbSettings()
		{
			using (DmsRecorder.RecordScope(Reasons.None, MigrationWorkItemModule1.ExportPfbSettings))
			{
				this._importExport.ExportPfbSettings();
			}
		}


		/// <summary>
		/// Counts the files directly in MediaDataPath, used as the current pass count. A missing
		/// folder, or an error that is not a system exception, yields 0.
		/// </summary>
		private int GetMediaFileCount()
		{
			using (DmsRecorder.RecordScope(Reasons.None, MigrationWorkItemModule.GetMediaFileCount))
			{
				var datapath = this.MediaDataPath;
				try
				{
					if (Directory.Exists(datapath))
					{
						return Directory.GetFiles(datapath).Length;
					}
				}
				catch (Exception ex) when (!ex.IsSystemException())
				{
				}
				return 0;
			}
		}

		/// <summary>
		/// For each occupied slot, takes the first argument of the process as a file name. When
		/// that file exists in ImportPath under the packet number, and a sibling with the same base
		/// name and extension .fatalerror also exists, the migration ends as
		/// CoreserverNotAvailable. For example, packet 7 with argument a.xml looks for
		/// ImportPath\7\a.xml and ImportPath\7\a.fatalerror.
		/// </summary>
		private void CheckIfFatalErrorOccurred((Process process, int docPacketNr, int repetitions)[] exportProcesses)
		{
			using (DmsRecorder.RecordScope(Reasons.None, MigrationWorkItemModule.CheckIfFatalErrorOccurred))
			{
				foreach (var exportProcess in exportProcesses)
				{
					if (exportProcess.process is not null)
					{

						var arguments = exportProcess.process.StartInfo.Arguments.Split(' ');
						if (File.Exists(Path.Combine(this.ImportPath, exportProcess.docPacketNr.ToString(), arguments[0])))
						{
							if (File.Exists(Path.Combine(this.ImportPath, exportProcess.docPacketNr.ToString(), Path.GetFileNameWithoutExtension(arguments[0]) + ".fatalerror")))
							{
								this.SchedulerSettings.MigrationState = EnumMigrationState.Error;
								this.BreakMigration(EnumMigrationErrorCode.CoreserverNotAvailable);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Closes the run statistics, stores error state, code and a user message, and saves the
		/// settings. For every listed code it then throws MigrationException. Any other code only
		/// saves the settings and returns, so the caller carries on.
		/// </summary>
		private void BreakMigration(EnumMigrationErrorCode errorCode)
		{
			using (DmsRecorder.RecordScope(Reasons.None, MigrationWorkItemModule.BreakMigration))
			{
				this.SchedulerSettings.GetStatistics().CommitCurrentRun();
				Tracer.Error("PeldeRel.Migration", "!!! BreakMigration - " + errorCode);

				this.ResetMigrationInfoTexteToDefault();
				this.SchedulerSettings.MigrationState = EnumMigrationState.Error;
				this.SchedulerSettings.MigrationErrorCode = errorCode;
				switch (errorCode)
				{
					case EnumMigrationErrorCode.ProcessWouldNotClose:
						this.SchedulerSettings.MigrationErrorMessage = "Der Prozess ExportDocuments.exe konnte nicht beendet werden. Die Migration muss neu gestartet werden.";
						this.WriteSchedulerSettings();
						throw new MigrationException();
					case EnumMigrationErrorCode.UnknownError:
						this.SchedulerSettings.MigrationErrorMessage = "Es ist ein unbekannter Fehler aufgetreten. Die Migration muss neu gestartet werden.";
						this.WriteSchedulerSettings();
						throw new MigrationException();
					case EnumMigrationErrorCode.ApplicationIsLocked:
						this.SchedulerSettings.MigrationErrorMessage = "Anwendung durch Dokumentenablage, DDMA oder OfficeIntegration gesperrt." + Environment.NewLine + "Bitte schließen sie die DOKAB Anwendung";
						this.WriteSchedulerSettings();
						throw new MigrationException();
					case EnumMigrationErrorCode.MetadataDeltaNotAllowed:
						this.SchedulerSettings.MigrationErrorMessage = "Die Delta Migration ist nicht erlaubt, solange die normale Migration nicht komplett durchgelaufen ist.";
						this.WriteSchedulerSettings();
						throw new MigrationException();
					case EnumMigrationErrorCode.CoreserverNotAvailable:
						this.SchedulerSettings.MigrationErrorMessage = "Der TORDEREL DMS classic Coreserver ist nicht erreichbar. Der Coreserver-Dienst muss neu gestartet werden.";
						this.WriteSchedulerSettings();
						// This code also kills all export processes by name before throwing, since
						// they cannot finish without the core server.
						KillAllExportProcessesByName();
						throw new MigrationException();
					default:
						this.WriteSchedulerSettings();
						break;
				}
			}
		}

		/// <summary>
		/// A slot counts as alive only when it holds a process that has not exited; free slots and
		/// exited processes are skipped.
		/// </summary>
		private bool IsAnyProcessAlive((Process process, int docPacketNr, int repetitions)[] exportProcesses)
			=> exportProcesses.Any(process => process.process is not null && process.process.HasExited is false);

		/// <summary>
		/// Returns the indices of occupied slots that either exited with a non-zero code, or fail
		/// the last-write-time check against the given minutes. Each index appears at most once.
		/// </summary>
		private List<int> GetHangingProcesses((Process process, int paketNr, int repetitions)[] exportProcesses, int minutes)
		{
			using (DmsRecorder.RecordScope(Reasons.None, MigrationWorkItemModule.GetHangingProcesses))
			{
				var hangingProcesses = new List<int>();
				for (var i = 0; i < exportProcesses.Length; i++)
				{
					if (exportProcesses[i].process is not null)
					{
						// This is refreshed once for every occupied slot, from the media file
						// count.
						this.SchedulerSettings.GetStatistics().CurrentPassCurrentCount = this.GetMediaFileCount();

						// A 100 ms wait per slot. An exit code of 0 skips the slot here, and the
						// collecting loop in the wait routine picks it up later.
						if (exportProcesses[i].process.WaitForExit(100))
						{
							if (exportProcesses[i].process.ExitCode == 0)
							{
								continue;
							}
							hangingProcesses.Add(i);
							continue;
						}

						if (this.CheckLastWriteTimeLessThanXMinutes(exportProcesses, i, minutes) is false)
						{
							hangingProcesses.Add(i);
						}
					}
				}

				return hangingProcesses;
			}
		}
		#endregion
	}
}
