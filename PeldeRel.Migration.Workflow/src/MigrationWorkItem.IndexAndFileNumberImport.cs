/*
 * Drives a migration run from legacy document-management data into the new system: it imports
 * filing plans, guidelines (Knigge), clients and business-office data, then documents block by
 * block, and also file number areas, file numbers and persons from XML exports. Most steps set
 * EnumMigrationProgressState, delegate to _importExport or XmlImport, and persist the changed
 * scheduler settings or mappings afterwards. File number areas must be imported before file
 * numbers, because saved areas go into FileNumberAreaCache and the file number import looks there
 * first. Each XML item is handled on its own, so one failing item is logged and the loop
 * continues.
 */
using PeldeRel.Base.Interface;
using PeldeRel.Base.Interface.Business.Bo;
using PeldeRel.Base.Interface.Business.Data;
using PeldeRel.Base.Interface.Business.FileSystem;
using PeldeRel.Base.Interface.Business.User;
using PeldeRel.Base.Interface.ClassicModels.Indexing;
using PeldeRel.Base.Interface.ClientModel.XmlModels.Register;
using PeldeRel.Base.Interface.Data;
using PeldeRel.Base.Interface.Dto.Bo;
using PeldeRel.Base.Interface.Dto.BoMigration;
using PeldeRel.Base.Interface.Dto.Document;
using PeldeRel.Base.Interface.Dto.Document.Data;
using PeldeRel.Base.Interface.Dto.Document.Index;
using PeldeRel.Base.Interface.Dto.Document.Migration;
using PeldeRel.Base.Interface.Enumerations;
using PeldeRel.Base.Interface.Enumerations.Migration;
using PeldeRel.Base.Interface.Enumerations.Register;
using PeldeRel.Base.Interface.ExtensionTypes;
using PeldeRel.Base.Interface.Infrastructure.Environment;
using PeldeRel.Base.Interface.Infrastructure.Module;
using PeldeRel.Base.Interface.OpCodes.Migration.Workflow;
using PeldeRel.Business;
using PeldeRel.Business.Extensions;
using PeldeRel.Business.Indexing;
using PeldeRel.Component;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.Interface.Data;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.Workflow.InterfaceModel.EventArgs;
using PeldeRel.PlugIn.Bo.Interface;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Exceptions;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.Utilities;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Xml.Extensions;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace PeldeRel.Migration.Workflow
{
    public partial class MigrationWorkItem : UIWorkItem, IMigrationWorkItem
    {
        #region private Methods

        /// <summary>
        /// Deletes the given files one by one. A null sequence is a no-op, and the scheduler
        /// settings file is kept unless includeSchedulerSettings is true.
        /// </summary>
        private static void DeleteFiles(IEnumerable<string> files, bool includeSchedulerSettings)
        {
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule.DeleteFiles))
            {

                // A null list means there is nothing to delete, so the method leaves without
                // touching the file system.
                if (files == null)
                {
                    return;
                }

                // ReSharper disable once AssignNullToNotNullAttribute
                foreach (var file in files)
                {
                    // Each deletion has its own try block so that a failing file is skipped and
                    // the remaining files are still deleted.
                    try
                    {
                        // The match is a substring test on the whole path. Any file whose path
                        // contains SchedulerSettingsFileName is kept, wherever that name appears.
                        if (!includeSchedulerSettings && file.Contains(SchedulerSettingsFileName))
                        {
                            // ReSharper disable once ContinueStatementInsteadOfReturnStatement
                            continue;
                        }

                        File.Delete(file);                       
                    }
                    catch (Exception ex) when (!ex.IsSystemException())
                    {
                        // swallow and go on
                    }
                }
            }
        }

        /// <summary>
        /// Timer handler that counts the revisions in the target system and stores the count on the
        /// current run's statistics.
        /// </summary>
        internal void CountTimerTick(object sender, EventArgs e)
        {
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule.CountTimerTick))
            {
                // Remembers whether the timer was running, so that it is restarted afterwards only
                // in that case. A missing timer counts as not running.
                var timerRunning = _countTimer?.Enabled == true;
                if (timerRunning)
                {
                    // Stops the timer while counting, so no further tick is raised during a count
                    // that may take longer than one interval.
                    _countTimer.Stop();
                }
                
                var revisions = DmsNeuGetRevisionCount();

                // The count is always fetched, but it is stored only when a MigrationController is
                // present.
                if (MigrationController != null)
                {
                    SchedulerSettings.GetStatistics().GetCurrentRun().Revisions = revisions;
                }

                if (timerRunning)
                {
                    _countTimer.Start();
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Public entry point that runs the whole migration inside a performance recording scope.
        /// </summary>
        public void RunMigration()
        {
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule.RunMigration))
            {
                Run();
            }
        }

        /// <summary>
        /// Imports the filing plan for either receipts (iBeleg true) or documents. The document
        /// branch also imports the global import folder settings and the Knigge. In both cases the
        /// scheduler settings and index mappings are persisted afterwards.
        /// </summary>
        public void ImportIndex(bool iBeleg, bool updateModus)
        {
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule.ImportIndex, $"documentSource:{iBeleg}"))
            {
                // Text used only in the trace messages, to tell which source is being imported.
                var documentSourceText = iBeleg
                    ? "Belege "
                    : "Dokumente ";

                Tracer.Error("PeldeRel.Migration",
                    "Ablagerahmen einspielen für " + documentSourceText);

                EnumMigrationProgressState = EnumMigrationProgressState.FilingPlan;

                // The existing filing plan is deleted only for a full import: updateModus must be
                // false and DeleteFilingPlan must be set. For example, updateModus true never
                // deletes, whatever the setting says.
                _importExport.ImportIndex(
                    iBeleg,
                    !updateModus && SchedulerSettings.DeleteFilingPlan);

                // The Knigge and the global import folder settings belong to the document import
                // only, so a receipt import skips them.
                if (!iBeleg)
                {
                    ImportGlobalImportFolderSettings();
                    EnumMigrationProgressState = EnumMigrationProgressState.Knigge;
                    Tracer.Error("PeldeRel.Migration",
                        "Knigge einspielen für " + documentSourceText);
                    _importExport.ImportKnigge(RootWorkItem as UIWorkItem);
                }
            }

            // Runs after the recording scope has ended, for both branches. It stores the scheduler
            // settings and the index mappings collected during the import.
            WriteSchedulerSettings();
            XmlImport.StoreIndexMappings(SettingsPath);
        }
        
        /// <summary>
        /// Imports only the Knigge, without the filing plan, and then saves the scheduler settings.
        /// </summary>
        public void ImportKnigge()
        {
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule.ImportKnigge))
            {
                _importExport.ImportKnigge(RootWorkItem as UIWorkItem);
                WriteSchedulerSettings();
            }
        }

        /// <summary>
        /// Creates new MigrationSettings for IntenalTests
        /// </summary>
        public void IntenalTestsCreateMigrationSettings()
        {
            // Picks the import flags by platform. Bo imports chambers only, Mittelstand imports
            // receipts and companies, and every other platform imports archive and receipts.
            if (PlatformManager.IsBo)
            {
                SchedulerSettings.ImportArchive = false;
                SchedulerSettings.ImportBeleg = false;
                SchedulerSettings.ImportKammer = true;
                SchedulerSettings.ImportUnternehmen = false;
            }
            else if (PlatformManager.IsMittelstand)
            {
                SchedulerSettings.ImportArchive = false;
                SchedulerSettings.ImportBeleg = true;
                SchedulerSettings.ImportKammer = false;
                SchedulerSettings.ImportUnternehmen = true;
            }
            else
            {
                SchedulerSettings.ImportArchive = true;
                SchedulerSettings.ImportBeleg = true;
                SchedulerSettings.ImportKammer = false;
                SchedulerSettings.ImportUnternehmen = false;
            }

            // Domain mappings are set before the start timer is created, so they are stored before
            // its first tick.
            InternalTestsSetDomainMappings();

            // Starts a Windows Forms timer that raises startTimer_Tick every 200 milliseconds.
            _startTimer = new System.Windows.Forms.Timer
            {
                Interval = 200
            };
            _startTimer.Tick += startTimer_Tick;
            _startTimer.Start();
           
            // Maps legacy index field names to a target field name and a display name. For
            // example, CUST_Kilometerstand becomes Zahl1 with the display text "Zahl 1".
            var indFieldMappings = new Dictionary<string, FieldMappingEntry>
                {
                    {"CUST_Kennzeichen", new FieldMappingEntry("Text1", "Text 1")},
                    {"CUST_UebergebenAn", new FieldMappingEntry("Text2", "Text 2")},
                    {"AUTOR_BEZ", new FieldMappingEntry("Text3", "Text 3")},
                    {"CUST_Kilometerstand", new FieldMappingEntry("Zahl1", "Zahl 1")},
                    {"CUST_Subvention", new FieldMappingEntry("Zahl3", "Zahl 3")},
                    {"CUST_Zulassungsdatum", new FieldMappingEntry("Datum1", "Datum 1")}
                };

            // Path.Combine ignores ImportPath when SettingsPath is an absolute path, so the
            // mapping file then ends up directly under SettingsPath.
            StoreMapping(indFieldMappings, Path.Combine(ImportPath, SettingsPath, "IndFieldsMapping.xml"));
        }

        /// <summary>
        /// Sets fixed source-to-domain mappings and domain names for internal tests, depending on
        /// the platform.
        /// </summary>
        private void InternalTestsSetDomainMappings()
        {
            if (PlatformManager.IsMittelstand)
            {
                // On Mittelstand the source ids 1 to 6 and 39 map to Individual1 to Individual7.
                // Individual8 is named below but gets no source mapping.
                SetDomainMapping(1, EnumDomains.Individual1);
                SetDomainMapping(2, EnumDomains.Individual2);
                SetDomainMapping(3, EnumDomains.Individual3);
                SetDomainMapping(4, EnumDomains.Individual4);
                SetDomainMapping(5, EnumDomains.Individual5);
                SetDomainMapping(6, EnumDomains.Individual6);
                SetDomainMapping(39, EnumDomains.Individual7);

                FilingPlanManager.UpdateDomainConfiguration(EnumDomains.Individual1, "Individuell 1", EnumMasterDataType.Individual);
                FilingPlanManager.UpdateDomainConfiguration(EnumDomains.Individual2, "Individuell 2", EnumMasterDataType.Individual);
                FilingPlanManager.UpdateDomainConfiguration(EnumDomains.Individual3, "Individuell 3", EnumMasterDataType.Individual);
                FilingPlanManager.UpdateDomainConfiguration(EnumDomains.Individual4, "Individuell 4", EnumMasterDataType.Individual);
                FilingPlanManager.UpdateDomainConfiguration(EnumDomains.Individual5, "Individuell 5", EnumMasterDataType.Individual);
                FilingPlanManager.UpdateDomainConfiguration(EnumDomains.Individual6, "Individuell 6", EnumMasterDataType.Individual);
                FilingPlanManager.UpdateDomainConfiguration(EnumDomains.Individual7, "Individuell 7", EnumMasterDataType.Individual);
                FilingPlanManager.UpdateDomainConfiguration(EnumDomains.Individual8, "Individuell 8", EnumMasterDataType.Individual);
            }
            else
            {
                // On Bo both source 2 and source 59 map to IndividualChambersAndBo. On the other
                // platforms source 2 maps to Tax instead.
                SetDomainMapping(2, PlatformManager.IsBo ? EnumDomains.IndividualChambersAndBo : EnumDomains.Tax);
                SetDomainMapping(54, EnumDomains.Individual1);
                SetDomainMapping(55, EnumDomains.Individual2);
                SetDomainMapping(56, EnumDomains.Individual3);
                SetDomainMapping(59, EnumDomains.IndividualChambersAndBo);
                // Only Individual1 to Individual3 are configured here. Individual3 uses the LAW
                // master data type, the other two use Tax.
                FilingPlanManager.UpdateDomainConfiguration(EnumDomains.Individual1, "IndividuellMitOrdnerRegister", EnumMasterDataType.Tax);
                FilingPlanManager.UpdateDomainConfiguration(EnumDomains.Individual2, "Leitung", EnumMasterDataType.Tax);
                FilingPlanManager.UpdateDomainConfiguration(EnumDomains.Individual3, "Rechtsberatung", EnumMasterDataType.LAW);
            }
        }

        /// <summary>
        /// Sets one domain mapping in XmlImport and then writes all domain mappings to the settings
        /// folder under ImportPath. Each call therefore rewrites the stored mapping file, and the
        /// result of XmlImport.SetDomainMapping is returned whether or not storing succeeds.
        /// </summary>
        public bool SetDomainMapping(int source, EnumDomains destination)
        {
            Tracer.Error("PeldeRel.Migration",
                $"SetDomainMapping Quelle: {source} Ziel  {destination}");
            var result = XmlImport.SetDomainMapping(source, destination);
            XmlImport.StoreMapping(MigrationMappingType.Domains, Path.Combine(ImportPath, SettingsPath));
            return result;
        }

        /// <summary>
        /// Renames a domain and sets its master data type through FilingPlanManager, and returns
        /// that manager's error value unchanged.
        /// </summary>
        public EnumDomainConfigurationError SetDomainConfiguration(EnumDomains domain, string name, EnumMasterDataType masterDataType)
        {
            Tracer.Error("PeldeRel.Migration",
                $"SetDomainConfiguration Domain: {domain} Name {name} MasterData {masterDataType}");
            return FilingPlanManager.UpdateDomainConfiguration(domain, name, masterDataType);
        }

        /// <summary>
        /// Deletes the existing filing plans of the IndividualChambersAndBo and Tax domains. It
        /// does this only when DeleteFilingPlan is set in the scheduler settings.
        /// </summary>
        public void DeleteIndex()
        {
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule.DeleteIndex))
            {
                if (!SchedulerSettings.DeleteFilingPlan)
                {
                    return;
                }

                EnumMigrationProgressState = EnumMigrationProgressState.DeletingFilingPlans;

                Tracer.Error("PeldeRel.Migration",
                    MigrationController.MigrationStatusText);

                DeleteFolders((int)EnumDomains.IndividualChambersAndBo);
                DeleteFolders((int)EnumDomains.Tax);
            }
        }

        /// <summary>
        /// Deletes every folder of the given domain except the all-documents folder, which is
        /// always kept.
        /// </summary>
        private void DeleteFolders(int domainId)
        {
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule.DeleteFolders))
            {
                var folders = FilingPlanManager.GetFolders(domainId);

                foreach (var folder in folders)
                {
                    if (!folder.IsAllDocumentsFolder)
                    {
                        FilingPlanManager.DeleteFolder(folder.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Marks the progress state as Clients before delegating, so the state shows the running
        /// step while the clients are imported.
        /// </summary>
        public void ImportClients()
        {
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule.ImportClients))
            {
                EnumMigrationProgressState = EnumMigrationProgressState.Clients;
                _importExport.ImportClients();
            }
        }

        /// <summary>
        /// Imports business-office data through _importExport without changing
        /// EnumMigrationProgressState.
        /// </summary>
        public void ImportBoData()
        {
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule.ImportClients))
            {
                _importExport.ImportBoData();
            }
        }
        
        /// <summary>
        /// Import Documents
        /// </summary>
        /// <param name="schedulerSettings">Settings</param>
        public void ImportDocuments(ISchedulerSettings schedulerSettings)
        {
            using (DmsRecorder.RecordScope(Reasons.Performance, MigrationWorkItemModule.ImportDocuments))
            {
                if (schedulerSettings == null)
                {
                    return;
                }

                // The interface is cast to the concrete SchedulerSettings type, so any other
                // implementation makes this line throw InvalidCastException.
                SchedulerSettings = (SchedulerSettings) schedulerSettings;
                // The document source stays Unknown unless a matching package file exists in the
                // block folder, which is ImportPath combined with LastBlockNumber in invariant
                // culture.
                var documentSource = DocumentSourceClassic.Unknown;
                if (PaketFileExists(Path.Combine(ImportPath, schedulerSettings.LastBlockNumber.ToString(CultureInfo.InvariantCulture)),
                    "-DokumenteDmsBelege",
                    schedulerSettings.LastBlockNumber))
                {
                    documentSource = DocumentSourceClassic.iBelege;
                }

                // This check runs after the receipts check, so when both package files exist the
                // source ends up as Kammer.
                if (PaketFileExists(Path.Combine(ImportPath, schedulerSettings.LastBlockNumber.ToString(CultureInfo.InvariantCulture)),
                    "-DokumenteDmsKammer",
                    schedulerSettings.LastBlockNumber))
                {
                    documentSource = DocumentSourceClassic.Kammer;
                }

                // Passes the block number and detected source together with the stored settings,
                // which are the same object as the schedulerSettings argument.
                _importExport.ImportDocuments(schedulerSettings.LastBlockNumber, documentSource, SchedulerSettings);
            }
        }
        #endregion

        #region Xml FileNumberAreas and Filenumbers
        /// <summary>
        /// Reads the file number areas from an XML export file and imports them. A missing file is
        /// skipped without any message.
        /// </summary>
        public void ImportXmlFileNumberAreas(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            // The export is read with code page 1252, and the text is deserialized into
            // XmlClassicAktenzeichenBereichListe before the areas are imported.
            using (var fileStreamAktenzeichenBereiche = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var fileAktenzeichenBereiche = new StreamReader(fileStreamAktenzeichenBereiche, Encoding.GetEncoding(1252)))
            {
                Tracer.Error("PeldeRel.Migration", (object)"AktenzeichenBereiche werden eingespielt");
                var xmlAktenzeichenBereiche = fileAktenzeichenBereiche.CreateXmlObject<XmlClassicAktenzeichenBereichListe>();

                ImportXmlFileNumberAreas(xmlAktenzeichenBereiche);
            }
        }

        /// <summary>
        /// For each XML area, reuses the first area the facade finds by its number, or creates a
        /// new one from the XML data. It then saves the area and caches it by its external key.
        /// </summary>
        private void ImportXmlFileNumberAreas(XmlClassicAktenzeichenBereichListe xmlAktenzeichenBereiche)
        {
            foreach (var aktenzeichenBereich in xmlAktenzeichenBereiche.XmlClassicAktenzeichenBereich)
            {
                try
                {
                    var boFileNumberAreaFacadeManager = ServiceManager.Get<IBoFileNumberAreaFacadeManager>();

                    var boFileNumberAreasByName = boFileNumberAreaFacadeManager.GetFileNumberAreaByNumber(aktenzeichenBereich.Bereich);

                    BoFileNumberAreaDto boFileNumberAreaToSave;
                    if (boFileNumberAreasByName != null && boFileNumberAreasByName.Count > 0)
                    {
                        // When several areas share the number, only the first one returned is
                        // used.
                        boFileNumberAreaToSave = boFileNumberAreasByName[0];
                    }
                    else
                    {
                        var boMigrationFileNumberAreaDto = new BoMigrationFileNumberAreaDto();
                        MapXmlFileNumberAreaToMigrationFileNumberAreaDto(boMigrationFileNumberAreaDto, aktenzeichenBereich);
                        boFileNumberAreaToSave = boFileNumberAreaFacadeManager.AddBoFileNumberArea(boMigrationFileNumberAreaDto);
                    }

                    // Möglicherweise ist der Aktenzeichenbereich bereits vorhanden
                    var boFileNumberAreaByName = BoFileNumberAreaManager.GetBoFileNumberAreaByName(boFileNumberAreaToSave.Bereich);
                    // If an area with this name already exists in BoFileNumberAreaManager, its Id
                    // is copied onto the DTO and the sync time is refreshed before saving.
                    if (boFileNumberAreaByName != null)
                    {
                        boFileNumberAreaToSave.SyncTime = DateTime.Now;
                        boFileNumberAreaToSave.Id = boFileNumberAreaByName.Id;
                    }
                    var newFileNumberArea = BoFileNumberAreaManager.SaveBoFileNumberArea(boFileNumberAreaToSave);
                    // Caches the saved area by its external key. The file number import later
                    // looks here before it asks the managers.
                    FileNumberAreaCache[newFileNumberArea.Externerschluessel] = newFileNumberArea;
                }
                catch (Exception ex) when (!ex.IsSystemException())
                {
                    // Only non-system exceptions are caught here. The area is logged by its
                    // description and the loop goes on with the next area.
                    Tracer.Error("PeldeRel.Migration", ex,
                        "  Der Aktenzeichenbereich " + aktenzeichenBereich.Bezeichnung + " konnte nicht gespeichert werden.");
                }
            }
        }

        /// <summary>
        /// Reads the file numbers from an XML export file (code page 1252) and imports them. A
        /// missing file is skipped without any message.
        /// </summary>
        public void ImportXmlFileNumbers(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            using (var fileStreamAktenzeichen = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var fileAktenzeichen = new StreamReader(fileStreamAktenzeichen, Encoding.GetEncoding(1252)))
            {
                Tracer.Error("PeldeRel.Migration", (object)"Aktenzeichen werden eingespielt");
                var xmlAktenzeichen = fileAktenzeichen.CreateXmlObject<XmlClassicAktenzeichenListe>();

                ImportXmlFileNumbers(xmlAktenzeichen);
            }
        }

        /// <summary>
        /// For each XML file number, normalizes the number and reuses an existing record or creates
        /// a new one. It then resolves its file number area and saves it with a fresh sync time.
        /// </summary>
        private void ImportXmlFileNumbers(XmlClassicAktenzeichenListe xmlAktenzeichen)
        {
            foreach (var aktenzeichen in xmlAktenzeichen.XmlClassicAktenzeichen)
            {
                try
                {
                    // Only numbers with three or four slash-separated parts are rebuilt, and only
                    // the first two parts are trimmed. For example, "AB / 12 /2020/1" becomes
                    // "AB/12/2020/1". Numbers with other part counts are kept as they are.
                    string[] parts = aktenzeichen.Aktenzeichen.Split('/');
                    if ((parts.Length == 3) || (parts.Length == 4))
                    {
                        aktenzeichen.Aktenzeichen = parts[0].Trim() + '/' + parts[1].Trim() + '/' + parts[2];
                    }
                    
                    if (parts.Length == 4)
                    {
                        aktenzeichen.Aktenzeichen = aktenzeichen.Aktenzeichen + '/' + parts[3]; 
                    }
                    var boFileNumberToSave = BoFileNumberManager.GetBoFileNumbersByName(aktenzeichen.Aktenzeichen);

                    // No existing file number was found by name, so a new one is created through
                    // the facade.
                    if (null == boFileNumberToSave)
                    {
                        var boFacadeFileNumberManager = ServiceManager.Get<IBoFileNumberFacadeManager>();
                        var boMigrationFileNumberDto = new BoMigrationFileNumberDto();
                        // Mapping fails only when no area with the given name exists. The number
                        // is then logged and skipped, and nothing is created for it.
                        if (!MapXmlFileNumberToMigrationFileNumberDto(boMigrationFileNumberDto, aktenzeichen))
                        {
                            Tracer.Error("PeldeRel.Migration",
                                "  Das Aktenzeichen " + aktenzeichen.Aktenzeichen +
                                    " konnte nicht übernommen werden. Der Aktenzeichenbereich " + aktenzeichen.Bereich +
                                    " existiert nicht. ");
                            continue;
                        }
                        boFileNumberToSave = boFacadeFileNumberManager.AddBoFileNumber(boMigrationFileNumberDto);
                    }

                    BoFileNumberAreaDto boFileNumberArea;
                    // An area with a non-empty external key is looked up first in
                    // FileNumberAreaCache, then in BoFileNumberAreaManager by Guid.
                    if (boFileNumberToSave.AktenzeichenBereich.Externerschluessel != Guid.Empty)
                    {
                        // Erst im Cache nach dem BoFileNumberArea schauen (aufgrund der AZBereiche, die durch <AZ><AKTZBereich...> definiert wurden)
                        boFileNumberArea = FileNumberAreaCache.GetValueSafe(boFileNumberToSave.AktenzeichenBereich.Externerschluessel);
                                           // Dann ein die Default AZBereiche abholen (Schnelldefinition ungleich 0)
                        if (boFileNumberArea == null)
                        {
                            // Falls back to the manager for areas that are not in the cache, which
                            // are those not imported in this run.
                            boFileNumberArea =
                                BoFileNumberAreaManager.GetBoFileNumberAreaByGuid(boFileNumberToSave.AktenzeichenBereich.Externerschluessel);
                        }
                    }
                    else
                    {
                        // Gibt es gar kein ExterneSchlsl (z.B. 0) hole das BoFileNumberArea per Id ab
                        // Erst im Cache nach dem BoFileNumberArea schauen (logischer weise haben hier alle ein BoFileNumberArea aus den AZ-Bereichen)
                        boFileNumberArea = FileNumberAreaCache.Values.SingleOrDefault(fna => fna.Id == boFileNumberToSave.AktenzeichenBereich.Id) ??
                                           BoFileNumberAreaManager.GetBoFileNumberAreaById(boFileNumberToSave.AktenzeichenBereich.Id);
                    }

                    // Replaces the area reference with the resolved area object. The resolved
                    // value is null if neither the cache nor the manager knows the area.
                    boFileNumberToSave.AktenzeichenBereich = boFileNumberArea;

                    boFileNumberToSave.SyncTime = DateTime.Now;
                    
                    BoFileNumberManager.SaveBoFileNumber(boFileNumberToSave);
                    
                }
                catch (Exception ex) when (!ex.IsSystemException())
                {
                    // Any non-system failure for this number, including the create or save calls,
                    // is logged with the number's description, and the loop continues.
                    Tracer.Error("PeldeRel.Migration", ex,
                        "  Das Aktenzeichen " + aktenzeichen.Bezeichnung + 
                        " konnte nicht gespeichert werden.");
                }
            }
        }

        /// <summary>
        /// Fills a migration DTO from the XML file number. It returns false only when the named
        /// area cannot be found, and true otherwise, even if the person or user could not be
        /// resolved.
        /// </summary>
        private bool MapXmlFileNumberToMigrationFileNumberDto(BoMigrationFileNumberDto  boMigrationFileNumberDto, XmlClassicAktenzeichen aktenzeichen)
        {
            var boFileNumberAreaManager = ServiceManager.Get<IBoFileNumberAreaManager>();

            // Erst im Cache nach dem BoFileNumberArea schauen (aufgrund der AZBereiche, die durch <AZ><AktzBereich..> definiert wurden)
            var azBereich = FileNumberAreaCache.Values.SingleOrDefault(fna => 
                fna.Bereich.Equals(aktenzeichen.Bereich, StringComparison.OrdinalIgnoreCase)) ??
            // Dann ein die Default AZBereiche übergeben
            boFileNumberAreaManager.GetBoFileNumberAreaByName(aktenzeichen.Bereich);
            // The area is found by a case-insensitive name match in the cache first, then by name
            // in the manager. Its external key becomes FileNumberAreaId.
            if (azBereich != null)
            {
                boMigrationFileNumberDto.FileNumberAreaId = azBereich.Externerschluessel;
            }
            else
            {
                return false;
            }

            boMigrationFileNumberDto.FileNumber = aktenzeichen.Aktenzeichen;
            boMigrationFileNumberDto.Addition = aktenzeichen.Zusatz;
            boMigrationFileNumberDto.Description = aktenzeichen.Bezeichnung;

            MapBoFileNumberErsteller(boMigrationFileNumberDto, aktenzeichen);

            MapBoFileNumberErlediger(boMigrationFileNumberDto, aktenzeichen);
            
            boMigrationFileNumberDto.CompletionProgram = aktenzeichen.ErledigtVon;
            // DateTime.MinValue marks a missing date in the XML, so it becomes null. Any other
            // value is taken over unchanged.
            boMigrationFileNumberDto.CompletionDate = aktenzeichen.Erledigungsdatum == DateTime.MinValue ? (DateTime?) null : aktenzeichen.Erledigungsdatum;
            boMigrationFileNumberDto.PlannedDeletionDate = aktenzeichen.Loeschdatum == DateTime.MinValue ? (DateTime?) null : aktenzeichen.Loeschdatum;

            if (!string.IsNullOrEmpty(aktenzeichen.PersonenId))
            {
                // A missing person id yields the default pair, whose key is null and whose value
                // is an empty Guid. That pair is what the Equals check detects, and in that case
                // the number is created without a person.
                KeyValuePair<string, Guid> aktenzeichenPersonMap = XmlImport.BoPersonMapping.FirstOrDefault(p => p.Key == aktenzeichen.PersonenId);
                if (!aktenzeichenPersonMap.Equals(default(KeyValuePair<string, Guid>)))
                {
                    boMigrationFileNumberDto.PersonId = aktenzeichenPersonMap.Value;
                }
                else
                {
                    Tracer.Error("PeldeRel.Migration",
                "  Die Person: " + aktenzeichen.PersonenId +
                " konnte nicht am Aktenzeichen: " + aktenzeichen.Aktenzeichen +
                " gesetzt werden.");
                    // Aktenzeichen wird dennoch angelegt
                }
            }

            return true;
        }

        /// <summary>
        /// Sets CreationUserId from the legacy creator. The creator is upper-cased with the current
        /// culture and then compared with the UserMapping keys.
        /// </summary>
        private void MapBoFileNumberErsteller(BoMigrationFileNumberDto boMigrationFileNumberDto, XmlClassicAktenzeichen aktenzeichen)
        {
            if (!string.IsNullOrEmpty(aktenzeichen.Ersteller))
            {
                var erstellerMap = XmlImport.UserMapping.FirstOrDefault(u => u.Key == aktenzeichen.Ersteller?.ToUpper(CultureInfo.CurrentCulture));
                // If no user mapping exists for the creator, the creator is silently left unset.
                // Only a mapping that has no matching user Guid is logged.
                if (!erstellerMap.Equals(default(KeyValuePair<string, XmlBenutzer>)))
                {
                    var ersteller = UserManager.GetUserGuidById(erstellerMap.Value.Benutzerid);
                    if (ersteller.HasValue)
                    {
                        boMigrationFileNumberDto.CreationUserId = ersteller.Value;
                    }
                    else
                    {
                        Tracer.Error("PeldeRel.Migration",
                            "  Ersteller: " + aktenzeichen.Ersteller +
                            " konnte nicht am Aktenzeichen: " + aktenzeichen.Aktenzeichen +
                            " gesetzt werden.");
                        // Aktenzeichen wird dennoch angelegt
                    }
                }
            }
        }

        /// <summary>
        /// Sets UserId from the legacy completer. It uses the same upper-cased UserMapping lookup
        /// and the same logging rules as the creator mapping.
        /// </summary>
        private void MapBoFileNumberErlediger(BoMigrationFileNumberDto boMigrationFileNumberDto, XmlClassicAktenzeichen aktenzeichen)
        {
            if (!string.IsNullOrEmpty(aktenzeichen.Erlediger))
            {

                var erledigerMap = XmlImport.UserMapping.FirstOrDefault(u => u.Key == aktenzeichen.Erlediger?.ToUpper(CultureInfo.CurrentCulture));
                if (!erledigerMap.Equals(default(KeyValuePair<string, XmlBenutzer>)))
                {
                    var erlediger = UserManager.GetUserGuidById(erledigerMap.Value.Benutzerid);
                    if (erlediger.HasValue)
                    {
                        boMigrationFileNumberDto.UserId = erlediger.Value;
                    }
                    else
                    {
                        Tracer.Error("PeldeRel.Migration",
                            "  Erlediger: " + aktenzeichen.Erlediger +
                            " konnte nicht am Aktenzeichen: " + aktenzeichen.Aktenzeichen +
                            " gesetzt werden.");
                        // Aktenzeichen wird dennoch angelegt
                    }
                }
            }
        }
        #endregion
        #region Personen

        /// <summary>
        /// Reads the persons from an XML export file (code page 1252), deserializes them and hands
        /// the list to the import overload. A missing file is skipped without any message.
        /// </summary>
        public void ImportXmlPersons(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            using (var fileStreamPersonen = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var filePersonen = new StreamReader(fileStreamPersonen, Encoding.GetEncoding(1252)))
            {
                Tracer.Error("PeldeRel.Migration", (object)"Personen werden eingespielt");
                var xmlPersonen = filePersonen.CreateXmlObject<XmlClassicPersonenListe>();

                ImportXmlPersons(xmlPersonen);
            }
        }
        #endregion
    }
}
