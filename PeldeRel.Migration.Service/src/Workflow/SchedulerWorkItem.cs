/*
 * Runs document migrations on the schedule's time windows, guarded by a single migration lock
 * owned by this process. Start takes the lock and loads the schedule, and StartNextTimer arms a
 * one-shot start timer. When that timer fires, StartMigration launches the run and arms a one-shot
 * stop timer for the end of the window. When the window ends, PauseMigration plans the next start
 * and pauses the run. OnMigrationFinished then decides whether to mark the run paused, retry
 * within the window, or Stop. _currentTimeSlot, _documentsToMigrate and _isPlannedPauseRequested
 * are shared across these timer callbacks.
 */
using PeldeRel.HelperLibrary.Interface.ExtensionTypes;
using PeldeRel.Migration.Service.Extensions;
using PeldeRel.Migration.Service.Interface;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Threading;

namespace PeldeRel.Migration.Service.Workflow
{
    [Service(typeof(ISchedulerWorkItem))]
    public class SchedulerWorkItem : WorkItem, ISchedulerWorkItem
    {
        /// <summary>
        /// Delay before a retry after a blocked or lock-waiting run.
        /// </summary>
        private readonly TimeSpan _waitingTimeForRetryStart = new TimeSpan(0, 15, 0);
        /// <summary>
        /// Added to the retry delay so a retry is only armed when at least 15 minutes of the window
        /// would remain after it fires.
        /// </summary>
        private readonly TimeSpan _minimumRemainingTimeToEnd = new TimeSpan(0, 15, 0);

        /// <summary>
        /// Set just before an automatic pause caused by the window ending, so OnMigrationFinished
        /// reports Paused instead of stopping; cleared by Stop.
        /// </summary>
        private bool _isPlannedPauseRequested;

        private RemoteSchedule _schedule;
        /// <summary>
        /// Set by StartNextTimer; stays null when the schedule does not apply, and is passed to
        /// GetTimeToWaitForEnd.
        /// </summary>
        private RemoteScheduleTimeSlot _currentTimeSlot;

        private Timer _startMigrationTimer;
        private Timer _stopMigrationTimer;
        /// <summary>
        /// Null for a normal or delta run; non-null for a re-run of error documents, which also
        /// bypasses the schedule in StartNextTimer.
        /// </summary>
        private RemoteMigrationDocumentCollection _documentsToMigrate;
        private MigrationLock _migrationLock;

        private IScheduleManager _scheduleManager;
        private IMigrationSettingsManager _migrationSettingsManager;
        private IMigrationReportWorkItem _migrationReportWorkItem;
        private IMigrationExecutionWorkItem _migrationExecutionWorkItem;
        private IMigrationLockManager _migrationLockManager;
        private IMigrationActionsManager _migrationActionsManager;

        /// <summary>
        /// Each manager below is resolved from Services on first access and cached in its backing
        /// field.
        /// </summary>
        private IScheduleManager ScheduleManager
        {
            get { return _scheduleManager ?? (_scheduleManager = Services.Get<IScheduleManager>(throwException: true)); }
        }

        private IMigrationSettingsManager MigrationSettingsManager
        {
            get { return _migrationSettingsManager ?? (_migrationSettingsManager = Services.Get<IMigrationSettingsManager>(throwException: true)); }
        }

        private IMigrationReportWorkItem MigrationReportWorkItem
        {
            get { return _migrationReportWorkItem ?? (_migrationReportWorkItem = Services.Get<IMigrationReportWorkItem>(throwException: true)); }
        }

        private IMigrationExecutionWorkItem MigrationExecutionWorkItem
        {
            get { return _migrationExecutionWorkItem ?? (_migrationExecutionWorkItem = Services.Get<IMigrationExecutionWorkItem>(throwException: true)); }
        }

        private IMigrationLockManager MigrationLockManager
        {
            get { return _migrationLockManager ?? (_migrationLockManager = Services.Get<IMigrationLockManager>(throwException: true)); }
        }

        private IMigrationActionsManager MigrationActionsManager
        {
            get { return _migrationActionsManager ?? (_migrationActionsManager = Services.Get<IMigrationActionsManager>(throwException: true)); }
        }

        /// <summary>
        /// Persisted through SetRunningState so the settings store mirrors it.
        /// </summary>
        public bool IsRunning { get; private set; }

        public void Start()
        {
            Start(null);
        }

