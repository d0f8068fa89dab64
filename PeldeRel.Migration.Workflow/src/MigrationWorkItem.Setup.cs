/*
 * Sets up the migration workitem. The constructor derives the import, packet, settings, metadata
 * and media folders from the active data path or export path and creates those it needs. It also
 * moves the migration exception log into the import folder and loads or creates the scheduler
 * settings, marking a run that was left in the Start state. Service managers are resolved lazily
 * from the injected ServiceManager and mostly cached in backing fields, so ServiceManager must be
 * assigned before any of them is read. CreateAndShowSmartPartMigrationView links the view, its
 * controller and this workitem to each other. CleanImportPath resets settings, mappings and
 * tracing, then deletes leftovers according to the service mode; other methods correct filing rule
 * defaults through SQL, push subject id mappings to the PEA connection and update data path
 * profiles.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using Torderel.ConfigDB;
using PeldeRel.Base.Interface.Data.File;
using PeldeRel.Base.Interface.Dto.Bo;
using PeldeRel.Base.Interface.OpCodes.Migration.Workflow;
using PeldeRel.Business.Indexing;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Workflow.Pea;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.Workflow
{
  /// <summary>
  /// Workitem für Migration.
  /// </summary>
  public partial class MigrationWorkItem : UIWorkItem, IMigrationWorkItem
  {
    #region constructor

    /// <summary>
    /// Konstruktor
    /// </summary>
    public MigrationWorkItem([ServiceDependency] PeldeRel.Component.IServiceManager serviceManager)
    {
      // The whole setup sits in one guard: a non-system exception is only traced, so a failure
      // midway leaves later members such as ProgPath and _importExport unset while construction
      // still completes.
      try
      {
        // A standalone controller exists from the start, so status text can be read before any
        // view is shown; CreateAndShowSmartPartMigrationView later replaces it with the view's own
        // controller.
        this.MigrationController = new MigrationController();

        // Must come first, because SystemManager and ExportSettingsManager resolve through
        // ServiceManager on first access.
        this.ServiceManager = serviceManager;
        this.ActiveDataPath = this.SystemManager.ActiveDataPath;

        // The import folder is "import" below the active data path; it and its Packets and
        // MigrationSettings subfolders are created only if they are missing.
        this.ImportPath = Path.Combine(SystemManager.ActiveDataPath, "import");
        if (!Directory.Exists(this.ImportPath))
          Directory.CreateDirectory(this.ImportPath);

        this.PacketsPath = Path.Combine(this.ImportPath, "Packets");
        if (!Directory.Exists(this.PacketsPath))
          Directory.CreateDirectory(this.PacketsPath);

        this.SettingsPath = Path.Combine(this.ImportPath, "MigrationSettings");
        if (!Directory.Exists(this.SettingsPath))
          Directory.CreateDirectory(this.SettingsPath);

        // The export path comes from the export settings, and no folder is created for it here.
        this.ExportPath = this.ExportSettingsManager.GetExportPath();

        //EXPORT-DB Migration
        //Metadaten und Medien Basisverzeichnis:
        this.MetaDataPath = Path.Combine((ServiceMode == RemoteServiceMode.Export) ? ExportPath  : ImportPath, "MetaData");
        // MetaData lies under ExportPath in Export mode and under ImportPath otherwise; it is
        // created only in Export mode, and a failure to create it is traced while construction
        // carries on.
        if (!Directory.Exists(this.MetaDataPath) && ServiceMode == RemoteServiceMode.Export)
        {
          try
          {
            Directory.CreateDirectory(this.MetaDataPath);
          }
          catch (Exception exception) when (!exception.IsSystemException())
          {
            Tracer.Error("PeldeRel.Migration", string.Format("Fehler beim Erstellen des Verzeichnisses MetaData: {0} EXCEPTION-TEXT: {1}", MetaDataPath, exception ));
          }
        }
        // MediaData uses the same base choice as MetaData but is never created here.
        this.MediaDataPath = Path.Combine((this.ServiceMode == RemoteServiceMode.Export) ? ExportPath : ImportPath, "MediaData");

        // The import folder exists by this point, which satisfies the existence guard in
        // ChangeListenerPath.
        this.ChangeListenerPath(this.ImportPath);

        this.SchedulerSettingsFile = Path.Combine(this.SettingsPath, SchedulerSettingsFileName);


        // A null result falls back to default settings built for the current service mode.
        var schedulerSettings = Workflow.SchedulerSettings.ReadSchedulerSettings(this.SchedulerSettingsFile);
        if (schedulerSettings == null)
        {
          schedulerSettings = new Workflow.SchedulerSettings(this.ServiceMode);
        }

        this.SchedulerSettings = schedulerSettings;
        // The migration log is committed every time the scheduler signals that an execution has
        // finished; the logger itself is resolved on the first such call.
        this.SchedulerSettings.ExecutionFinished += delegate { this.MigrationLogger.CommitLogging();};

        XmlImport.RestoreAllStoredMappings(this.SettingsPath);
        // If the persisted state is still Start at construction time, the previous run never moved
        // on, so it is rewritten as UnexpectedCancel, the delta flag is cleared, the settings are
        // saved and the break is recorded.
        if (this.SchedulerSettings.MigrationState == EnumMigrationState.Start)
        {
          this.SchedulerSettings.MigrationState = EnumMigrationState.UnexpectedCancel;
          this.SchedulerSettings.DeltaMigrationRunning = false;
          this.WriteSchedulerSettings();
          DmsRecorder.Record(Reasons.Info, ServiceTelemetryModule.UiInteraction, "Migration.UnexpectedBreak");
        }
        this.ProgPath = this.SystemManager.ProgPath;
        // ImportExport receives this workitem, so it is created only after the paths and settings
        // have been assigned.
        this._importExport = new ImportExport(this);

        this.LogEnvironmentInformation();
      }
      catch (Exception ex) when (!ex.IsSystemException())
      {
        Tracer.Error("PeldeRel.Migration", ex);
      }
    }



    /// <summary>
    /// Exporter nach Dokumentenzusristungen.
    /// </summary>
    private void ExportDocumentLinks()
    {
      // Each export step follows the same pattern: open a recording scope, set the progress state,
      // trace the controller's status text, then delegate to ImportExport.
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule1.ExportDocumentLinks))
      {
        this.EnumMigrationProgressState = EnumMigrationProgressState.ExportDocLinks;
        Tracer.Error("PeldeRel.Migration", this.MigrationController.MigrationStatusText);

        this._importExport.ExportDocumentLinks();
      }
    }
    /// <summary> Exporter nach ARP-Zuordnungen. </summary>
    private void ExportArpFromDocuments()
    {
      // Same pattern as ExportDocumentLinks, with the ExportArp progress state.
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule1.ExportArpFromDocuments))
      {
        this.EnumMigrationProgressState = EnumMigrationProgressState.ExportArp;
        Tracer.Error("PeldeRel.Migration", this.MigrationController.MigrationStatusText);

        this._importExport.ExportArpFromDocuments();
        
      }
    }

    /// <summary>
    /// Same pattern as the other export steps, with the ExportBuchungsvorschlaege progress state.
    /// </summary>
    private void ExportBuchungsvorschlaege()
    {
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule1.ExportBuchungsvorschlaege))
      {
        this.EnumMigrationProgressState = EnumMigrationProgressState.ExportBuchungsvorschlaege;
        Tracer.Error("PeldeRel.Migration", this.MigrationController.MigrationStatusText);

        this._importExport.ExportBuchungsvorschlaege();
      }
    }


    #endregion

    #region ChangeMigrationListenerPath

    /// <summary>
    /// Baut Listener um
    /// </summary>
    /// <param name="path"></param>
    public void ChangeListenerPath(string path)
    {
      // The path must be non-null and must name an existing directory.
      Guard.ArgumentNotNull(path, nameof(path));
      Guard.ArgumentMatchesCondition(Directory.Exists(path), nameof(path));

      // The listener registered under StandardTraceListenerKey is flushed and deregistered, and
      // its formatter is kept so the new log file is written in the same format.
      var migrationTraceListener = this.GetTraceListener(StandardTraceListenerKey);
      this.RemoveTraceListener(migrationTraceListener);
      var format = migrationTraceListener.TraceFormatter;

      // The file name is "MigrationException_", followed by the local date and time to the second,
      // then ".Log"; AlwaysNew mode and the same key are used to register the replacement.
      var logName = "MigrationException_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".Log";
      migrationTraceListener = new FormattedTextWriterTraceListener(StandardTraceListenerKey, logName, path, format, SessionFileMode.AlwaysNew);
      this.TraceManager.AddTraceListener(StandardTraceListenerKey, migrationTraceListener);
    }

    /// <summary>
    /// Flush runs before Dispose so buffered entries reach the file; the listener is then removed
    /// from the manager by its key.
    /// </summary>
    private void RemoveTraceListener(FormattedTraceListenerBase formattedTextWriterTraceListener)
    {
      formattedTextWriterTraceListener.Flush();
      formattedTextWriterTraceListener.Dispose();
      formattedTextWriterTraceListener.Close();
      this.TraceManager.RemoveTraceListener(formattedTextWriterTraceListener.Key);
    }

    /// <summary>
    /// Returns null when no listener is registered under the key, or when the listener is not a
    /// FormattedTraceListenerWrapperBase and a FormattedTraceListenerBase.
    /// </summary>
    private FormattedTraceListenerBase GetTraceListener(string listenerKey)
    {
      System.Diagnostics.TraceListener traceListener;
      if (!this.TraceManager.TryGetTraceListener(listenerKey, out traceListener))
      {
        return null;
      }

      var wrapper = traceListener as FormattedTraceListenerWrapperBase;
      if (wrapper == null)
      {
        return null;
      }

      var retval = wrapper as FormattedTraceListenerBase;
      if (retval == null)
      {
        return null;
      }

      return retval;
    }
    #endregion

    #region Api
    /// <summary>
    /// Returns das Migration-Logging.
    /// </summary>
    private PeldeRel.Business.Indexing.IMigrationLogger MigrationLogger
    {
      get
      {
        // The logger is resolved once and cached, and ImportPath is pushed into it only on that
        // first resolution; OnRunStarted sets it again before loading its lists.
        if (this._migrationLogger != null)
        {
          return this._migrationLogger;
        }

        this._migrationLogger = this.ServiceManager.Get<PeldeRel.Business.Indexing.IMigrationLogger>();
        this._migrationLogger.ImportPath = this.ImportPath;
        return this._migrationLogger;
      }
    }

    /// <summary>
    /// Set in the constructor to SchedulerSettingsFileName inside the MigrationSettings folder.
    /// </summary>
    private string SchedulerSettingsFile { get; }
    /// <summary>Erstellt die MigrationView und zeigt sie an.</summary>
    public void CreateAndShowSmartPartMigrationView()
    {
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule.CreateAndShowSmartPartMigrationView))
      {
        // Every call adds a new SDI workspace and overwrites _ws with it.
        var workSpaceMgr = this.ServiceManager.Get<IWorkspaceManager>();
        _ws = workSpaceMgr.AddNewWorkspace(null, "Torderel.Framework.PresentationModel.Workspaces.SdiWorkspace", this);
        var smartPart = this.SmartPartManager.AddNewSmartPart(null, "MigrationView", this);

        IWindow window = (IWindow)smartPart;

        // If the smart part's platform object is not a MigrationView, the constructor's controller
        // stays in place, nothing is linked, and the smart part is still shown.
        this.MigView = window.PlatformObject as MigrationView;
        if (this.MigView != null)
        {
          // The view's controller replaces the current one, and the controller, view and workitem
          // are linked to each other.
          this.MigrationController = this.MigView.Controller;
          this.MigrationController.MigView = this.MigView;
          this.MigView.MigrationWorkItem = this;
        }


        _ws.Show(smartPart);
      }
    }
    public PeldeRel.Component.IServiceManager ServiceManager { get; }

    public string ActiveDataPath { get; }

    public string ImportPath { get; }
    private string PacketsPath { get; }
    public string ExportPath { get; }

    public string SettingsPath { get; }

    internal string ProgPath { get; }
    private string MediaDataPath { get; }
    private string ExportXmlMetadataCmd => Path.Combine(ProgPath, "ExportXmlMetaData.exe");
    internal string MetaDataPath { get; }
    internal MigrationController MigrationController { get; set; }

    /// <summary>
    /// Setting the view also passes it to the current controller, if there is one.
    /// </summary>
    private MigrationView MigView
    {
      get { return this._migView; }
      set
      {
        this._migView = value;
        if (this.MigrationController != null)
          this.MigrationController.MigView = value;
      }
    }

    /// <summary>
    /// The cache is created empty on first access and keyed by Guid.
    /// </summary>
    private IDictionary<Guid, BoFileNumberAreaDto> FileNumberAreaCache => this._fileNumberAreaCache ?? (this._fileNumberAreaCache = new Dictionary<Guid, BoFileNumberAreaDto>());

    /// <summary>
    /// Gibt an, ob die Migration gestartet wird.
    /// </summary>
    public bool StartMigration { get; set; }

    /// <summary>
    /// The mode is read from the export settings on every access rather than cached; the
    /// constructor and CleanImportPath use it to choose paths.
    /// </summary>
    internal RemoteServiceMode ServiceMode => this.ExportSettingsManager.GetServiceMode();

    internal bool IsEloExport => this.ExportSettingsManager.IsEloExport();

    #region weitere Properties

    /// <summary>
    /// Manager.
    /// </summary>
    private PeldeRel.Business.ISystemManager SystemManager => this._systemManager ?? (this._systemManager = this.ServiceManager.Get<PeldeRel.Business.ISystemManager>());
    /// <summary>
    /// Like most of the managers below, it resolves once through ServiceManager and is stored in
    /// its backing field by the ?? assignment.
    /// </summary>
    private PeldeRel.Base.Interface.Infrastructure.Environment.IPlatformManager PlatformManager
      => this._platformManager ?? (this._platformManager = this.ServiceManager.Get<PeldeRel.Base.Interface.Infrastructure.Environment.IPlatformManager>());
    /// <summary>
    /// This property and the other Get&lt;...&gt;(true) properties without a backing field resolve
    /// again on every access.
    /// </summary>
    private PeldeRel.Business.ILockManager LockManager => this.ServiceManager.Get<PeldeRel.Business.ILockManager>(true);
    internal PeldeRel.Business.Indexing.IDocumentManager DocumentManager => this._documentManager ?? (this._documentManager = this.ServiceManager.Get<PeldeRel.Business.Indexing.IDocumentManager>());
    internal PeldeRel.Base.Interface.Business.Bo.IBoPersonManager BoPersonManager => this._boPersonManager ?? (this._boPersonManager = this.ServiceManager.Get<PeldeRel.Base.Interface.Business.Bo.IBoPersonManager>());
    internal PeldeRel.Base.Interface.Business.Bo.IBoSeminarManager BoSeminarManager => this._boSeminarManager ?? (this._boSeminarManager = this.ServiceManager.Get<PeldeRel.Base.Interface.Business.Bo.IBoSeminarManager>());
    internal PeldeRel.Base.Interface.Business.Bo.IBoFileNumberAreaManager BoFileNumberAreaManager => this._boFileNumberAreaManager ?? (this._boFileNumberAreaManager = this.ServiceManager.Get<PeldeRel.Base.Interface.Business.Bo.IBoFileNumberAreaManager>());
    internal PeldeRel.Base.Interface.Business.Bo.IBoFileNumberManager BoFileNumberManager => this._boFileNumberManager ?? (this._boFileNumberManager = this.ServiceManager.Get<PeldeRel.Base.Interface.Business.Bo.IBoFileNumberManager>());
    internal PeldeRel.Base.Interface.Business.Bo.IPlaceOfFindingManager PlaceOfFindingManager => this._placeOfFindingManager ?? (this._placeOfFindingManager = this.ServiceManager.Get<PeldeRel.Base.Interface.Business.Bo.IPlaceOfFindingManager>());
    internal PeldeRel.Base.Interface.Business.Bo.IBoEventManager BoEventManager => this._boEventManager ?? (this._boEventManager = this.ServiceManager.Get<PeldeRel.Base.Interface.Business.Bo.IBoEventManager>());
    private PeldeRel.Business.Indexing.IFilingPlanManager FilingPlanManager => this._filingPlanManager ?? (this._filingPlanManager = this.ServiceManager.Get<PeldeRel.Business.Indexing.IFilingPlanManager>());
    internal PeldeRel.Business.Configuration.IImportDirectoryManager ImportDirectoryManager => this._importDirectoryManager ?? (this._importDirectoryManager = this.ServiceManager.Get<PeldeRel.Business.Configuration.IImportDirectoryManager>());
    internal PeldeRel.Business.IKniggeManager KniggeManager => this._kniggeManager ?? (this._kniggeManager = this.ServiceManager.Get<PeldeRel.Business.IKniggeManager>());
    internal PeldeRel.Business.Configuration.IPfbInputSettingsManager PfbInputSettingsManager => this.ServiceManager.Get<PeldeRel.Business.Configuration.IPfbInputSettingsManager>(true);
    private Torderel.ConfigDB.IConfigDBManager ConfigDbManager => this._configdbmanager ?? (this._configdbmanager = this.ServiceManager.Get<Torderel.ConfigDB.IConfigDBManager>());
    private PeldeRel.Business.IOcrManager OcrManager => this._ocrManager ?? (this._ocrManager = this.ServiceManager.Get<PeldeRel.Business.IOcrManager>());
    private PeldeRel.Base.Interface.Data.IConnectionController ConnectionController => this._connectionController ?? (this._connectionController = this.ServiceManager.Get<PeldeRel.Base.Interface.Data.IConnectionController>());
    private Torderel.Framework.Diagnostics.ITraceManager TraceManager => this._traceManager ?? (this._traceManager = this.ServiceManager.Get<Torderel.Framework.Diagnostics.ITraceManager>());
    private PeldeRel.Base.Interface.Business.User.IUserDataManager UserManager => this._userManager ?? (this._userManager = this.ServiceManager.Get<PeldeRel.Base.Interface.Business.User.IUserDataManager>());
    private IExportSettingsManager ExportSettingsManager => this._exportSettingsManager ?? (this._exportSettingsManager = this.ServiceManager.Get<IExportSettingsManager>(true));
    private IDmsClassicConnectionController DmsClassicConnectionController => this.ServiceManager.Get<IDmsClassicConnectionController>(true);
    private IFileController FileController => this.ServiceManager.Get<IFileController>(true);
    /// <summary>
    /// This one resolves through Services, not through ServiceManager.
    /// </summary>
    private PeldeRel.Data.IConnectionController OldConnectionController => this.Services.Get<PeldeRel.Data.IConnectionController>(true);
    private ISmartPartManager SmartPartManager => this.ServiceManager.Get<ISmartPartManager>();
    #region Dispose

    /// <summary>
    /// Dispose Aufruf der Basis. Ein- und Ausgabe beenden.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule.Dispose))
      {
        // The base dispose runs first; the timers are disposed only when disposing is true and are
        // set to null afterwards, so a repeated call skips them.
        base.Dispose(disposing);

        if (!disposing)
          return;

        _startTimer?.Dispose();
        _startTimer = null;

        _countTimer?.Dispose();
        _countTimer = null;
      }
    }
    #endregion Dispose
    #region Timer

    private void startTimer_Tick(object sender, EventArgs e)
    {
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule.startTimer_Tick))
      {
        // The timer is stopped before Migrate runs, so each start of the timer leads to one
        // migration call.
        this._startTimer.Stop();
        this.Migrate();
      }
    }

    /// <summary>
    /// Überprüft die Einträge im MigrationLogger und holt ggf Dokumente mit Fehlern mit ab. 
    /// </summary>
    protected override void OnRunStarted()
    {
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule.OnRunStarted))
      {
        // Document counts are read first; the logger then gets the current import path and loads
        // its lists, and any temporary error entries are moved into the error log list, cleared,
        // and the scheduler settings are written.
        this.DmsReadDocumentCounts();

        this.MigrationLogger.ImportPath = this.ImportPath;
        this.MigrationLogger.InitialReadLists();
        if (this.MigrationLogger.DocumentErrorListTemp.Count != 0)
        {
          this.MigrationLogger.InsertInErrorLogList(this.MigrationLogger.DocumentErrorListTemp.CopyToList());
          this.MigrationLogger.ClearErrorListTemp();
          this.WriteSchedulerSettings();
        }
      }
    }

    #endregion Timer
    #endregion Properties
    #endregion

    #region public methods

    /// <summary>
    /// Räumt Import-Ordner auf, löscht XML-, Log- und Textdateien sowie die Hilfsverzeichnisse.
    /// </summary>
    public void CleanImportPath(bool includeSchedulerSettings)
    {
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule.CleanImportPath))
      {
        // With includeSchedulerSettings set, the settings are reset and written back to the same
        // file the constructor reads.
        if (includeSchedulerSettings)
        {
          this.SchedulerSettings.ResetToStandardSettings();
          Workflow.SchedulerSettings.WriteSchedulerSettings(Path.Combine(this.SettingsPath, SchedulerSettingsFileName), this.SchedulerSettings);
        }
        // The stored mappings in the settings folder are cleared first, then StoreAllMappings
        // writes to that folder again.
        XmlImport.ClearAllStoredMappings(this.SettingsPath);
        XmlImport.StoreAllMappings(this.SettingsPath);

        // The trace listeners are closed and removed before the *.log files are deleted.
        this.CleanTracing();
        // In Export mode only the top level of the import folder is searched, otherwise all
        // subfolders are; on .NET Framework a three-letter extension pattern also matches longer
        // extensions that start with it, such as ".logx".
        DeleteFiles(this.ImportPath, this.ServiceMode == RemoteServiceMode.Export ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories, includeSchedulerSettings, "*.xml", "*.log", "*.txt");
        // The blacklist file is removed only when a path is set.
        if (this.BlacklistFilepath != null)
          File.Delete(this.BlacklistFilepath);
        DeleteDirectory(this.ImportPath, "LoeschtabelleDms");
        DeleteDirectory(this.ImportPath, "DatenqualitaetDms");
        // Numbered packet folders left directly under the import folder are removed.
        DeleteHangingPaketDirs();

        // In Export mode the export path is cleaned and Packets is removed; otherwise MediaData
        // and MetaData are removed, and in that mode both lie under ImportPath.
        if (ServiceMode == RemoteServiceMode.Export)
        {
          this.CleanExportPath();
          DeleteDirectory(this.PacketsPath);
        }
        else
        {
          DeleteDirectory(this.MediaDataPath);
          DeleteDirectory(this.MetaDataPath);
        }
      }
    }

    private void CleanTracing()
    {
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule1.CleanTracing))
      {
        this.MigrationLogger.ResetToStandardSettings();

        var standardTraceListener = this.GetTraceListener(StandardTraceListenerKey);
        this.RemoveTraceListener(standardTraceListener);

        var migrationTraceListener = this.GetTraceListener(MigrationTraceListenerKey);
        this.RemoveTraceListener(migrationTraceListener);
      }
    }
    
    /// <summary>
    /// Setzt den Datenpfad in den NetProfilen für den aktuell aktiven Datenpfad.
    /// </summary>
    public void SetImportPathForDataPathEnviromentWithProfil()
    {
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule.SetImportPathForDataPathEnviromentWithProfil))
      {
        // The active directory comes from the local config DB; ReadNetProfiles traces its own
        // failure and returns null.
        var aktiveDatenpfad = this.GetActiveDataDirectory();
        var netprofiles = this.ReadNetProfiles();
        try
        {
          foreach (var key in netprofiles.GetKeys())
          {
            // For each profile key, the K0005100 entry is replaced by "Id;;Path" of the active
            // directory unless it already contains that Id (case-insensitive); the whole value is
            // replaced, not appended to.
            var entry = key.GetEntry("K0005100");
            //evtl ist der Datenpfad in der Liste schon enthalten. Dann ist der Eintrag aktuell.
            if (entry != null && entry.Value.ToString().IndexOf(aktiveDatenpfad.Id, StringComparison.CurrentCultureIgnoreCase) ==-1)
              entry.Value = aktiveDatenpfad.Id + ";;" + aktiveDatenpfad.Path;
          }
        }
        catch (Exception ex) when (!ex.IsSystemException())
        {
          Tracer.Error("PeldeRel.Migration", string.Format("Fehler bei WriteProfile aufgetreten. Ermittlung der DatenpfadGUID. DatenpfadGUID: {0} EXCEPTION-TEXT: {1}", aktiveDatenpfad.Id , ex));
        }
      }      
    }
    /// <summary>
    /// Korrigiert alle Knigge-Standardeinstellungen, die im Migrationsvorgang nicht aufgelöst
    /// werden konnten.
    /// </summary>
     public void KorrektKniggesToImportedArp()
    {
      // Knigge rules with kniggeid from 3000 to 3051 inclusive and spalte 1022 get wert set to the
      // ordnerid whose ordner text equals the knigge's standardOrdner, limited to bereich 51; the
      // inner joins leave rules without a matching text unchanged.
      var commandText =
        "update torderel.u_dok_kniggeregel set wert = ordnerid " +
        "from torderel.u_dok_kniggeregel " +
        "join torderel.u_dok_knigge on torderel.u_dok_kniggeregel.knigge = torderel.u_dok_knigge.kniggeid " +
        "join torderel.u_dok_ordner on torderel.u_dok_knigge.standardOrdner = torderel.u_dok_ordner.text " +
        "and torderel.u_dok_ordner.bereich = 51 " +
        "where kniggeid between 3000 and 3051 " +
        "and spalte = 1022";

      using (var connection = this.ConnectionController.CreateDocumentConnection())
      {
        using (var command = new SqlCommand(commandText, connection.SqlConnection))
        {
          command.ExecuteNonQuery();
        }
      }

      // The same correction is made for spalte 1023 using the register whose text equals
      // standardRegister, with no bereich filter.
      commandText =
        "update torderel.u_dok_kniggeregel set wert = registerid " +
        "from torderel.u_dok_kniggeregel " +
        "join torderel.u_dok_knigge on torderel.u_dok_kniggeregel.knigge = torderel.u_dok_knigge.kniggeid " +
        "join torderel.u_dok_register on torderel.u_dok_knigge.standardRegister = torderel.u_dok_register.text " +
        "where kniggeid between 3000 and 3051 " +
        "and spalte = 1023";
      // Each update opens its own document connection, and the first update runs before this one.
      using (var connection = this.ConnectionController.CreateDocumentConnection())
      {
        using (var command = new SqlCommand(commandText, connection.SqlConnection))
        {
          command.ExecuteNonQuery();
        }
      }
    }
    
    /// <summary>
    /// Ersetzt Knigge-Id-Referenzen in den Subjectffypen aus dem PEA auf die entsprechenenen
    /// migrierten Knigge-Ids in der DMS-DB.
    /// </summary>
    public void UpdateInPeaKniggeReferences()
    {
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule1.UpdateInPeaKniggeReferences))
      {
        // A null mapping leaves the PEA untouched; otherwise each key becomes OldId and each int
        // id becomes NewId in invariant culture, so 42 becomes "42".
        IDictionary<string, int> mapping = XmlImport.KniggeMappingSysRowId;
        if (mapping != null)
        {
          var peaConnectionController = this.Services.Get<IPeaConnectionController>();
          IList<MigrationPeaSubjectDmsIdMap> subjectIdMappings = mapping
            .Select(entry => new MigrationPeaSubjectDmsIdMap
            {
              OldId = entry.Key,
              NewId = entry.Value.ToString(CultureInfo.InvariantCulture)
            }).ToList();

          // The subject mappings are updated before their type is changed to user-defined.
          peaConnectionController.UpdateSubjectMapping(subjectIdMappings);
          peaConnectionController.ChangeSubjectMappingsToUserDefinedType();
        }
      }
    }

    public void RemovePeaServerNameFromDb()
    {
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule1.RemovePeaServerNameFromDb))
      {
        // The PEA connection controller is resolved through Services each time this runs.
        var peaConnectionController = this.Services.Get<IPeaConnectionController>();

        peaConnectionController.RemoveServerNameFromDb();
      }
    }

    #endregion

    #region private methods

    /// <summary>
    /// Liest das ActiveDataDirectory aus aus der Registry
    /// </summary>
    /// <returns></returns>
    private IConfigAvailableDirectory GetActiveDataDirectory()
    {
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule.GetActiveDataDirectory))
      {
        // The active directory is read from component K0005100, data category DATA.
        return this.ConfigDbManager.ConfigDB.GetComponent("K0005100").GetDataCategory("DATA").GetActiveDirectory();
      }
    }

    private IConfigKey ReadNetProfiles()
    {
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule.ReadNetProfiles))
      {
        // The central configuration server is read outside the try block so its name can be
        // included in the error trace.
        var ccServer = this.ConfigDbManager.ConfigDB.CentralConfigurationServer;
        try
        {
          // On a non-system exception the error is traced and null is returned.
          return this.ConfigDbManager.ConfigDB.GetServerDB(ccServer).GetComponent("K0005000").GetAppSectionMachine(ConfigKeySection.Machine).GetKey("DataPathProfiles");
        }
        catch (Exception ex) when (!ex.IsSystemException())
        {
          Tracer.Error("PeldeRel.Migration", string.Format("Fehler bei ReadNetProfiles aufgetreten. ccs: {0} EXCEPTION-TEXT: {1}", ccServer, ex));
        }
        return null;
      }
    }

    

    /// <summary>
    /// Löscht alle Unterverzeichnisse im Importpfad, deren Name eine positive Zahl ist.
    /// </summary>
    private void DeleteHangingPaketDirs()
    {
      // Only folders whose whole name parses as a positive int are removed: "17" is deleted, while
      // "0", "-3" and "Packets" are kept.
      Tracer.Error("PeldeRel.Migration", "Alte Export-Dateien löschen - begonnen");
      foreach (var subDir in Directory.EnumerateDirectories(this.ImportPath))
      {
        int subDirName;
        if (int.TryParse(Path.GetFileName(subDir), out subDirName) && subDirName > 0)
          DeleteDirectory(subDir);
      }
      Tracer.Error("PeldeRel.Migration", "Alte Export-Dateien löschen - abgeschlossen");
    }

    /// <summary>
    /// Combines the parent folder and the name, then delegates to the single-path overload.
    /// </summary>
    private static void DeleteDirectory(string path, string dirName)
    {
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule.DeleteDirectory))
      {
        DeleteDirectory(Path.Combine(path, dirName));
      }
    }

    /// <summary>
    /// A missing folder is a no-op; an existing one is deleted with all its contents.
    /// </summary>
    private static void DeleteDirectory(string directory)
    {
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule.DeleteDirectory))
      {
        if (Directory.Exists(directory))
        {
          Directory.Delete(directory, true);
        }
      }
    }

    /// <summary>
    /// A missing folder does nothing; each pattern is enumerated and handed separately to the
    /// file-list overload, which also receives includeSchedulerSettings.
    /// </summary>
    private static void DeleteFiles(string directory, SearchOption searchOption, bool includeSchedulerSettings, params string[] searchPatterns)
    {
      using (DmsRecorder.RecordScope(Reasons.Info, MigrationWorkItemModule.DeleteFiles))
      {
        if (Directory.Exists(directory))
        {
          foreach (var searchPattern in searchPatterns)
          {
            DeleteFiles(Directory.EnumerateFiles(directory, searchPattern, searchOption), includeSchedulerSettings);
          }
        }
      }
    }
    #endregion
  }
}
