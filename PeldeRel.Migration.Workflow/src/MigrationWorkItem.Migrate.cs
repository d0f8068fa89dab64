/*
 * Runs the migration from the classic archive into the DMS and supplies the export and import
 * steps it uses. Migrate is the entry point: in transfer mode it only exports. Otherwise it
 * prepares the import folder, reads document counts, starts the scheduler run and calls
 * DoMigration once per selected document source, in the order Beleg, Archiv, Kammer, mixed.
 * DoMigration holds an application lock, exports and imports metadata once (guarded by
 * MetaDataMigrationDone), then moves the documents. Its return value and BreakRequested decide
 * whether later sources still run. SchedulerSettings is the shared state that every stage reads
 * and that WriteSchedulerSettings persists between stages, and non-system exceptions are logged
 * while system exceptions are rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using PeldeRel;
using PeldeRel.Base.Interface.Business.Access;
using PeldeRel.Base.Interface.Dto;
using PeldeRel.Base.Interface.Infrastructure.Environment;
using PeldeRel.Base.Interface.OpCodes.Import.Workflow;
using PeldeRel.Base.Interface.OpCodes.Migration.Workflow;
using PeldeRel.Base.Interface.Supplementary.Data;
using PeldeRel.Base.Interface.Supplementary.DataContract;
using PeldeRel.Business;
using PeldeRel.Business.Indexing;
using PeldeRel.Component;
using PeldeRel.ExtensionTypes;
using PeldeRel.FeatureToggle;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Interface;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.OpCodes.AppComponentsBusiness;
using Torderel.Framework.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.Environment;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Network.Communication;

namespace PeldeRel.Migration.Workflow
{
	/// <summary>
	/// Work item for the migration.
	/// </summary>
	public partial class MigrationWorkItem : UIWorkItem, IMigrationWorkItem
	{
		/// <summary>
		/// Imports places of finding into the data base.
		/// </summary>
		/// <param name="placesOfFinding">The places of finding.</param>
		private void ImportXmlPlacesOfFinding(XmlFundstellenListe placesOfFinding)
		{
			// Progress messages throughout go to Tracer.Error, so they appear in the error trace
			// next to real failures.
			Tracer.Error("PeldeRel.Migration", string.Format("  {0} Einträge werden eingespielt", placesOfFinding.XmlFundstelle.Count));
			using (new TraceScope(XmlImportModule.ImportXmlPlacesOfFinding, string.Format("Dms.Business.Indexing.ImportXmlPlacesOfFinding {0}", placesOfFinding.XmlFundstelle.Count)))
			{
				// Each entry is handled on its own: a non-system exception for one place of
				// finding is logged and the loop goes on, while a system exception ends the whole
				// import.
				foreach (var xmlFundstelle in placesOfFinding.XmlFundstelle)
				{
					try
					{
						// Entries whose name already exists are skipped rather than saved again,
						// so importing the same list twice adds nothing new.
						var placeOfFinding = PlaceOfFindingManager.GetPlaceOfFindingByName(xmlFundstelle.Name);
						if (placeOfFinding == null)
						{
							// Only the name is carried over from the XML entry into the new DTO.
							var placeOfFindingDto = new PlaceOfFindingDto();
							placeOfFindingDto.Name = xmlFundstelle.Name;
							PlaceOfFindingManager.SavePlaceOfFinding(placeOfFindingDto);
						}
					}
					catch (Exception ex)
					{
						if (!ex.IsSystemException())
						{
							Tracer.Error("PeldeRel.Migration", ex, "  Die Fundstelle " + xmlFundstelle.Name + " konnte nicht gespeichert werden.");
						}
						else
						{
							throw;
						}
					}
				}
			}
		}

		/// <inheritdoc />
		public void SetOcrState()
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.SetOcrState))
			{
				// The OCR state is set in the DMS first, then the external program writes the ini
				// flag; a failure in the second step is only logged and does not undo the first.
				OcrManager.SetOcrState();
				SetIniFlagForTorderelOcr();
			}
		}

		private void SetIniFlagForTorderelOcr()
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.SetIniFlagForTorderelOcr))
			{
				try
				{
					// Starts the program at ExportXmlMetadataCmd hidden, with the argument
					// DeactivateOcr and ProgPath as its working directory.
					ProcessStartInfo controllerProcessInfo = new ProcessStartInfo(ExportXmlMetadataCmd);
					controllerProcessInfo.Arguments = "DeactivateOcr";
					// RedirectStandardOutput is only allowed with UseShellExecute set to false, as
					// done below; otherwise Process.Start throws InvalidOperationException.
					controllerProcessInfo.RedirectStandardOutput = true;
					controllerProcessInfo.StandardOutputEncoding = Encoding.UTF8;
					controllerProcessInfo.UseShellExecute = false;
					controllerProcessInfo.CreateNoWindow = true;
					controllerProcessInfo.WorkingDirectory = ProgPath;
					// Process.Start may return null, which the null-conditional call covers. The
					// wait is capped at 30000 ms (30 seconds), and the method then returns without
					// killing the process or reading its exit code.
					using (Process controllerProcess = Process.Start(controllerProcessInfo))
					{
						controllerProcess?.BeginOutputReadLine();
						controllerProcess?.WaitForExit(30000);
					}
				}
				catch (Exception ex)
				{
					// Failures such as a missing executable are logged and swallowed, so callers
					// of SetOcrState see no error.
					if (!ex.IsSystemException())
					{
						Tracer.Error("PeldeRel.Migration", ex);
					}
					else
					{
						throw;
					}
				}
			}
		}

		/// <inheritdoc />
		public void GenerateFulltextForAllDocuments()
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.GenerateFulltextForAllDocuments))
			{
				try
				{
					Tracer.Error("PeldeRel.Migration", "Volltext-Autoaktionen für alle Dokumente einfügen");
					// When ServiceManager.Get returns null, no auto-actions are inserted and
					// nothing is logged beyond the line above.
					ServiceManager.Get<IAutoActionManager>()?.InsertFullTextAutoActionForAllDocuments();
				}
				catch (Exception ex)
				{
					if (!ex.IsSystemException())
					{
						Tracer.Error("PeldeRel.Migration", ex);
					}
					else
					{
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Checks whether the paket file exists.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <param name="prefix">The prefix.</param>
		/// <param name="paketNr">The paket nr.</param>
		/// <returns>File exists flag.</returns>
		private bool PaketFileExists(string path, string prefix, int paketNr)
		{
			using (var scope =DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.PaketFileExists))
			{
				// The number comes first and the prefix is upper-cased without regard to culture:
				// path "C:\x", prefix "meta", paketNr 3 checks "C:\x\3META.xml".
				var filename = string.Format("{0}{1}.xml", paketNr, prefix.ToUpperInvariant());
				return File.Exists(Path.Combine(path, filename));
			}
		}

		/// <summary>
		/// Export the index.
		/// </summary>
		public void ExportIndex()
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.ExportIndex))
			{
				Tracer.Error("PeldeRel.Migration", "Ablagerahmen exportieren");
				// Domains are exported first and the security area last; the flag checks below add
				// source-specific exports in between.
				_importExport.ExportDomains();
				_importExport.ExportIndex();
				if (SchedulerSettings.ImportArchive)
				{
					// The domain changer export is only needed when the Archiv source is selected.
					_importExport.ExportIndexDomainChanger();
				}

				_importExport.ExportGlobalImportFolderSettings();
				_importExport.ExportKnigge();
				// Note knigge and document status are exported for Archiv or mixed sources.
				// Invoice status needs Beleg and BO status needs Kammer, so several blocks can run
				// in one call.
				if (SchedulerSettings.ImportArchive || SchedulerSettings.ImportUnternehmen)
				{
					_importExport.ExportNoteKnigge();
					_importExport.ExportDocumentStatus();
				}

				if (SchedulerSettings.ImportBeleg)
				{
					_importExport.ExportInvoiceStatus();
				}

				if (SchedulerSettings.ImportKammer)
				{
					_importExport.ExportBoStatus();
				}

				_importExport.ExportSecurityArea();
			}
		}

		/// <summary>
		/// Exports clients.
		/// </summary>
		public void ExportClients()
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.ExportClients))
			{
				// Sets the shared progress state for this stage before logging and delegating; the
				// other single-stage methods follow the same pattern.
				EnumMigrationProgressState = EnumMigrationProgressState.ExportClientsProgress;
				Tracer.Error("PeldeRel.Migration", MigrationController.MigrationStatusText);
				_importExport.ExportClients();
				_importExport.ExportClientsAkten();
				if (SchedulerSettings.ImportKammer)
				{
					// The chamber-specific exports run in the same sequence that ExportBoData
					// uses.
					_importExport.ExportBoPersons();
					_importExport.ExportBoSeminars();
					_importExport.ExportBoFileNumberAreas();
					_importExport.ExportBoFileNumbers();
					_importExport.ExportBoPlacesOfFinding();
					_importExport.ExportBoTopicTypes();
					_importExport.ExportBoTopicBoards();
					_importExport.ExportBoTopics();
				}
			}
		}

		/// <summary>
		/// Exports bo data.
		/// </summary>
		public void ExportBoData()
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.ExportClients))
			{
				if (SchedulerSettings.ImportKammer)
				{
					_importExport.ExportBoPersons();
					_importExport.ExportBoSeminars();
					_importExport.ExportBoFileNumberAreas();
					_importExport.ExportBoFileNumbers();
					_importExport.ExportBoPlacesOfFinding();
					_importExport.ExportBoTopicTypes();
					_importExport.ExportBoTopicBoards();
					_importExport.ExportBoTopics();
				}
			}
		}

		/// <summary>
		/// Exports users.
		/// </summary>
		public void ExportUsers()
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.ExportUsers))
			{
				EnumMigrationProgressState = EnumMigrationProgressState.ExportUsersProgress;
				Tracer.Error("PeldeRel.Migration", MigrationController.MigrationStatusText);
				_importExport.ExportUsers();
			}
		}

		/// <summary>
		/// Exports employees.
		/// </summary>
		public void ExportEmployees()
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.ExportClients))
			{
				EnumMigrationProgressState = EnumMigrationProgressState.ExportClientsProgress;
				Tracer.Error("PeldeRel.Migration", MigrationController.MigrationStatusText);
				_importExport.ExportEmployees();
			}
		}

		/// <summary>
		/// The export document XML metadata.
		/// </summary>
		/// <param name="schedulerSettings">
		/// The scheduler Settings.
		/// </param>
		public void ExportDocumentXmlMetadata(ISchedulerSettings schedulerSettings)
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.ExportDocumentXmlMetadata))
			{
				// Stores the argument as the shared settings that later steps read. The cast
				// throws InvalidCastException if another ISchedulerSettings implementation is
				// passed.
				SchedulerSettings = (SchedulerSettings)schedulerSettings;
				Tracer.Error("PeldeRel.Migration", string.Format("  Export Metadata Paket: {0}", schedulerSettings.LastBlockNumber));
				// Every selected source is exported for the same block number and block size, each
				// starting at its own next document id, so one call can write metadata for several
				// sources.
				if (schedulerSettings.ImportArchive)
				{
					_importExport.ExportDocumentXmlMetadata(schedulerSettings.NextDocumentIdClassicArchive, schedulerSettings.BlockSize, schedulerSettings.LastBlockNumber, DocumentSourceClassic.Archiv);
				}

				if (schedulerSettings.ImportBeleg)
				{
					_importExport.ExportDocumentXmlMetadata(schedulerSettings.NextDocumentIdClassicBeleg, schedulerSettings.BlockSize, schedulerSettings.LastBlockNumber, DocumentSourceClassic.Beleg);
				}

				if (schedulerSettings.ImportKammer)
				{
					_importExport.ExportDocumentXmlMetadata(schedulerSettings.NextDocumentIdClassicKammer, schedulerSettings.BlockSize, schedulerSettings.LastBlockNumber, DocumentSourceClassic.Kammer);
				}

				if (schedulerSettings.ImportUnternehmen)
				{
					_importExport.ExportDocumentXmlMetadata(schedulerSettings.NextDocumentIdClassicArchive, schedulerSettings.BlockSize, schedulerSettings.LastBlockNumber, DocumentSourceClassic.Unknown);
				}
			}
		}

		/// <summary>
		/// Exports the documents.
		/// </summary>
		public void ExportDocuments(ISchedulerSettings schedulerSettings)
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.ExportDocuments))
			{
				SchedulerSettings = (SchedulerSettings)schedulerSettings;

				Tracer.Error("PeldeRel.Migration", string.Format("  Export Documents: {0}", schedulerSettings.LastBlockNumber));
				// Uses the same source flags as the metadata export, and the block number selects
				// the paket whose documents are exported.
				if (schedulerSettings.ImportArchive)
				{
					_importExport.ExportDocuments(schedulerSettings.LastBlockNumber, DocumentSourceClassic.Archiv, schedulerSettings);
				}

				if (schedulerSettings.ImportBeleg)
				{
					_importExport.ExportDocuments(schedulerSettings.LastBlockNumber, DocumentSourceClassic.Beleg, schedulerSettings);
				}

				if (schedulerSettings.ImportKammer)
				{
					_importExport.ExportDocuments(schedulerSettings.LastBlockNumber, DocumentSourceClassic.Kammer, schedulerSettings);
				}

				if (schedulerSettings.ImportUnternehmen)
				{
					_importExport.ExportDocuments(schedulerSettings.LastBlockNumber, DocumentSourceClassic.Unknown, schedulerSettings);
				}
			}
		}

		/// <summary>
		/// Exports deleted files and meta data to the export path.
		/// </summary>
		public void ExportDeleted()
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.ExportDeleted))
			{
				EnumMigrationProgressState = EnumMigrationProgressState.ExportDeletedProgress;
				Tracer.Error("PeldeRel.Migration", MigrationController.MigrationStatusText);
				_importExport.ExportDeleted();
			}
		}

		/// <summary>
		/// Imports deleted documents into the dms.
		/// </summary>
		/// <param name="clear">if set to <c>true</c> [clear].</param>
		public void ImportDeleted(bool clear)
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.ImportDeleted))
			{
				EnumMigrationProgressState = EnumMigrationProgressState.ImportDeletedProgress;
				Tracer.Error("PeldeRel.Migration", MigrationController.MigrationStatusText);
				// The clear flag is passed through to _importExport unchanged.
				_importExport.ImportDeleted(clear);
			}
		}

		/// <summary>
		/// Exports document data qualitiy items.
		/// </summary>
		public void ExportDatenqualitaet()
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.ExportDatenqualitaet))
			{
				EnumMigrationProgressState = EnumMigrationProgressState.ExportDatenqualitaetProgress;
				Tracer.Error("PeldeRel.Migration", MigrationController.MigrationStatusText);
				_importExport.ExportDatenqualitaet();
			}
		}

		/// <summary>
		/// Imports document data quality items.
		/// </summary>
		public void ImportDatenqualitaet()
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.ImportDatenqualitaet))
			{
				EnumMigrationProgressState = EnumMigrationProgressState.ImportDatenqualitaetProgress;
				Tracer.Error("PeldeRel.Migration", MigrationController.MigrationStatusText);
				_importExport.ImportDatenqualitaet();
			}
		}

		/// <summary>
		/// Check current user is admin.
		/// </summary>
		public bool CheckCurrentUserIsAdmin()
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.CheckCurrentUserIsAdmin))
			{
				var accessManager = ServiceManager.Get<IAccessManager>();
				return accessManager.IsAdministrator;
			}
		}

		/// <summary>
		/// Change notes with more than max chars.
		/// </summary>
		public void UpdateNotesWithMoreThanMaxLenChars()
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.UpdateNotesWithMoreThanMaxLenChars))
			{
				// The list lives under ActiveDataPath\import; when the file is absent there is
				// nothing to refresh and the method returns.
				var filePathAndName = Path.Combine(_systemManager.ActiveDataPath, "import", "NotesWithMoreThanMaxLenChars.xml");
				if (!File.Exists(filePathAndName))
				{
					return;
				}

				List<XmlDocument> xmlDocuments;
				// The same serializer and Encoding.Default (the system ANSI code page on .NET
				// Framework) are used for reading and writing, so the rewritten file round-trips.
				var serializer = new XmlSerializer(typeof(List<XmlDocument>));
				using (var streamReader = new StreamReader(filePathAndName, Encoding.Default))
				{
					xmlDocuments = (List<XmlDocument>)serializer.Deserialize(streamReader);
					UpdateListWithNotesWithMoreThanMaxLenChars(xmlDocuments);
				}

				// The reader's using block has already closed the file, which is required before
				// this writer truncates it (append is false) and rewrites the refreshed list.
				using (var streamWriter = new StreamWriter(filePathAndName, false, Encoding.Default))
				{
					serializer.Serialize(streamWriter, xmlDocuments);
				}
			}
		}

		private void UpdateListWithNotesWithMoreThanMaxLenChars(List<XmlDocument> xmlDocuments)
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.UpdateListWithNotesWithMoreThanMaxLenChars))
			{
				// Walks backwards so that RemoveAt(i) only shifts entries already visited. For 3
				// entries, removing index 2 leaves indexes 1 and 0 in place for the next steps.
				for (var i = xmlDocuments.ToList().Count - 1; i >= 0; i--)
				{
					var document = DocumentManager.GetDocument(xmlDocuments[i].Uniquedokid);
					if (document != null)
					{
						// Found documents get their external id and DMS id overwritten from the
						// current database; entries whose Uniquedokid no longer resolves are
						// dropped from the file.
						xmlDocuments[i].Externedokid = document.ExternalDocumentId;
						xmlDocuments[i].Dokumenteid = document.Id;
					}
					else
					{
						xmlDocuments.RemoveAt(i);
					}
				}
			}
		}

		/// <summary>
		/// The SchedulerSettings.
		/// </summary>
		public ISchedulerSettings SchedulerSettings { get; set; }

		/// <summary>
		/// The migrate.
		/// </summary>
		public void Migrate()
		{
			// In transfer mode only Export runs, so the recorder scope, the error handling and the
			// final settings write below are bypassed.
			if (ServiceMode == RemoteServiceMode.Transfer)
			{
				Export();
				return;
			}

			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.Migrate))
			{
				try
				{
					if (!Directory.Exists(ImportPath))
					{
						Directory.CreateDirectory(ImportPath);
					}

					Feature.Reset(this);
					ResetDbConnection();

					if (MigrationLogger != null)
					{
						// The logger needs the import path because RenameErrorLog builds the error
						// log's location from it.
						MigrationLogger.ImportPath = ImportPath;
					}

					// Counts are read before StartExecution, because DmsReadDocumentCounts records
					// the starting DMS count only while MigrationState is NotStarted.
					DmsReadDocumentCounts();
					_importExport.ExportDomains();

					SchedulerSettings.StartExecution(MigrationLogger);
					WriteSchedulerSettings();

					DeleteHangingPaketDirs();

					// When Beleg runs, it imports the metadata and later sources get importMeta
					// false. Example: Beleg plus Archiv gives true then false; Archiv plus Kammer
					// without Beleg gives true for both.
					var aborted = false;
					var importMeta = true;
					if (!SchedulerSettings.BreakRequested && SchedulerSettings.ImportBeleg)
					{
						aborted = DoMigration(DocumentSourceClassic.Beleg, true);
						importMeta = false;
					}

					// A source runs only if no earlier source aborted and no break was requested,
					// so one failure skips all remaining sources.
					if (!aborted && !SchedulerSettings.BreakRequested && SchedulerSettings.ImportArchive)
					{
						aborted = DoMigration(DocumentSourceClassic.Archiv, importMeta);
					}

					if (!aborted && !SchedulerSettings.BreakRequested && SchedulerSettings.ImportKammer)
					{
						aborted = DoMigration(DocumentSourceClassic.Kammer, importMeta);
					}

					if (!aborted && !SchedulerSettings.BreakRequested && SchedulerSettings.ImportUnternehmen)
					{
						aborted = DoMigration(DocumentSourceClassic.Unknown, importMeta);
					}

					// The error log is copied with the suffix "Migration" whether or not a source
					// aborted.
					RenameErrorLog("Migration");

					// Data quality migration and the automatic migration of missing documents run
					// only after a run that was neither aborted nor broken off.
					if (!SchedulerSettings.BreakRequested && !aborted)
					{
						MigrateDatenqualitaet();
					}

					if (!SchedulerSettings.BreakRequested && !aborted && SchedulerSettings.Nachtrafo)
					{
						EnumMigrationProgressState = EnumMigrationProgressState.MigrateMissingDocumentsProgress;
						MigrateMissingDocuments(ReadMissingDocs(), true);
						RenameErrorLog("NachtrafoAutomatisch");
					}

					ResetMigrationInfoTexteToDefault();
					// Counts are read again so that the statistics committed next show the end
					// state.
					DmsReadDocumentCounts();
					SchedulerSettings.GetStatistics().CommitCurrentRun();

					DeleteHangingPaketDirs();

					// A normal end reports Failed when a source aborted or a break was requested,
					// and Completed otherwise; the catch blocks below report Error instead.
					SchedulerSettings.OnExecutionFinished((aborted || SchedulerSettings.BreakRequested) ? EnumMigrationState.Failed : EnumMigrationState.Completed);

					if (StartMigration)
					{
						// Closes the hosting form after an automatically started run; without a
						// view or form the null-conditional calls make this a no-op.
						MigView?.ParentForm?.Close();
					}
				}
				catch (MigrationException)
				{
					// A MigrationException comes from DoMigration, which has already traced the
					// cause, so it is not logged again here.
					DeleteHangingPaketDirs();
					SchedulerSettings.OnExecutionFinished(EnumMigrationState.Error);
				}
				catch (Exception ex)
				{
					if (!ex.IsSystemException())
					{
						Tracer.Error("PeldeRel.Migration", ex);
						// An error code that is already set is kept; only Unknown is replaced by
						// OtherException.
						if (SchedulerSettings.MigrationErrorCode == EnumMigrationErrorCode.Unknown)
						{
							SchedulerSettings.MigrationErrorCode = EnumMigrationErrorCode.OtherException;
						}

						DeleteHangingPaketDirs();
						SchedulerSettings.OnExecutionFinished(EnumMigrationState.Error);
					}
					else
					{
						throw;
					}
				}
				finally
				{
					// Runs on every outcome, including rethrown system exceptions, so the final
					// settings are always written in this mode.
					Tracer.Error("PeldeRel.Migration", "Migration beendet");
					WriteSchedulerSettings();
				}
			}
		}

		/// <summary>
		/// Renames the error log.
		/// </summary>
		/// <param name="suffix">The suffix.</param>
		private void RenameErrorLog(string suffix)
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.RenameErrorLog))
			{
				try
				{
					const string Extension = ".xml";
					string date;
					// The parts are not zero-padded: month 3, day 5 at 9:07:03 gives
					// "<year>-3-5_9-7-3".
					date = DateTime.Now.Year.ToString(CultureInfo.CurrentCulture) + "-"
						 + DateTime.Now.Month + "-"
						 + DateTime.Now.Day + "_"
						 + DateTime.Now.Hour + "-"
						 + DateTime.Now.Minute + "-"
						 + DateTime.Now.Second;

					// Finds the first ".xml" in the lower-cased name; a name without it is not
					// copied. "MigrationErrors.xml" with suffix "Migration" becomes
					// "MigrationErrors-<stamp>-Migration.xml".
					int i = MigrationLogger.LogErrorFileName.ToLower().IndexOf(Extension, StringComparison.CurrentCulture);
					if (i != -1)
					{
						string newName = MigrationLogger.LogErrorFileName.Substring(0, i)
							+ "-" + date
							+ "-" + suffix
							+ Extension;
						string newFilePathAndName = Path.Combine(MigrationLogger.ImportPath, newName);
						// The log is copied, not moved, so the original keeps collecting errors.
						// File.Copy without overwrite throws IOException if the target exists, for
						// example on two calls within the same second with the same suffix.
						File.Copy(Path.Combine(MigrationLogger.ImportPath, MigrationLogger.LogErrorFileName), newFilePathAndName);
					}
				}
				catch (Exception ex)
				{
					if (!ex.IsSystemException())
					{
						// Fehler beim extra Error-Log überschreibt das eigentliche Migration-Error-Log nicht
					}
					else
					{
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Resets the migration information texts to default.
		/// </summary>
		private void ResetMigrationInfoTexteToDefault()
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.ResetMigrationInfoTexteToDefault))
			{
				// Clears the stage indicator and sets the process text that ends the run.
				EnumMigrationProgressState = EnumMigrationProgressState.None;
				MigrationController.Processes = "Fertig";
			}
		}

		/// <summary>
		/// Aktualisiert der Documentenzähler.
		/// </summary>
		private void DmsReadDocumentCounts()
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.DmsReadDocumentCounts))
			{
				var maxDocumentIdsClassic = _importExport.GetDocumentCountClassic();
				var settings = SchedulerSettings;
				// The highest classic document ids per source are stored whatever the selection;
				// only the document counts below depend on it.
				settings.GetStatistics().MaxDocumentIdClassicArchiv = maxDocumentIdsClassic.Archiv;
				settings.GetStatistics().MaxDocumentIdClassicBeleg = maxDocumentIdsClassic.Beleg;
				settings.GetStatistics().MaxDocumentIdClassicKammer = maxDocumentIdsClassic.Kammer;

				// Counts for unselected sources are set to 0, so the statistics only cover what
				// this run migrates.
				settings.GetStatistics().DocumentCountClassicArchiv = SchedulerSettings.ImportArchive || SchedulerSettings.ImportUnternehmen
					? maxDocumentIdsClassic.DocumentCount
					: 0; // gemischt -> anhand des dokumenttyps migrieren
				settings.GetStatistics().BelegCountClassicArchiv = SchedulerSettings.ImportBeleg ? maxDocumentIdsClassic.BelegCount : 0;
				settings.GetStatistics().KammerCountClassicArchiv = SchedulerSettings.ImportKammer ? maxDocumentIdsClassic.KammerCount : 0;

				// In transfer mode there is no DMS to query, so the count of media files stands in
				// as the current count.
				if (ServiceMode == RemoteServiceMode.Transfer)
				{
					settings.GetStatistics().CurrentDocumentCountDms = GetMediaFileCount();
				}
				else
				{
					settings.GetStatistics().CurrentDocumentCountDms = DmsNeuGetDocumentCount();
				}

				// The start count is fixed only before the first run; later runs keep the original
				// baseline.
				if (settings.MigrationState == EnumMigrationState.NotStarted)
				{
					settings.GetStatistics().StartDocumentCountDms = settings.GetStatistics().CurrentDocumentCountDms;
				}
			}
		}

		private void LogEnvironmentInformation()
		{
			try
			{
				var environmentManager = ServiceManager.Get<IEnvironmentManager>();
				// Without an environment manager nothing is logged and the method returns quietly.
				if (environmentManager == null)
				{
					return;
				}

				Tracer.Error("PeldeRel.Migration", "Folgende Programmversionen werden verwendet:");
				// Each listed component id is logged on its own line; a null exe name logs only
				// the component's name and version.
				LogEnvironmentInformationForComponentDokab(environmentManager, "K0005100", "Dokorg.exe");
				LogEnvironmentInformationForComponentDokab(environmentManager, "K0000264", "TORDEREL DMS Umstellungsassistent.exe");
				LogEnvironmentInformationForComponentDokab(environmentManager, "K0000150", null);
				LogEnvironmentInformationForComponentDokab(environmentManager, "K0000128", null);
			}
			catch (Exception ex)
			{
				if (!ex.IsSystemException())
				{
					Tracer.Error("PeldeRel.Migration", ex.Message);
				}
				else
				{
					throw;
				}
			}
		}

		private static void LogEnvironmentInformationForComponentDokab(IEnvironmentManager environmentManager, string componentId, string exeName)
		{
			var component = environmentManager.GetComponent(componentId);
			// An installed component logs as a tab, then NameWithVersion, then " - <ProgPath\exe>,
			// <last write time>" when an exe name is given.
			if (component != null && component.IsSuccessfullyInstalled())
			{
				var exeVersion = string.Empty;
				if (!string.IsNullOrEmpty(exeName))
				{
					// exeVersion first holds the full exe path and is then replaced by the
					// formatted suffix built from it.
					exeVersion = Path.Combine(component.ProgPath, exeName);
					var fileInfo = new FileInfo(exeVersion);
					exeVersion = " - " + exeVersion + ", " + fileInfo.LastWriteTime.ToString(CultureInfo.CurrentCulture);
				}

				Tracer.Error("PeldeRel.Migration", "\t" + component.NameWithVersion + (string.IsNullOrEmpty(exeVersion) ? "" : exeVersion));
			}
			else
			{
				// Components that are not found and components not installed successfully give the
				// same message with the component id.
				Tracer.Error("PeldeRel.Migration", "\tKomponente " + componentId + " nicht installiert");
			}
		}

		private bool DoMigration(DocumentSourceClassic documentSource, bool importMeta)
		{
			using (DmsRecorder.RecordScope(Reasons.Support, MigrationWorkItemModule.DoMigration))
			{
				// Declared outside the try so that the finally block can release the lock on every
				// exit path.
				ILock dmsLock = null;
				try
				{
					var lockConstraints = new LockConstraints { ApplicationPartId = 20 };
					dmsLock = LockManager.GetLock(lockConstraints);
					// If the lock is not granted, the migration is broken off with CouldNotLock
					// before any data is touched, and the method returns false.
					if (dmsLock.LockResult.LockingResult.ResultType != LockingResultType.Success)
					{
						BreakMigration(EnumMigrationErrorCode.CouldNotLock);
						return false;
					}

					Tracer.Error("PeldeRel.Migration", "Start der Migration");
					// The progress state names the source being processed; a source value outside
					// the four cases throws ArgumentOutOfRangeException.
					switch (documentSource)
					{
						case DocumentSourceClassic.Archiv:
							EnumMigrationProgressState = EnumMigrationProgressState.ProcessingClassicArchiveDocumentsProgress;
							break;
						case DocumentSourceClassic.Beleg:
							EnumMigrationProgressState = EnumMigrationProgressState.ProcessingClassicBelegDocumentsProgress;
							break;
						case DocumentSourceClassic.Kammer:
							EnumMigrationProgressState = EnumMigrationProgressState.ProcessingClassicKammerDocumentsProgress;
							break;
						case DocumentSourceClassic.Unknown: //gemischt -> anhand der Dokumenttypen migrieren   
							EnumMigrationProgressState = EnumMigrationProgressState.ProcessMixedDomains;
							break;
						default:
							throw new ArgumentOutOfRangeException(nameof(documentSource), documentSource, null);
					}

					ExportBoData();
					if (!SchedulerSettings.MetaDataMigrationDone)
					{
						WriteSchedulerSettings();
						ExportIndex();
						WriteSchedulerSettings();
						ExportClients();
						ExportUsers();
						ExportEmployees();
						ExportPfbSettings();
						WriteSchedulerSettings();

						DeleteIndex();
						WriteSchedulerSettings();
						ImportUsers();
						ImportEmployees();
						ImportPfbSettings();
						WriteSchedulerSettings();
					}

					// Only the source that owns the metadata import brings in BO data, index and
					// clients.
					if (importMeta)
					{
						ImportBoData();
						// Off the Mittelstand platform, the index is imported twice, first into
						// prohibited domains and then into the normal ones; isReentry is true when
						// metadata was migrated earlier.
						if (!PlatformManager.IsMittelstand)
						{
							ImportIndex(false, SchedulerSettings.MetaDataMigrationDone);
						}

						ImportIndex(false, SchedulerSettings.MetaDataMigrationDone);

						ImportClients();
					}

					// Set even when importMeta is false, so no later source repeats the metadata
					// block.
					SchedulerSettings.MetaDataMigrationDone = true;

					XmlImport.SetMigrationDomainsVisible(ServiceManager);

					WriteSchedulerSettings();

					// The result of the document stage is returned as the abort flag for Migrate,
					// and progress is set to 100 percent either way.
					var anythingAborted = ExportImportDocuments(documentSource);
					MigrationController.SetProgress(HundredPercent);
					WriteSchedulerSettings();

					return anythingAborted;
				}
				catch (Exception ex)
				{
					if (!ex.IsSystemException())
					{
						Tracer.Error("PeldeRel.Migration", ex);
						// The original exception is traced here and not attached to the
						// MigrationException, so its details exist only in the trace.
						throw new MigrationException();
					}

					throw;
				}
				finally
				{
					if (dmsLock != null)
					{
						// Releases whatever lock was obtained, including after exceptions and
						// after a failed lock attempt.
						LockManager.ReleaseLock(dmsLock);
					}
				}
			}
		}

		public void ImportEmployees()
		{
			// Called from DoMigration after ImportUsers; it delegates straight to _importExport
			// without its own recorder scope or progress state.
			_importExport.ImportEmployees();
		}
	}
}