        public void Start(RemoteMigrationDocumentCollection documentsToMigrate)
        {
            // A second Start is ignored while running, unless the last attempt was blocked or
            // waiting for the lock, which allows a retry.
            if (IsRunning && MigrationReportWorkItem.MigrationState != RemoteMigrationState.ActionBlocked
                && MigrationReportWorkItem.MigrationState != RemoteMigrationState.WaitingForMigrationLock)
            {
                return;
            }

            // Without the lock no timers are set; the state is reported as ActionBlocked so the
            // caller can call Start again later.
            if (!SetMigrationLock())
            {
                MigrationReportWorkItem.SetMigrationState(RemoteMigrationState.ActionBlocked, true);
                return;
            }

            SetRunningState(true);
            _schedule = ScheduleManager.GetSchedule();

            _documentsToMigrate = documentsToMigrate;

            if (documentsToMigrate != null)
            {
                MigrationReportWorkItem.SetMigrationContext(RemoteMigrationContext.ErrorDocuments);
            }

            // Must follow the assignment of _documentsToMigrate, because StartNextTimer reads it
            // to decide whether the schedule applies.
            var plannedStart = StartNextTimer(_schedule);

            // A planned date is only published for scheduled runs that actually wait; an immediate
            // start returns MinValue and skips this.
            if (documentsToMigrate == null && plannedStart > DateTime.MinValue)
            {
                MigrationReportWorkItem.UpdatePlannedStartDate(plannedStart);
                MigrationReportWorkItem.SetMigrationState(RemoteMigrationState.Scheduled, true);
            }
        }

        public void Continue()
        {
            // Resumes whichever context was last saved; an unparsable value starts nothing
            // further.
            var lastMigrationContext = MigrationSettingsManager.GetSettingDataPathSpecific("LastMigrationContext");

            // With no saved context a normal run starts; TryParse below then fails on the empty
            // value, so Start is not called twice.
            if (string.IsNullOrEmpty(lastMigrationContext))
            {
                Start();
            }

            if (Enum.TryParse(lastMigrationContext, out RemoteMigrationContext migrationContext))
            {
                if (migrationContext == RemoteMigrationContext.ErrorDocuments)
                {
                    var remoteMigrationDocumentCollection = GetErrorDocumentsToMigrate();
                    Start(remoteMigrationDocumentCollection);
                }
                else
                {
                    Start();
                }
            }
        }

        public void Stop()
        {
            // Timers are disposed before pausing so no pending start or stop callback can restart
            // or re-pause the run after it is stopped.
            SetRunningState(false);
            _isPlannedPauseRequested = false;
            ScheduleManager.IsRunning = false;
            DisposeStartTimer();
            DisposeStopTimer();
            MigrationExecutionWorkItem.PauseMigrationManual();
        }

        protected override void Dispose(bool disposing)
        {
            // Only on explicit disposal are the lock and the timers released.
            if (disposing)
            {
                RemoveMigrationLock();
                DisposeStartTimer();
                DisposeStopTimer();
            }

            base.Dispose(disposing);
        }

        private DateTime StartNextTimer(RemoteSchedule schedule)
        {
            var timeToWait = TimeSpan.Zero;
            _currentTimeSlot = null;
            var now = DateTime.Now;
            // The schedule only applies to delta runs, or before the first migration has finished;
            // otherwise the run starts at once.
            var isScheduleApplicable = MigrationReportWorkItem.GetMigrationReport().Context == RemoteMigrationContext.Delta
                                       || !MigrationSettingsManager.GetSettingDataPathSpecificAsBool("IsFirstMigrationFinished");

            if (schedule.IsActive && _documentsToMigrate == null && isScheduleApplicable)
            {
                _currentTimeSlot = ScheduleManager.GetNextTimeSlot(now, schedule);
                timeToWait = ScheduleManager.GetTimeToWaitForStart(now, _currentTimeSlot);
                // Marks the scheduled mode; OnMigrationFinished only retries while this is true.
                ScheduleManager.IsRunning = true;
            }
            else
            {
                ScheduleManager.IsRunning = false;
            }

            DisposeStartTimer();
            CreateStartMigrationTimer(timeToWait);

            // Example: now 20:00 and a wait of 2 hours returns 22:00 as the planned start; a zero
            // wait returns MinValue.
            if (timeToWait.TotalSeconds > 0)
            {
                return now.Add(timeToWait);
            }

            return DateTime.MinValue;
        }

        private void CreateStartMigrationTimer(TimeSpan timeToWait)
        {
            // A period of -1 ms makes the timer fire once; a zero due time fires it immediately.
            _startMigrationTimer = new Timer(StartMigration, null, timeToWait, TimeSpan.FromMilliseconds(-1));
        }

        private void StartMigration(object parameter)
        {
            DisposeStartTimer();
            // A result of exactly -1 second means no usable window now, so the next start is
            // planned instead of running.
            var timeToWaitForMigrationEnd = ScheduleManager.GetTimeToWaitForEnd(DateTime.Now, _currentTimeSlot);
            if (timeToWaitForMigrationEnd.Equals(TimeSpan.FromSeconds(-1)))
            {
                PlanNextStart();
                return;
            }

            // Removing before adding keeps one handler even when StartMigration runs several times
            // on retries.
            MigrationExecutionWorkItem.MigrationFinished -= OnMigrationFinished;
            MigrationExecutionWorkItem.MigrationFinished += OnMigrationFinished;
            
            if (MigrationReportWorkItem.GetMigrationReport().Context == RemoteMigrationContext.Delta)
            {
                MigrationExecutionWorkItem.StartDeltaMigration();
            }
            else
            {
                MigrationExecutionWorkItem.StartMigrationForDocumentListWithRequirementsCheck(_documentsToMigrate);
            }

            DisposeStopTimer();

            // A stop timer is only armed for a positive remaining time; otherwise the run
            // continues until it finishes on its own.
            if (timeToWaitForMigrationEnd.TotalMinutes > 0)
            {
                _stopMigrationTimer = new Timer(PauseMigration, null, timeToWaitForMigrationEnd, TimeSpan.FromMilliseconds(-1));
            }
        }

