/*
 * Keeps one in-memory migration report and one error report up to date, stores the report as a
 * setting and notifies connected clients when it changes. UpdateMigrationReport is the central
 * refresh: it pulls progress, counts and times from the migration work item adapter, rebuilds the
 * error and exclusion lists from the migration logger, recomputes statistics and the ready state,
 * then saves the report. The two reports are shared state; most reads and rebuilds hold one lock,
 * which the nested calls re-enter on the same thread. Collaborating managers are resolved lazily
 * from Services on first use and then cached; the adapter is looked up anew on each access.
 */
namespace PeldeRel.Migration.Service.Workflow
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using PeldeRel.Base.Interface.Infrastructure.Environment;
  using PeldeRel.Business.Indexing;
  using PeldeRel.Business.Migration;
  using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
  using PeldeRel.Migration.Service.Interface.BusinessObjects;
  using PeldeRel.Migration.Service.Interface.Business;
  using PeldeRel.Migration.Service.Interface.Helper;
  using PeldeRel.Migration.Service.Interface.Workflow;
  using PeldeRel.Migration.Service.Extensions;
  using PeldeRel.HelperLibrary.Interface.ExtensionTypes;
  using PeldeRel.Migration.ServiceContracts;
  using PeldeRel.Migration.ServiceContracts.BusinessObjects;
  using Torderel.Framework.Diagnostics;
  using Torderel.Framework.PlugInModel;

  /// <summary>
  /// The work item for building the migration report.
  /// </summary>
  [Service(typeof(Interface.Workflow.IMigrationReportWorkItem))]
  public class MigrationReportWorkItem : WorkItemBase, IMigrationReportWorkItem
  {
    /// <summary>
    /// Guards the main report as well as the error report wherever
    /// either is rebuilt or copied. Since C# locks are re-entrant, nested calls such as
    /// UpdateMigrationReport into UpdateErrors and UpdateDocumentStatistics do not deadlock.
    /// </summary>
    private readonly object _reportsLock = new object();

    /// <summary>
    /// Backing fields for the two reports; each is created empty on first read through its
    /// property.
    /// </summary>
    private RemoteMigrationReport _remoteMigrationReport;
    private RemoteMigrationErrorReport _remoteMigrationErrorReport;
    /// <summary>
    /// Service references filled on first use by the matching properties below and kept for the
    /// lifetime of this instance.
    /// </summary>
    private IRequirementsReportWorkItem _requirementsReportWorkItem;
    private IMigrationLogger _migrationLogger;
    private IMigrationLogManager _migrationLogManager;
    private IMigrationSettingsManager _migrationSettingsManager;
    private IScheduleManager _scheduleManager;
    private IPlatformManager _platformManager;
    private IReadOnlyModeManager _readOnlyModeManager;
    private IDocumentStatisticManager _documentStatisticManager;
    private IMigrationActionsManager _migrationActionsManager;
    private IMigrationInformationManager _migrationInformationManager;

    /// <summary>
    /// Gets or sets the migration report.
    /// </summary>
    private RemoteMigrationReport RemoteMigrationReport
    {
      // Never returns null: if no report exists yet, or a load set it to null, a fresh empty
      // report is created and kept.
      get
      {
        return
          _remoteMigrationReport ??
          (_remoteMigrationReport = new RemoteMigrationReport());
      }

      set
      {
        _remoteMigrationReport = value;
      }
    }

    /// <summary>
    /// Gets the migration error report.
    /// </summary>
    private RemoteMigrationErrorReport RemoteMigrationErrorReport
    {
      // The error report is never replaced, only cleared and refilled, so references to its lists
      // stay tied to this instance.
      get
      {
        return
          _remoteMigrationErrorReport ??
          (_remoteMigrationErrorReport = new RemoteMigrationErrorReport());
      }
    }

    /// <summary>
    /// Gets the requirements report work item.
    /// </summary>
    private IRequirementsReportWorkItem RequirementsReportWorkItem
    {
      get
      {
        return
          _requirementsReportWorkItem ??
          (_requirementsReportWorkItem = Services.Get<IRequirementsReportWorkItem>(true));
      }
    }

    /// <summary>
    /// Gets the migration work item adapter.
    /// </summary>
    private IMigrationWorkItemAdapter MigrationWorkItemAdapter
    {
      // Not cached, so every access reads the adapter InitializationWorkItem holds at that moment;
      // the private helpers that use it check for null, while most public paths dereference it
      // directly.
      get
      {
        return InitializationWorkItem.MigrationWorkItemAdapter;
      }
    }

    /// <summary>
    /// Gets the migration logger.
    /// </summary>
    private IMigrationLogger MigrationLogger
    {
      get
      {
        return
          _migrationLogger ??
          (_migrationLogger = Services.Get<IMigrationLogger>(true));
      }
    }

    /// <summary>
    /// Gets the migration log manager.
    /// </summary>
    private IMigrationLogManager MigrationLogManager
    {
      get
      {
        return
          _migrationLogManager ??
          (_migrationLogManager = Services.Get<IMigrationLogManager>(true));
      }
    }

    /// <summary>
    /// Gets the migration settings manager.
    /// </summary>
    private IMigrationSettingsManager MigrationSettingsManager
    {
      get
      {
        return
          _migrationSettingsManager ??
          (_migrationSettingsManager = Services.Get<IMigrationSettingsManager>(true));
      }
    }

    /// <summary>
    /// Gets the schedule manager.
    /// </summary>
    private IScheduleManager ScheduleManager
    {
      get
      {
        return
          _scheduleManager ??
          (_scheduleManager = Services.Get<IScheduleManager>(true));
      }
    }

    /// <summary>
    /// Gets the platform manager.
    /// </summary>
    private IPlatformManager PlatformManager
    {
      get
      {
        return
          _platformManager ??
          (_platformManager = Services.Get<IPlatformManager>(true));
      }
    }

    /// <summary>
    /// Gets the read-only mode manager.
    /// </summary>
    private IReadOnlyModeManager ReadOnlyModeManager
    {
      get
      {
        return
          _readOnlyModeManager ??
          (_readOnlyModeManager = Services.Get<IReadOnlyModeManager>(true));
      }
    }

    /// <summary>
    /// Gets the document statistic manager.
    /// </summary>
    private IDocumentStatisticManager DocumentStatisticManager
    {
      get
      {
        return
          _documentStatisticManager ??
          (_documentStatisticManager = Services.Get<IDocumentStatisticManager>(true));
      }
    }

    /// <summary>
    /// Gets the migration action manager.
    /// </summary>
    private IMigrationActionsManager MigrationActionsManager
    {
      get
      {
        return
          _migrationActionsManager ??
          (_migrationActionsManager = Services.Get<IMigrationActionsManager>(true));
      }
    }

    /// <summary>
    /// Gets the migration information manager.
    /// </summary>
    private IMigrationInformationManager MigrationInformationManager
    {
      get
      {
        return _migrationInformationManager ??
          (_migrationInformationManager = Services.Get<IMigrationInformationManager>(true));
      }
    }

    /// <summary>
    /// The migration context.
    /// </summary>
    public RemoteMigrationContext MigrationContext
    {
      get
      {
        // Reads straight from the report without taking the lock.
        return RemoteMigrationReport.Context;
      }
    }

    /// <summary>
    /// The migration state.
    /// </summary>
    public RemoteMigrationState MigrationState
    {
      get
      {
        return RemoteMigrationReport.State;
      }
    }

    /// <summary>
    /// Gets a remote copy of the migration report.
    /// </summary>
    /// <returns>The migration report.</returns>
    public RemoteMigrationReport GetMigrationReport()
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.GetMigrationReport))
      {
        // The finishing date is recalculated under the lock just before copying, so the caller
        // gets a consistent snapshot with a current estimate rather than the live object.
        lock (_reportsLock)
        {
          UpdateMigrationFinishingDate();
          return RemoteMigrationReport.Clone();  
        }
      }
    }

    /// <summary>
    /// Serializes the migration error report to stream.
    /// </summary>
    /// <param name="stream">The stream.</param>
    public void SerializeMigrationErrorReportToStream(Stream stream)
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.SerializeMigrationErrorReportToStream))
      {
        lock (_reportsLock)
        {
          // Holding the lock keeps UpdateErrors or UpdateChangedIndexData from clearing the lists
          // while they are being written to the stream.
          SerializeHelper.SerializeToStream(RemoteMigrationErrorReport, stream);
        }
      }
    }

    /// <summary>
    /// Updates the read only mode.
    /// </summary>
    public void UpdateReadOnlyMode()
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.UpdateReadOnlyMode))
      {
        // Changes only the in-memory report; it is saved on the next UpdateMigrationReport.
        RemoteMigrationReport.ReadOnlyMode = ReadOnlyModeManager.GetReadOnlyMode();
      }
    }

    /// <summary>
    /// Updates the planned start date.
    /// </summary>
    public void UpdatePlannedStartDate(DateTime plannedStartDate)
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.UpdatePlannedStartDate))
      {
        // Not saved or sent to clients here; it is persisted with the next full report update.
        RemoteMigrationReport.PlannedStartDate = plannedStartDate;
      }
    }

    /// <summary>
    /// Initializes the migration state.
    /// </summary>
    public void InitializeMigrationState()
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.InitializeMigrationState))
      {
        // When the adapter reports ReadyToStart, the last state recorded in the migration log is
        // restored so that a state such as Paused or Finished survives a restart; a logged
        // NotReady is ignored and the report state is left as it is. Any other adapter state wins
        // outright.
        if (MigrationWorkItemAdapter.MigrationState == RemoteMigrationState.ReadyToStart)
        {
          var lastMigrationState = MigrationLogManager.GetLastMigrationState();
          if (lastMigrationState != RemoteMigrationState.NotReady)
          {
            // No run in the log (NotStarted, a fresh engine): not ready until the ready check finds every requirement fulfilled.
            UpdateMigrationState(lastMigrationState == RemoteMigrationState.NotStarted ? RemoteMigrationState.NotReady : lastMigrationState);
          }
        }
        else
        {
          UpdateMigrationState(MigrationWorkItemAdapter.MigrationState);
        }
      }
    }

    /// <summary>
    /// Loads the last migration report.
    /// </summary>
    public void LoadLastMigrationReportFromDb(bool updateDataPath)
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.LoadLastMigrationReportFromDb))
      {
        // Reads the same setting key that SaveMigrationReportToDb writes; the flag is passed
        // through to the settings manager unchanged.
        var data = MigrationSettingsManager.GetSettingDataPathSpecific("LastMigrationReport", updateDataPath);
        // Replaces the whole report object, so values set earlier in memory are lost. If
        // deserialization yields null, the property getter later falls back to a new empty report.
        RemoteMigrationReport = SerializeHelper.Deserialize<RemoteMigrationReport>(data);
      }
    }

    /// <summary>
    /// Sets the context.
    /// </summary>
    public void SetMigrationContext(RemoteMigrationContext remoteMigrationContext)
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.SetMigrationContext))
      {
        RemoteMigrationReport.Context = remoteMigrationContext;
      }
    }

    /// <summary>
    /// Sets the migration state.
    /// </summary>
    /// <param name="remoteMigrationState">The migration state.</param>
    /// <param name="writeToLog">The write to log.</param>
    public void SetMigrationState(RemoteMigrationState remoteMigrationState, bool writeToLog)
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.SetMigrationState))
      {
        // The state is set first so that the log entry, the settings below and the final report
        // refresh all see the new state.
        UpdateMigrationState(remoteMigrationState);

        if (writeToLog)
        {
          // The log activity is the enum name, which is also what GetLastMigrationState later
          // reads back in InitializeMigrationState.
          var logEntry = new MigrationLogEntry
          {
            Category = MigrationLogCategory.Migration,
            Activity = remoteMigrationState.ToString()
          };

          MigrationLogManager.WriteLog(logEntry);
        }

        if (remoteMigrationState == RemoteMigrationState.Finished)
        {
          // Saved before UpdateMigrationReport runs at the end, because that method reads this
          // setting into IsFirstMigrationFinished; saving it afterwards would leave the stored
          // report one update behind.
          MigrationSettingsManager.SaveSettingDataPathSpecific("IsFirstMigrationFinished", true.ToStringInvariant());

          // A forced time configuration is one-shot: after the first finished run it is cleared
          // and the normal time configuration is switched on instead.
          if (MigrationSettingsManager.GetSettingAsBool("ForceUseTimeConfiguration"))
          {
            MigrationSettingsManager.SaveSetting("ForceUseTimeConfiguration", false.ToStringInvariant());
            MigrationSettingsManager.SaveSetting("IsTimeConfigurationActive", true.ToStringInvariant());
          }
        }

        if (remoteMigrationState == RemoteMigrationState.Running ||
            remoteMigrationState == RemoteMigrationState.Aborted)
        {
          // Starting or aborting a run refreshes the requirements report before the migration
          // report, so the ready-state check inside UpdateMigrationReport reads current
          // requirements.
          RequirementsReportWorkItem.UpdateRequirementsReport(true);
        }

        // Always ends with a full refresh that saves the report and notifies clients, whatever the
        // state.
        UpdateMigrationReport(true);
      }
    }

    /// <summary>
    /// Updates the migration ready state.
    /// </summary>
    /// <param name="sendMessageToClient">if set to <c>true</c> send message to client.</param>
    public void UpdateMigrationReadyState(bool sendMessageToClient)
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.UpdateMigrationReadyState))
      {
        // Only the pre-start states are re-evaluated; once a run is under way, paused or finished,
        // the requirements report no longer changes the state.
        if (MigrationState == RemoteMigrationState.NotReady || 
            MigrationState == RemoteMigrationState.ReadyToStart || 
            MigrationState == RemoteMigrationState.NotAllRequirementsFulfilled)
        {
          var requirementReport = RequirementsReportWorkItem.GetRequirementsReport();
          // NotAllRequirementsFulfilled is kept as it is, although clients are still notified when
          // requested. From NotReady or ReadyToStart the state becomes ReadyToStart only if the
          // requirements report is Ok and every requirement is fulfilled; for example, Ok with one
          // requirement unmet gives NotReady.
          if (MigrationState != RemoteMigrationState.NotAllRequirementsFulfilled)
          {
            UpdateMigrationState(requirementReport.State == RemoteRequirementsState.Ok && requirementReport.AllRequirementsFulfilled ? RemoteMigrationState.ReadyToStart : RemoteMigrationState.NotReady);
          }

          if (sendMessageToClient)
          {
            // UpdateMigrationReport calls back into this method with false, so passing true only
            // from outside avoids endless recursion between the two.
            UpdateMigrationReport(true);
          }
        }
      }
    }

    /// <summary>
    /// Updates the migration report.
    /// </summary>
    /// <param name="sendMessageToClient">if set to <c>true</c> send message to client.</param>
    public void UpdateMigrationReport(bool sendMessageToClient)
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.UpdateMigrationReport))
      {
        lock (_reportsLock)
        {
          // Values come from the adapter each time; nothing is accumulated here, so the report
          // mirrors the adapter's current counters.
          RemoteMigrationReport.ProgressCurrentRun = MigrationWorkItemAdapter.Progress;
          RemoteMigrationReport.ProgressCurrentBlocks = MigrationWorkItemAdapter.ProgressCurrentBlocks;
          RemoteMigrationReport.DocumentStatistics.DocumentsToMigrate = MigrationWorkItemAdapter.DocumentsToMigrate;
          RemoteMigrationReport.DocumentStatistics.DocumentsMigrated = MigrationWorkItemAdapter.DocumentsMigrated;
          RemoteMigrationReport.DocumentStatistics.LastBlockNumberStart = MigrationWorkItemAdapter.LastBlockNumberStart;
          RemoteMigrationReport.DocumentStatistics.LastBlockNumberEnd = MigrationWorkItemAdapter.LastBlockNumberEnd;
          // Times are copied before the finishing date is calculated, because
          // CalculateFinishingDate adds TimeLeft. Schedule and IsFirstMigrationFinished are
          // refreshed further down, so at this point the calculation uses the values from the
          // previous update.
          UpdateMigrationReportTimes();
          UpdateMigrationFinishingDate();
          UpdateMigrationContext();
          RemoteMigrationReport.ProgressState = MigrationWorkItemAdapter.ProgressState;
          RemoteMigrationReport.IsFirstMigrationFinished = MigrationSettingsManager.GetSettingDataPathSpecificAsBool("IsFirstMigrationFinished");
          UpdateReadOnlyMode();
          UpdateChangedIndexData();
          // Error lists are rebuilt before UpdateDocumentStatistics, which counts actions in those
          // lists and in the changed-index list set just above.
          UpdateErrors();
          UpdateDocumentStatistics();
          RemoteMigrationReport.IsMittelstand = IsMittelstand();
          RemoteMigrationReport.Schedule = ScheduleManager.GetSchedule();
          // The collection holds only the confirmation that forbids working during migration,
          // replacing whatever confirmations the report held before.
          var confirmations = new RemoteExtendedConfirmationsCollection { ConfirmationsManager.GetConfirmation("WorkDuringMigrationIsForbidden") };
          RemoteMigrationReport.Confirmations = confirmations;
          // Runs after all other values are refreshed and does not notify, since the notification
          // below covers it.
          UpdateMigrationReadyState(false);

          // The report is saved on every update, whether or not clients are told about it.
          SaveMigrationReportToDb();

          if (sendMessageToClient)
          {
            // Two topics are raised: one for the state and one for the error lists, so clients can
            // refresh each view.
            SendMessage("LAN:/torderel/dms/migration/state/update");
            SendMessage("LAN:/torderel/dms/migration/errors/update");
          }
        }
      }
    }

    /// <summary>
    /// Updates the errors.
    /// </summary>
    public void UpdateErrors()
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.UpdateErrors))
      {
        lock (_reportsLock)
        {
          // When the activation confirmation is checked, the logger's error data is first
          // refreshed from the database; otherwise the logger's current in-memory list is used as
          // it stands.
          if (ConfirmationsManager.GetConfirmation("IsPeldeRelActivated").IsChecked)
          {
            MigrationInformationManager.ReadErrorsFromDb();
          }

          var errors = GetErrors();
          // Both lists are cleared and refilled from scratch, so errors that have gone from the
          // logger also vanish from the report.
          RemoteMigrationErrorReport.Errors.Clear();
          RemoteMigrationErrorReport.ExcludedDocuments.Clear();

          foreach (var error in errors)
          {
            if (error.IsExcluded)
            {
              RemoteMigrationErrorReport.ExcludedDocuments.Add(error);
            }
            else
            {
              RemoteMigrationErrorReport.Errors.Add(error);
            }
          }

          // Only errors that are not excluded are counted. For example, five logged errors with
          // two excluded leave Errors at 3, ExcludedDocuments at 2 and DocumentsError at 3.
          RemoteMigrationReport.DocumentStatistics.DocumentsError = RemoteMigrationErrorReport.Errors.Count;
        }
      }
    }

    /// <summary>
    /// Loads the errors from file.
    /// </summary>
    public void LoadErrorsFromFile()
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.UpdateActionsInMigrationReport))
      {
        // Only loads the logger's lists; the report itself changes on the next UpdateErrors or
        // UpdateMigrationReport.
        MigrationLogger.ReadListsFromFile();
      }
    }

    /// <summary>
    /// Updates the action in errors list.
    /// </summary>
    /// <param name="documents">The documents.</param>
    public void UpdateActionsInMigrationReport(RemoteMigrationDocumentCollection documents)
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.UpdateActionsInMigrationReport))
      {
        Guard.ArgumentNotNull(documents, "documents");

        lock (_reportsLock)
        {
          // One list is searched for the whole batch: if any document in it is excluded, only
          // ExcludedDocuments is searched, otherwise only Errors. A mixed batch therefore updates
          // only entries that are in the excluded list.
          var errorDictionary = CreateErrorDictionary(documents.Any(x => x.IsExcluded) ? RemoteMigrationErrorReport.ExcludedDocuments : RemoteMigrationErrorReport.Errors);
          foreach (var document in documents)
          {
            RemoteMigrationError error;
            // Documents whose identifier is not in the chosen list are skipped without error. Only
            // Action is copied; the exclusion flag of the stored entry is left unchanged.
            if (errorDictionary.TryGetValue(document.Identifier, out error))
            {
              error.Action = document.Action;
            }
          }

          // Statistics are recomputed so the estimated times reflect the new actions; the report
          // is neither saved nor sent to clients here.
          UpdateDocumentStatistics();
        }
      }
    }

    /// <summary>
    /// Updates the schedule.
    /// </summary>
    /// <param name="schedule">The schedule.</param>
    public void UpdateSchedule(RemoteSchedule schedule)
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.UpdateSchedule))
      {
        RemoteMigrationReport.Schedule = schedule;
        // The schedule is stored through the schedule manager and clients are told, but the report
        // setting is not saved and the finishing date is not recalculated until the next full
        // update.
        ScheduleManager.SaveSchedule(schedule);
        SendMessage("LAN:/torderel/dms/migration/state/update");
      }
    }

    /// <summary>
    /// Sets the state of the scheduler.
    /// </summary>
    /// <param name="active">if set to <c>true</c> scheduler will be activated.</param>
    public void SetSchedulerState(bool active)
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.SetSchedulerState))
      {
        // The flag is saved as an invariant-culture string, and the full update that follows saves
        // the report and notifies clients.
        MigrationSettingsManager.SaveSetting("IsTimeConfigurationActive", active.ToStringInvariant());
        UpdateMigrationReport(true);
      }
    }

    /// <summary>
    /// Sets and saves the current document count as start document count for the current migration.
    /// </summary>
    public void SetCurrentDocumentCountAsStart()
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.SetCurrentDocumentCountAsStart))
      {
        // Records the adapter's current migrated count as the baseline for this run. For example,
        // if 1,200 documents were migrated before a restart, the new run starts counting from
        // 1,200. It is persisted with the next full update.
        RemoteMigrationReport.DocumentStatistics.DocumentStartCountCurrentRun =
          MigrationWorkItemAdapter.DocumentsMigrated;
      }
    }

    /// <summary>
    /// Updates the migration state.
    /// </summary>
    /// <param name="migrationState">The migration state.</param>
    private void UpdateMigrationState(RemoteMigrationState migrationState)
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.UpdateMigrationState))
      {
        RemoteMigrationReport.State = migrationState;
        if (MigrationWorkItemAdapter != null)
        {
          // The adapter's pause flag is true for Paused, Pausing and AbortWhilePaused and is
          // cleared by any other state, so every state change also resets pausing.
          MigrationWorkItemAdapter.IsPaused = migrationState == RemoteMigrationState.Paused ||
                              migrationState == RemoteMigrationState.Pausing ||
                              migrationState == RemoteMigrationState.AbortWhilePaused;
        }
      }
    }

    /// <summary>
    /// Updates the migration context.
    /// </summary>
    private void UpdateMigrationContext()
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.UpdateMigrationContext))
      {
        if (MigrationWorkItemAdapter != null && 
            MigrationWorkItemAdapter.IsDeltaMigrationAllowed)
        {
          // The context only ever moves to ProductionDelta here; if delta migration is not
          // allowed, the existing context is kept, not reset.
          SetMigrationContext(RemoteMigrationContext.ProductionDelta);
        }
      }
    }

    /// <summary>
    /// Updates the migration report times.
    /// </summary>
    private void UpdateMigrationReportTimes()
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.UpdateMigrationReportTimes))
      {
        lock (_reportsLock)
        {
          // Both values are copied under the lock so that a concurrent GetMigrationReport never
          // sees one updated and the other not.
          RemoteMigrationReport.TimeLeft = MigrationWorkItemAdapter.TimeLeft;
          RemoteMigrationReport.TotalTimeElapsed = MigrationWorkItemAdapter.TotalTimeElapsed;
        }
      }
    }

    /// <summary>
    /// Updates the migration finishing date.
    /// </summary>
    private void UpdateMigrationFinishingDate()
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.UpdateMigrationFinishingDate))
      {
        RemoteMigrationReport.FinishingDate = CalculateFinishingDate();
      }
    }

    /// <summary>
    /// Calculates the finishing date.
    /// </summary>
    private DateTime CalculateFinishingDate()
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.CalculateFinishingDate))
      {
        // Only while a schedule is active and the first migration is unfinished is the end time
        // left to the schedule manager, which receives the current time, the remaining time and
        // the schedule.
        if (RemoteMigrationReport.Schedule.IsActive &&
            !RemoteMigrationReport.IsFirstMigrationFinished)
        {
          return ScheduleManager.GetEstimatedEndTime(DateTime.Now, RemoteMigrationReport.TimeLeft, RemoteMigrationReport.Schedule);
        }

        // Otherwise it is plain local wall-clock arithmetic: at 10:00 with TimeLeft of 2 hours,
        // the finishing date is 12:00.
        return DateTime.Now + RemoteMigrationReport.TimeLeft;
      }
    }

    /// <summary>
    /// Updates the changed index data.
    /// </summary>
    private void UpdateChangedIndexData()
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.UpdateChangedIndexData))
      {
        lock (_reportsLock)
        {
          // The changed-index list is replaced entirely, and its count is taken from the statistic
          // manager's distinct document count rather than the list's own Count.
          RemoteMigrationErrorReport.DocumentsIndexDataChanged = GetIndexDataChangedDocuments();
          RemoteMigrationReport.DocumentStatistics.DocumentsIndexDataChanged = DocumentStatisticManager.GetDistinctDocumentCount(RemoteMigrationErrorReport.DocumentsIndexDataChanged);
        }
      }
    }

    /// <summary>
    /// Gets changed indexed documents from migration logger.
    /// </summary>
    private RemoteMigrationErrorCollection GetIndexDataChangedDocuments()
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.GetIndexDataChangedDocuments))
      {
        // Same activation check as in UpdateErrors: only then are changes read from the database
        // before the logger's list is filtered for display.
        if (ConfirmationsManager.GetConfirmation("IsPeldeRelActivated").IsChecked)
        {
          MigrationInformationManager.ReadChangesFromDb();
        }

        return MigrationLogger.GetDocumentChangedListFilteredForUi().ConvertToRemoteMigrationErrorCollection();
      }
    }

    /// <summary>
    /// Gets errors from migration logger.
    /// </summary>
    private RemoteMigrationErrorCollection GetErrors()
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.GetErrors))
      {
        // The logger's list is copied before conversion, so later changes to the logger do not
        // affect the collection being worked on here.
        var errors = MigrationLogger.DocumentErrorList.CopyToList().ConvertToRemoteMigrationErrorCollection();
        var actionDictionary = MigrationActionsManager.GetMigrationActions();

        foreach (var error in errors)
        {
          MigrationActionDocument action;
          // Stored actions and exclusions are matched by document identifier; errors with no
          // stored action keep the values given by the conversion.
          if (actionDictionary.TryGetValue(error.Identifier, out action))
          {
            error.Action = action.Action;
            error.IsExcluded = action.IsExcluded;
          }
        }

        return errors;
      }
    }

    /// <summary>
    /// Updates the document statistics.
    /// </summary>
    private void UpdateDocumentStatistics()
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.UpdateDocumentStatistics))
      {
        lock (_reportsLock)
        {
          // Each of the three lists feeds its own statistics object, so actions on excluded or
          // changed documents are counted apart from actions on plain errors.
          UpdateDocumentErrorStatistics(RemoteMigrationReport.DocumentErrorStatistics, RemoteMigrationErrorReport.Errors);
          UpdateDocumentErrorStatistics(RemoteMigrationReport.DocumentExcludedStatistics, RemoteMigrationErrorReport.ExcludedDocuments);
          UpdateDocumentErrorStatistics(RemoteMigrationReport.DocumentChangedStatistics, RemoteMigrationErrorReport.DocumentsIndexDataChanged);
        }
      }
    }

    /// <summary>
    /// Updates the document error statistics.
    /// </summary>
    /// <param name="remoteDocumentErrorStatistics">The remote document error statistics.</param>
    /// <param name="errors">The errors.</param>
    private void UpdateDocumentErrorStatistics(RemoteDocumentErrorStatistics remoteDocumentErrorStatistics, RemoteMigrationErrorCollection errors)
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.UpdateDocumentErrorStatistics))
      {
        // The statistic manager fills the counts first; the time estimate below reads those
        // counts, so the order cannot be swapped.
        DocumentStatisticManager.UpdateDocumentErrorStatistics(remoteDocumentErrorStatistics, errors);

        remoteDocumentErrorStatistics.EstimatedTimeForMigration =
          GetEstimatedMigrationTimeForSelectedDocuments(remoteDocumentErrorStatistics);
      }
    }

    /// <summary>
    /// Gets the estimated migration time for selected documents.
    /// </summary>
    /// <param name="errorStatistics">The error statistics.</param>
    /// <returns>The estimated migration time.</returns>
    private TimeSpan GetEstimatedMigrationTimeForSelectedDocuments(RemoteDocumentErrorStatistics errorStatistics)
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.GetEstimatedMigrationTimeForSelectedDocuments))
      {
        // Only documents marked for one of the three migrate actions are counted; for example, 10
        // plus 3 plus 2 gives an estimate for 15 documents.
        var documentCount = errorStatistics.Migrate + errorStatistics.MigrateWithBlackmarker + errorStatistics.MigrateWithoutRetrieve;

        // With no documents to migrate the result is a zero TimeSpan and the adapter is not
        // called.
        return
          documentCount > 0
            ? MigrationWorkItemAdapter.GetEstimatedTimeForDocumentCount(documentCount)
            : new TimeSpan();
      }
    }

    /// <summary>
    /// Creates the error dictionary.
    /// </summary>
    /// <param name="errors">The errors.</param>
    /// <returns>A error dictionary.</returns>
    private static Dictionary<RemoteDocumentIdentifier, RemoteMigrationError> CreateErrorDictionary(RemoteMigrationErrorCollection errors)
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.CreateErrorDictionary))
      {
        var dictionary = new Dictionary<RemoteDocumentIdentifier, RemoteMigrationError>();
        foreach (var error in errors)
        {
          // The indexer is used instead of Add, so a duplicate identifier does not throw; the last
          // error with that identifier is the one kept.
          dictionary[error.Identifier] = error;
        }

        return dictionary;
      }
    }

    /// <summary>
    /// Saves the migration report to database.
    /// </summary>
    private void SaveMigrationReportToDb()
    {
      using (DmsRecorder.RecordScope(Reasons.Misc, OpCodes.MigrationReportWorkItemModule.SaveMigrationReportToDb))
      {
        // The whole report is serialized into one data-path-specific setting, overwriting the
        // previous value; LoadLastMigrationReportFromDb reads it back.
        MigrationSettingsManager.SaveSettingDataPathSpecific("LastMigrationReport", SerializeHelper.Serialize(RemoteMigrationReport));
      }      
    }

    /// <summary>
    /// Determines whether this instance is mittelstand.
    /// </summary>
    /// <returns>That type as bool.</returns>
    private bool IsMittelstand()
    {
      // True if either of the two listed components is installed; the result is stored in the
      // report on each full update.
      return PlatformManager.IsComponentInstalled("K0005035") || PlatformManager.IsComponentInstalled("AK000207");
    }
  }
}
