/*
 * Reports migration configuration, state, progress, timing and document counts from a scheduler
 * settings file under the data path, but runs no migration step; every operation that would run or
 * change a migration throws NotSupportedException. The data path manager and migration logger are
 * resolved from Services on first use and then cached. Settings are read on first access or by
 * Init and Update, and stay cached between those calls. Init prepares the logger before reading
 * the settings, because every read attaches the logger to the new settings object.
 */
using PeldeRel.Business.Indexing;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Interface.Workflow;
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Workflow;
using PeldeRel.OpCodes;
using System;
using System.Collections.Generic;
using System.IO;

namespace PeldeRel.Migration.Service.Workflow
{
  public class MigrationWorkItemReadOnlyAdapter : 
    WorkItemBase,
    IMigrationWorkItemAdapter
  {
    private IDataPathManager _dataPathManager;
    private IMigrationLogger _migrationLogger;
    /// <summary>
    /// This path is computed once per instance and reused for every later read.
    /// </summary>
    private string _schedulerSettingsFile;
    private ISchedulerSettings _schedulerSettings;

    private IDataPathManager DataPathManager
    {
      get
      {
        return this._dataPathManager ?? (this._dataPathManager = this.Services.Get<IDataPathManager>(true));
      }
    }

    private IMigrationLogger MigrationLogger
    {
      get
      {
        return this._migrationLogger ?? (this._migrationLogger = this.Services.Get<IMigrationLogger>(true));
      }
    }

    private string SchedulerSettingsFile
    {
      get
      {
        // For example, with data path D this yields
        // D\import\MigrationSettings\SchedulerSettings.xml.
        return this._schedulerSettingsFile ?? (this._schedulerSettingsFile = Path.Combine(this.DataPathManager.GetDataPath(false), "import", "MigrationSettings", "SchedulerSettings.xml"));
      }
    }

    private ISchedulerSettings SchedulerSettings
    {
      get
      {
        // ReadSchedulerSettings always assigns a non-null object, so after this step the getter
        // never returns null.
        if (this._schedulerSettings == null)
          this.ReadSchedulerSettings();
        return this._schedulerSettings;
      }
      set
      {
        this._schedulerSettings = value;
      }
    }

    public RemoteMigrationConfiguration MigrationConfiguration
    {
      get
      {
        return this.SchedulerSettings.ConvertToRemoteMigrationConfiguration();
      }
    }

    /// <summary>
    /// This is only stored; nothing in this class reads it or pauses anything.
    /// </summary>
    public bool IsPaused { get; set; }

    public RemoteMigrationState MigrationState
    {
      get
      {
        return this.SchedulerSettings.MigrationState.ConvertToRemoteMigrationState();
      }
    }

    public RemoteMigrationProgressState ProgressState
    {
      get
      {
        // A running migration is reported as ReadOnlyMode, because this adapter cannot follow the
        // run itself; any other state is reported as Undetermined.
        return !this.MigrationState.IsRunning() ? RemoteMigrationProgressState.Undetermined : RemoteMigrationProgressState.ReadOnlyMode;
      }
    }

    public int Progress
    {
      get
      {
        return this.SchedulerSettings.GetProgress();
      }
    }

    public int ProgressCurrentBlocks
    {
      get
      {
        return this.SchedulerSettings.GetProgressCurrentPass();
      }
    }

    public TimeSpan TimeLeft
    {
      get
      {
        return this.SchedulerSettings.GetEstimatedTime();
      }
    }

    public TimeSpan TotalTimeElapsed
    {
      get
      {
        // Statistics are fetched on every access, so the result follows the settings last read by
        // Init, Update or first access.
        return this.SchedulerSettings.GetStatistics().AllRuns.Duration;
      }
    }

    public int DocumentsToMigrate
    {
      get
      {
        return this.SchedulerSettings.GetStatistics().TotalDocumentsToMigrate;
      }
    }

    public int DocumentsMigrated
    {
      get
      {
        // Computed as the total minus the documents still left. For example, 1000 to migrate with
        // 250 left gives 750; this fetches the statistics twice.
        return this.DocumentsToMigrate - this.SchedulerSettings.GetStatistics().GetDocumentsLeft();
      }
    }

    public int LastBlockNumberStart
    {
      get
      {
        return this.SchedulerSettings.LastBlockNumberStart;
      }
    }

    public int LastBlockNumberEnd
    {
      get
      {
        // The end value comes from LastBlockNumber, while the start comes from
        // LastBlockNumberStart.
        return this.SchedulerSettings.LastBlockNumber;
      }
    }

    public bool IsDeltaMigrationAllowed
    {
      get
      {
        return this.SchedulerSettings.IsDeltaMigrationAllowed;
      }
    }

    /// <summary>
    /// These flags are only stored and are never passed to the settings.
    /// </summary>
    public bool MigrateDocumentsWithBlackmarkerEnabled { get; set; }

    public bool MigrateDocumentsWithMailRetrieveEnabled { get; set; }

    /// <summary>
    /// This is never raised in this class, since no migration step runs here.
    /// </summary>
    public event EventHandler OnMigrationStepFinished;

    public void Init()
    {
      using (DmsRecorder.RecordScope(Reasons.Method, MigrationWorkItemReadOnlyAdapterModule.Init, string.Empty))
      {
        // The logger must have its import path and lists ready before ReadSchedulerSettings
        // attaches it.
        this.InitMigrationLogger();
        this.ReadSchedulerSettings();
      }
    }

    public void Update()
    {
      using (DmsRecorder.RecordScope(Reasons.Method, MigrationWorkItemReadOnlyAdapterModule.Update, string.Empty))
        this.ReadSchedulerSettings();
    }

    public int GetDeltaDocumentCount()
    {
      throw new NotSupportedException();
    }

    public TimeSpan GetEstimatedTimeForDocumentCount(int documentCount)
    {
      using (DmsRecorder.RecordScope(Reasons.Method, MigrationWorkItemReadOnlyAdapterModule.GetEstimatedTimeForDocumentCount, string.Empty))
        return this.SchedulerSettings?.GetEstimatedTimeForDocumentCount(documentCount) ?? new TimeSpan();
    }

    public void Migrate()
    {
      throw new NotSupportedException();
    }

    public void MigrateDelta()
    {
      throw new NotSupportedException();
    }

    public void MigrateMissingDocuments(object remoteMigrationDocumentCollection)
    {
      throw new NotSupportedException();
    }

    public void RequestPause()
    {
      throw new NotSupportedException();
    }

    public void UpdateMigrationConfiguration(RemoteMigrationConfiguration remoteMigrationConfiguration)
    {
      throw new NotSupportedException();
    }

    public void ResetMigrationConfiguration()
    {
      throw new NotSupportedException();
    }

    public void SetAreaMappingConfiguration(
      RemoteAreaMappingConfiguration areaMappingConfiguration)
    {
      throw new NotSupportedException();
    }

    public void TransferArp()
    {
      throw new NotSupportedException();
    }

    public void GenerateFulltextForAllDocuments()
    {
      throw new NotSupportedException();
    }

    public void SetOcrState()
    {
      throw new NotSupportedException();
    }

    public void CleanImportPath(bool includeSchedulerSettings)
    {
      throw new NotSupportedException();
    }

    public void DeleteImportPathInNotActiveDataPaths()
    {
      throw new NotSupportedException();
    }

    public void UpdateInPeaKniggeReferences()
    {
      throw new NotSupportedException();
    }

    public void RemovePeaServerNameFromDb()
    {
      throw new NotSupportedException();
    }

    public void AddErrorLogEntries(
      IReadOnlyList<RemoteDmsClassicRepositoryEntry> notExistingDocumentList)
    {
      throw new NotSupportedException();
    }

    public void AddAllErrorLogEntriesAtOnce(
      IReadOnlyList<RemoteDmsClassicRepositoryEntry> notExistingDocumentList)
    {
      throw new NotSupportedException();
    }

    public void TransferFieldMapping()
    {
      throw new NotSupportedException();
    }

    public void UpdateFinalMetaData()
    {
      throw new NotSupportedException();
    }

    private void ReadSchedulerSettings()
    {
      using (DmsRecorder.RecordScope(Reasons.Method, MigrationWorkItemReadOnlyAdapterModule.ReadSchedulerSettings, string.Empty))
      {
        // When reading yields null, a default SchedulerSettings is used, so the status properties
        // still return values.
        ISchedulerSettings schedulerSettings = PeldeRel.Migration.Workflow.SchedulerSettings.ReadSchedulerSettings(this.SchedulerSettingsFile) ?? new PeldeRel.Migration.Workflow.SchedulerSettings();
        this.SchedulerSettings = schedulerSettings;

        // Each read creates a fresh settings object, so the logger has to be attached again every
        // time. If Init was never called, it is attached without its import path being set or its
        // lists being read.
        this.SchedulerSettings.SetMigrationLogger(this.MigrationLogger);
      }
    }

    private void InitMigrationLogger()
    {
      using (DmsRecorder.RecordScope(Reasons.Method, MigrationWorkItemReadOnlyAdapterModule.InitMigrationLogger, string.Empty))
      {
        // This is the same data path root that the settings file path is built under.
        this.MigrationLogger.ImportPath = this.DataPathManager.GetDataPath(false);
        this.MigrationLogger.InitialReadLists();
      }
    }
  }
}