        private void OnMigrationFinished(object sender, MigrationFinishedEventArgs e)
        {

            // The end-of-window pause keeps the scheduler running, with the next start already
            // armed by PauseMigration.
            if (e.MigrationState == RemoteMigrationState.PausedAutomatically && _isPlannedPauseRequested)
            {
                MigrationReportWorkItem.SetMigrationState(RemoteMigrationState.Paused, true);
                return;
            }

            if (_schedule.IsActive && ScheduleManager.IsRunning)
            {                
                // Blocked, schedule-paused or lock-waiting runs are retried only while the
                // schedule is active and in scheduled mode; every other outcome ends in Stop.
                if (e.MigrationState == RemoteMigrationState.ActionBlocked || e.MigrationState == RemoteMigrationState.PausedScheduled || e.MigrationState == RemoteMigrationState.WaitingForMigrationLock)
                {
                    RetryStartMigration();
                    return;
                }
            }
            
            Stop();
        }

        private void PauseMigration(object parameter)
        {
            DisposeStopTimer();
            // The next start is armed before pausing, and the flag is set before
            // PauseMigrationAutomatic so the finish event it leads to sees it.
            PlanNextStart();
            _isPlannedPauseRequested = true;
            MigrationExecutionWorkItem.PauseMigrationAutomatic();
        }

        private void PlanNextStart()
        {
            var nextStart = StartNextTimer(_schedule);

            if (nextStart > DateTime.MinValue)
            {
                MigrationReportWorkItem.UpdatePlannedStartDate(nextStart);
            }
        }

        private void SetRunningState(bool isRunning)
        {
            IsRunning = isRunning;

            // Saved as an invariant string under "IsSchedulerRunning".
            MigrationSettingsManager.SaveSettingDataPathSpecific("IsSchedulerRunning", IsRunning.ToStringInvariant());
        }

        private void DisposeStartTimer()
        {
            _startMigrationTimer?.Dispose();
            _startMigrationTimer = null;
        }

        private void DisposeStopTimer()
        {
            _stopMigrationTimer?.Dispose();
            _stopMigrationTimer = null;
        }

        private void RetryStartMigration()
        {
            // Example: 15 + 15 gives 30 minutes; with 45 minutes left a retry fires in 15 minutes,
            // with 20 minutes left (or -1 second) no retry is armed.
            var timeout = _waitingTimeForRetryStart.Add(_minimumRemainingTimeToEnd);
            var remainingTime = ScheduleManager.GetTimeToWaitForEnd(DateTime.Now, _currentTimeSlot);

            if (timeout.TotalMinutes < remainingTime.TotalMinutes)
            {
                CreateStartMigrationTimer(_waitingTimeForRetryStart);
            }
        }

        private bool SetMigrationLock()
        {
            var currentMachineProcessId = Torderel.Framework.ApplicationModel.CurrentProcessInfo.Id;
            var existingLock = MigrationLockManager.GetExistingMigrationLock();
            // A lock this process already holds counts as acquired, so a repeated Start does not
            // block itself.
            if (MigrationLockManager.IsOwnMigrationLock(existingLock, currentMachineProcessId))
            {
                return true;
            }

            if (existingLock == null)
            {
                // Only when no lock exists is a new one created; a lock held by another process
                // makes this return false.
                _migrationLock = MigrationLockManager.CreateMigrationLock(currentMachineProcessId);
                return true;
            }

            _migrationLock = null;
            return false;
        }

        private void RemoveMigrationLock()
        {
            MigrationLockManager.RemoveMigrationLock(_migrationLock);
        }

        private RemoteMigrationDocumentCollection GetErrorDocumentsToMigrate()
        {
            // Keeps documents whose last action is neither NONE nor SUCCESS, so only failed or
            // pending ones are re-run.
            var remoteMigrationActions =  MigrationActionsManager.GetMigrationActions().ConvertToRemoteMigrationDocumentCollection();
            var result = new RemoteMigrationDocumentCollection();
            foreach (var remoteMigrationDocument in remoteMigrationActions)
            {
                if (remoteMigrationDocument.Action != RemoteMigrationAction.NONE && remoteMigrationDocument.Action != RemoteMigrationAction.SUCCESS)
                {
                    result.Add(remoteMigrationDocument);
                }
            }

            return result;
        }
    }
}
