/*
 * Turns each MigrationReport passed to SetMigrationState into display state for the migration
 * progress screen. It copies counts, percentages and times into properties and builds the top line
 * from the remaining time and finishing date. It then runs exactly one state branch, which sets
 * the status icon, caption and text, the bottom line, and which of progress bar, timer animation
 * and error details are visible. All texts and icons come from the resource manager given to the
 * constructor. The bottom line depends on the report's ProgressState, looked up in a lazily built
 * map of text factories, and on stateMigrateHasEntered, a flag that persists between reports once
 * the document phase has been seen and is cleared only by a pause request.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationState.ViewModels
{
    using PeldeRel.Migration.Wizard.Export.Interface.Business;
    using MigrationState = PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.MigrationState;

    public class MigrationStateViewModel : ViewModelBase
    {
        #region fields

        /// <summary>
        /// Target size for icons scaled through DpiDrawUtil; the animated clock image is used as
        /// fetched, without this scaling.
        /// </summary>
        private readonly Size _iconSize = new Size(24, 24);
        /// <summary>
        /// Backing field for MigrationReport; stays null until the first read or the first
        /// SetMigrationState.
        /// </summary>
        private MigrationReport _migrationReport;
        private string _topText;
        private string _bottomText;
        private int _documentsMigrated;
        private int _documentsToMigrate;

        /// <summary>
        /// Start and end of the last processed block range, combined with ProgressBarBlocksValue
        /// into the block part of the bottom text.
        /// </summary>
        private int _lastBlockNumberStart;
        private int _lastBlockNumberEnd;

        private bool _progressBarIsVisible;
        private bool _progressTimerIsVisible;

        private TimeSpan _timeLeft;
        private DateTime _finishingDate;
        private Image _progressTimerImage;
        /// <summary>
        /// Built on first access to MappingProgressStateToLabelText and reused afterwards.
        /// </summary>
        private Dictionary<MigrationProgressState, Func<string>> _mappingProgressStateToLabelText;
        private readonly IMigrationWizardResourceManager _resourceMigrationWizardDataManager;

        #endregion

        #region properties

        #region state

        /// <summary>
        /// Like all state and label properties below, this is resolved from the resource manager on
        /// every read, so nothing is cached here and the icon properties scale a fresh image each
        /// time.
        /// </summary>
        private Image MigrationStatePauseRequestedImage => _resourceMigrationWizardDataManager.Get<Image>("Uhr_24x24_animation");

        private string MigrationStatePauseRequestedCaption => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStatePauseRequestedCaptionText");

        private string MigrationStatePauseRequestedText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStatePauseRequestedText");

        private Image MigrationStatePausedImage => DpiDrawUtil.GetScaledImageFromIcon(_resourceMigrationWizardDataManager.Get<Icon>("SI_Pause_ImageIcon"), _iconSize);

        private Image MigrationStatePausedPlannedImage => DpiDrawUtil.GetScaledImageFromIcon(_resourceMigrationWizardDataManager.Get<Icon>("SI_Zeit_Pause_ImageIcon"), _iconSize);

        private string MigrationStatePausedCaption => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStatePauseCaptionText");

        private string MigrationStateEditablePaused => _resourceMigrationWizardDataManager.Get<string>("MigrationStatePausedEditableScheduleText");

        private string MigrationStateReadonlyPaused => _resourceMigrationWizardDataManager.Get<string>("MigrationStatePausedReadonlyScheduleText");

        private string MigrationStatePausedPlannedCaption => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStatePausedPlannedCaptionText");

        private string MigrationStatePausedPlannedText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStatePausedPlannedText");

        private string MigrationStateStartPlannedText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStateStartPlannedText");

        private Image MigrationStateErrorImage => DpiDrawUtil.GetScaledImageFromIcon(_resourceMigrationWizardDataManager.Get<Icon>("FI_Fehler_ImageIcon"), _iconSize);

        private string MigrationStateErrorCaption => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStateErrorCaptionText");

        private string MigrationStateErrorText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStateErrorText");

        /// <summary>
        /// Requirements errors reuse the general error caption and differ only in their text.
        /// </summary>
        private string MigrationStateRequirementsErrorCaption => MigrationStateErrorCaption;

        private string MigrationStateRequirementsErrorText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStateRequirementsErrorText");

        private Image MigrationStateRunningImage => DpiDrawUtil.GetScaledImageFromIcon(_resourceMigrationWizardDataManager.Get<Icon>("SI_Start_ImageIcon"), _iconSize);

        private string MigrationStateRunningCaption => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStateRunningCaptionText");

        private string MigrationStateRunningText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStateRunningText");

        private string MigrationStateShowTimeConfigurationText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStateShowTimeConfigurationText");

        #endregion state

        #region label

        private string TopStartingText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateTopStartingText");
        private string StateStartText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextStart");
        private string StateStrukturdatenUebernehmenText => _resourceMigrationWizardDataManager.Get<string>("MigrationBottomTextStrukturdatenUebernehmen");
        private string StateKniggeUebernehmenText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextKniggeUebernehmen");
        private string StateMandantenUebernehmenText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextMandantenUebernehmen");
        private string StateBenutzerUebernehmenText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextBenutzerUebernehmen");
        private string StateLoeschtabelleUebernehmenText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextLoeschtabelleUebernehmen");
        private string StateDatenqualitaetUebernehmenText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextDatenqualitaetUebernehmen");

        /// <summary>
        /// Chooses the delta-start text while a delta migration has not moved past the document
        /// count this run started with: 500 migrated against a start count of 500 gives the
        /// delta-start text, 501 gives the regular one. If a count is unavailable through the
        /// null-conditional chain, the lifted comparison is false and the regular text is used. The
        /// result is used as a format that receives the migrated count, the total and the block
        /// text.
        /// </summary>
        private string StateMigrateText => MigrationReport?.Context == MigrationContext.DeltaMigration &&
                                           MigrationReport?.DocumentStatistics
                                               ?.DocumentsMigrated <= MigrationReport?.DocumentStatistics
                                               ?.DocumentStartCountCurrentRun
            ? _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextMigrateDeltaStart")
            : _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextMigrate");

        private string StateExportDocumentLinksText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextExportDocumentLinks");
        private string StateExportArpFromDocumentsText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextExportArpFromDocuments");
        private string StateExportBuchungsvorschlaegeText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextExportBuchungsvorschlaege");

        #endregion label

        public MigrationReport MigrationReport
        {
            // Never returns null: an empty report is created on first read, so the state checks
            // and label texts can run before any report has arrived.
            get { return _migrationReport ??= new MigrationReport(); }

            private set { _migrationReport = value; }
        }

        /// <summary>
        /// This and the next three plain properties raise no change notification;
        /// UpdateMigrationState or the ready state rewrites them together.
        /// </summary>
        public bool MigrationStateVisible { get; set; }

        public Image MigrationStateImage { get; set; }

        public string MigrationStateCaption { get; set; }

        public string MigrationStateText { get; set; }

        public string TopText
        {
            get { return _topText; }

            // Only this class writes TopText, and every write raises PropertyChanged even when the
            // text is unchanged.
            private set
            {
                _topText = value;
                FirePropertyChanged(nameof(TopText));
            }
        }

        public string BottomText
        {
            get { return _bottomText; }

            private set
            {
                _bottomText = value;
                FirePropertyChanged(nameof(BottomText));
            }
        }

        /// <summary>
        /// Percent of the current run, taken from ProgressCurrentRun against ProgressBarMaximum of
        /// 100; set without change notification.
        /// </summary>
        public int ProgressBarValue { get; private set; }

        /// <summary>
        /// Percent of the current block range; the same value also appears in parentheses in the
        /// bottom text.
        /// </summary>
        public int ProgressBarBlocksValue { get; private set; }

        public TimeSpan TimeLeft
        {
            get { return _timeLeft; }

            set
            {
                _timeLeft = value;
                FirePropertyChanged(nameof(TimeLeft));
            }
        }

        public DateTime FinishingDate
        {
            get { return _finishingDate; }

            set
            {
                _finishingDate = value;
                FirePropertyChanged(nameof(FinishingDate));
            }
        }

        public int DocumentsMigrated
        {
            get { return _documentsMigrated; }

            set
            {
                _documentsMigrated = value;
                FirePropertyChanged(nameof(DocumentsMigrated));
            }
        }

        public int LastBlockNumberStart
        {
            get { return _lastBlockNumberStart; }

            set
            {
                _lastBlockNumberStart = value;
                FirePropertyChanged(nameof(LastBlockNumberStart));
            }
        }

        public int LastBlockNumberEnd
        {
            get { return _lastBlockNumberEnd; }

            set
            {
                _lastBlockNumberEnd = value;
                FirePropertyChanged(nameof(LastBlockNumberEnd));
            }
        }

        public Image ProgressTimerImage
        {
            get
            {
                return _progressTimerImage;
            }

            set
            {
                _progressTimerImage = value;
                FirePropertyChanged(nameof(ProgressTimerImage));
            }
        }

        public bool ProgressTimerIsVisible
        {
            get { return _progressTimerIsVisible; }

            set
            {
                _progressTimerIsVisible = value;
                FirePropertyChanged(nameof(ProgressTimerIsVisible));
            }
        }

        public bool ProgressBarIsVisible
        {
            get { return _progressBarIsVisible; }

            set
            {
                _progressBarIsVisible = value;
                FirePropertyChanged(nameof(ProgressBarIsVisible));
            }
        }

        public int DocumentsToMigrate
        {
            get { return _documentsToMigrate; }

            set
            {
                _documentsToMigrate = value;
                FirePropertyChanged(nameof(DocumentsToMigrate));
            }
        }

        public string CaptionMigrationErrors { get; set; }

        public bool ErrorDetailsVisible { get; set; }

        public string NoMigrationFailedDocumentsText { get; set; }

        /// <summary>
        /// Both bars use a fixed maximum of 100, matching the percent shown next to the block
        /// range.
        /// </summary>
        public int ProgressBarMaximum { get; } = 100;

        public int ProgressBarBlocksValueMaximum { get; } = 100;

        #endregion

        /// <summary>
        /// The animated clock and the calculating texts are set before any report arrives, so the
        /// screen shows a timer and placeholder texts until the first SetMigrationState.
        /// </summary>
        public MigrationStateViewModel(IMigrationWizardResourceManager resourceMigrationWizardDataManager)
        {
            _resourceMigrationWizardDataManager = resourceMigrationWizardDataManager;
            SetProgressTimerImage();
            SetInitialTexts();
        }

        /// <summary>
        /// Indexed with the report's ProgressState; a state that is not in the map makes the
        /// indexer throw KeyNotFoundException.
        /// </summary>
        public Dictionary<MigrationProgressState, Func<string>> MappingProgressStateToLabelText
        {
            get { return _mappingProgressStateToLabelText ??= CreateMappingProgressStateToProgressText(); }
        }

        public void SetMigrationState(MigrationReport migrationReport)
        {
            // A null report is rejected before the current report is replaced.
            Guard.ArgumentNotNull(migrationReport, nameof(migrationReport));

            MigrationReport = migrationReport;

            // Counts and times must be copied first, because the top text and every state branch
            // below read DocumentsMigrated, TimeLeft, FinishingDate and the block numbers from
            // these properties, not from the report.
            UpdateMigrationProgress();
            UpdateTimeLeftText();

            // Only the first matching branch runs, and a state matched by none leaves the previous
            // visuals in place. The requirements error is tested before the general error, so it
            // keeps its own text even if IsError also covers it.
            if (MigrationStateIsReady())
            {
                SetMigrationIsReadyState();
            }
            else if (MigrationStateIsStartPlanned())
            {
                SetMigrationStartPlannedState();
            }
            else if (MigrationStateIsRunning())
            {
                SetMigrationIsRunningState();
            }
            else if (MigrationStateIsPauseRequested())
            {
                // A pause request clears the flag, so the bottom text below falls back to the text
                // mapped for the current ProgressState. A later running report shows the starting
                // view again unless it is already in the migrate phase or past the run's start
                // count.
                stateMigrateHasEntered = false;
                SetMigrationPauseRequestedState();
            }
            else if (MigrationStateIsPaused())
            {
                SetMigrationPausedState();
            }
            else if (MigrationStateIsPausedPlanned())
            {
                SetMigrationPausedPlannedState();
            }
            else if (MigrationStateIsRequirementsError())
            {
                SetMigrationRequirementsErrorState();
            }
            else if (MigrationStateIsError())
            {
                SetMigrationErrorState();
            }
        }

        /// <summary>
        /// None and Ready both count as ready, which hides the whole status area.
        /// </summary>
        private Boolean MigrationStateIsReady() => (MigrationReport.State == MigrationState.None || MigrationReport.State == MigrationState.Ready);

        private Boolean MigrationStateIsStartPlanned() => (MigrationReport.State == MigrationState.StartPlanned);

        /// <summary>
        /// Starting is treated as running, together with whatever IsRunning reports for the state.
        /// </summary>
        private Boolean MigrationStateIsRunning() => (MigrationReport.State == MigrationState.Starting || MigrationReport.State.IsRunning());

        private Boolean MigrationStateIsPauseRequested() => (MigrationReport.State == MigrationState.PauseRequested);

        private Boolean MigrationStateIsPaused() => (MigrationReport.State == MigrationState.Paused);

        private Boolean MigrationStateIsPausedPlanned() => (MigrationReport.State == MigrationState.PausedPlanned);

        private Boolean MigrationStateIsError() => (MigrationReport.State.IsError());

        private Boolean MigrationStateIsRequirementsError() => (MigrationReport.State == MigrationState.RequirementsError);

        /// <summary>
        /// The bottom text is cleared, but TopText keeps the time-left text set just before in
        /// SetMigrationState.
        /// </summary>
        private void SetMigrationIsReadyState()
        {
            MigrationStateVisible = false;
            ErrorDetailsVisible = false;
            ProgressTimerIsVisible = false;
            ProgressBarIsVisible = false;
            BottomText = string.Empty;
        }

        private void SetMigrationStartPlannedState()
        {
            // The planned start is formatted with the current UI culture's day name, a 24-hour
            // time such as 9:05, and the quoted words copied literally, then inserted into the
            // resource format. This branch reuses the paused-planned icon and caption and differs
            // from that state only in its text.
            var stateText = string.Format(CultureInfo.InvariantCulture, MigrationStateStartPlannedText, MigrationReport.PlannedStartDate.ToString("dddd, dd.MM.yyyy \"um\" H:mm \"Uhr\"", CultureInfo.CurrentUICulture));
            UpdateMigrationState(MigrationStatePausedPlannedImage, MigrationStatePausedPlannedCaption, stateText);

            ShowCurrentProgress();
        }

        /// <summary>
        /// Set once the running branch has shown the document migration view, and kept across
        /// reports. It decides both whether the starting view may still appear and which format the
        /// bottom text uses.
        /// </summary>
        private Boolean stateMigrateHasEntered;

        private void SetMigrationIsRunningState()
        {
            // The running view appears when the current progress state resolves to the same string
            // as StateMigrateText, or when more documents are migrated than at the start of this
            // run, such as 1200 against a start count of 1000. Otherwise, until the migrate phase
            // has been entered once, the starting view with the timer animation is shown. After
            // that, a phase with another text keeps the running visuals and only the bottom text
            // changes.
            if(MappingProgressStateToLabelText[MigrationReport.ProgressState].Invoke() == StateMigrateText ||
               DocumentsMigrated > MigrationReport.DocumentStatistics.DocumentStartCountCurrentRun)
            {
                var stateText = MigrationStateRunningText;
                // The hint about the time configuration is appended only for a manual run whose
                // schedule is active.
                if(MigrationReport.Schedule.IsActive && MigrationReport.Context == MigrationContext.Manual)
                {
                    stateText = stateText + MigrationStateShowTimeConfigurationText;

                }
                UpdateMigrationState(MigrationStateRunningImage, MigrationStateRunningCaption, stateText);

                ErrorDetailsVisible = true;
                ProgressTimerIsVisible = false;
                ProgressBarIsVisible = true;
                stateMigrateHasEntered = true;

            }
            else if(!stateMigrateHasEntered)
            {
                // Clearing the status area and replacing TopText hides the time-left text computed
                // earlier in SetMigrationState.
                UpdateMigrationState(null, string.Empty, string.Empty);
                TopText = TopStartingText;
                ErrorDetailsVisible = false;
                ProgressTimerIsVisible = true;
                ProgressBarIsVisible = false;
            }

            // Runs in every case and after the flag may have been set, so the first running report
            // already uses the migrate format.
            UpdateDocumentsMigratedText();
        }

        private void SetMigrationPauseRequestedState()
        {
            // The pause-requested icon is the same animated clock as the progress timer, and the
            // bottom text keeps the block progress here, unlike the paused and error states.
            UpdateMigrationState(MigrationStatePauseRequestedImage, MigrationStatePauseRequestedCaption, MigrationStatePauseRequestedText);
            UpdateDocumentsMigratedText();

            ErrorDetailsVisible = true;
            ProgressTimerIsVisible = false;
            ProgressBarIsVisible = true;
        }

        private void SetMigrationPausedState()
        {
            // ForceActive selects the read-only schedule text, otherwise the editable one; either
            // text is shown only while the schedule IsActive and is left empty otherwise.
            var stateText = MigrationReport.Schedule.ForceActive ? MigrationStateReadonlyPaused : MigrationStateEditablePaused;
            UpdateMigrationState(MigrationStatePausedImage, MigrationStatePausedCaption, string.Empty);

            UpdateMigrationState(MigrationStatePausedImage, MigrationStatePausedCaption, MigrationReport.Schedule.IsActive ? stateText : string.Empty);
            ShowCurrentProgress();
        }

        private void SetMigrationPausedPlannedState()
        {
            // Uses the same date formatting as the planned start, with the paused-planned text as
            // format.
            var stateText = string.Format(CultureInfo.InvariantCulture, MigrationStatePausedPlannedText, MigrationReport.PlannedStartDate.ToString("dddd, dd.MM.yyyy \"um\" H:mm \"Uhr\"", CultureInfo.CurrentUICulture));
            UpdateMigrationState(MigrationStatePausedPlannedImage, MigrationStatePausedPlannedCaption, stateText);
            ShowCurrentProgress();
        }

        private void SetMigrationErrorState()
        {
            // Error states show the plain document count at the bottom together with the progress
            // bar and error details.
            UpdateMigrationState(MigrationStateErrorImage, MigrationStateErrorCaption, MigrationStateErrorText);
            ShowCurrentProgress();
        }

        private void SetMigrationRequirementsErrorState()
        {
            UpdateMigrationState(MigrationStateErrorImage, MigrationStateRequirementsErrorCaption, MigrationStateRequirementsErrorText);
            ShowCurrentProgress();
        }

        /// <summary>
        /// Always makes the status area visible; a caller passes null and empty strings to show it
        /// with no icon or text.
        /// </summary>
        private void UpdateMigrationState(Image stateImage, string stateCaption, string stateText)
        {
            MigrationStateVisible = true;
            MigrationStateImage = stateImage;
            MigrationStateCaption = stateCaption;
            MigrationStateText = stateText;
        }

        private void ShowCurrentProgress()
        {
            // The paused format receives only the migrated count and the total, for example 1200
            // and 5000, and no block range.
            var migrationTextFormat = _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextPaused");

            BottomText = string.Format(CultureInfo.CurrentUICulture, migrationTextFormat, DocumentsMigrated, DocumentsToMigrate);

            ErrorDetailsVisible = true;
            ProgressTimerIsVisible = false;
            ProgressBarIsVisible = true;
        }

        private void UpdateMigrationProgress()
        {
            // These two bar values raise no notification. They are set before the notifying
            // setters below, so a listener reacting to those already sees the new bar values.
            ProgressBarValue = MigrationReport.ProgressCurrentRun;
            ProgressBarBlocksValue = MigrationReport.ProgressCurrentBlocks;

            FinishingDate = MigrationReport.FinishingDate;
            TimeLeft = MigrationReport.TimeLeft;
            DocumentsToMigrate = MigrationReport.DocumentStatistics.DocumentsToMigrate;
            DocumentsMigrated = MigrationReport.DocumentStatistics.DocumentsMigrated;

            LastBlockNumberStart = MigrationReport.DocumentStatistics.LastBlockNumberStart;
            LastBlockNumberEnd = MigrationReport.DocumentStatistics.LastBlockNumberEnd;
        }

        private void UpdateTimeLeftText()
        {
            // The resource manager turns TimeLeft into display text, and the finishing date uses
            // the same day-name and 24-hour format as the planned dates.
            string timeLeftText = _resourceMigrationWizardDataManager.GetTimeLeftText(TimeLeft);
            SetTopText(timeLeftText, FinishingDate.ToString("dddd, dd.MM.yyyy \"um\" H:mm \"Uhr\"", CultureInfo.CurrentUICulture));
        }

        private void UpdateDocumentsMigratedText()
        {
            // With start 3, end 7 and 40 percent the block text is "3 - 7 (40%)"; when start is
            // not below end, for example both 7, only "7 (40%)" is shown.
            var migratedBlocks = LastBlockNumberStart >= LastBlockNumberEnd ? $"{LastBlockNumberEnd} ({ProgressBarBlocksValue}%)" : $"{LastBlockNumberStart} - {LastBlockNumberEnd} ({ProgressBarBlocksValue}%)";

            // Once the migrate phase has been entered, the migrate format is kept even if
            // ProgressState moves on to a later phase; before that, the text mapped to the current
            // ProgressState is used. Both formats receive the migrated count, the total and the
            // block text.
            if(stateMigrateHasEntered)
            {
                BottomText = string.Format(CultureInfo.CurrentUICulture, StateMigrateText, DocumentsMigrated, DocumentsToMigrate, migratedBlocks);
            }
            else
            {
                var pulsmigrationTextFormat = MappingProgressStateToLabelText[MigrationReport.ProgressState].Invoke();
                BottomText = string.Format(CultureInfo.CurrentUICulture, pulsmigrationTextFormat, DocumentsMigrated, DocumentsToMigrate, migratedBlocks);
            }
        }

        private void SetProgressTimerImage()
        {
            // Written to the field directly, so no change notification fires during construction.
            _progressTimerImage = (_resourceMigrationWizardDataManager.Get<Image>("Uhr_24x24_animation"));
        }

        private void SetInitialTexts()
        {
            SetInitialProgressBar();
            string migrationTextCalculating = _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationCalculatingText");
            // The calculating text fills both the time-left and the end-time slot of the top
            // format until real times arrive.
            SetTopText(migrationTextCalculating, migrationTextCalculating);
            BottomText = _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextCalculating");
            CaptionMigrationErrors = _resourceMigrationWizardDataManager.Get<string>("MigrationStateCaptionMigrationErrors");
            NoMigrationFailedDocumentsText = _resourceMigrationWizardDataManager.Get<string>("ErrorDetailsViewNoMigrationFailedDocumentsText");
        }

        private void SetTopText(string timeLeftText, string endTimeText)
        {
            var migrationTextFormat = _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationTopText");
            // The top format receives the remaining-time text first and the finishing-date text
            // second.
            TopText = string.Format(CultureInfo.CurrentUICulture, migrationTextFormat, timeLeftText, endTimeText);
        }

        private void SetInitialProgressBar()
        {
            // Backing fields are set directly, so construction raises no notifications; the timer
            // shows and the bar stays hidden until a state branch changes them.
            _progressTimerIsVisible = true;
            _progressBarIsVisible = false;
        }

        /// <summary>
        /// Each entry is a factory, so the text is fetched from resources at lookup time. For the
        /// migrate phases this also re-evaluates the delta-start condition in StateMigrateText
        /// against the current report. Several ProgressState values share one text; for example,
        /// every state from StarteMigrationDokumente to ImportGlobalImportDirectorySettings maps to
        /// the migrate text.
        /// </summary>
        private Dictionary<MigrationProgressState, Func<string>> CreateMappingProgressStateToProgressText()
        {
            Dictionary<MigrationProgressState, Func<string>> mapping = new Dictionary<MigrationProgressState, Func<string>>()
            {
                { MigrationProgressState.None , () => { return StateStartText ; }},
                { MigrationProgressState.StarteMigrationBelege , () => { return StateStartText ; }},
                { MigrationProgressState.ImportAblagerahmenplan , () => { return StateStrukturdatenUebernehmenText ; }},
                { MigrationProgressState.DeleteAblagerahmenplan , () => { return StateStrukturdatenUebernehmenText; }},
                { MigrationProgressState.ExportDatenqualitaet , () => { return StateDatenqualitaetUebernehmenText; }},
                { MigrationProgressState.ImportDatenqualitaet , () => { return StateDatenqualitaetUebernehmenText; }},
                { MigrationProgressState.ImportKnigge , () => { return StateKniggeUebernehmenText ; }},
                { MigrationProgressState.ImportMandanten , () => { return StateMandantenUebernehmenText; }},
                { MigrationProgressState.ExportMandanten , () => { return StateMandantenUebernehmenText; }},
                { MigrationProgressState.ExportBenutzer , () => { return StateBenutzerUebernehmenText; }},
                { MigrationProgressState.StarteMigrationDokumente , () => { return StateMigrateText ; }},
                { MigrationProgressState.ExportMetadaten , () => { return StateMigrateText; }},
                { MigrationProgressState.ExportDateien , () => { return StateMigrateText; }},
                { MigrationProgressState.ImportDokumente , () => { return StateMigrateText; }},
                { MigrationProgressState.ImportBelege , () => { return StateMigrateText; }},
                { MigrationProgressState.StarteNachtrafo , () => { return StateMigrateText ; }},
                { MigrationProgressState.ImportGlobalImportDirectorySettings , () => { return StateMigrateText; }},
                { MigrationProgressState.ExportLoeschtabelle , () => { return StateLoeschtabelleUebernehmenText; }},
                { MigrationProgressState.ImportLoeschtabelle , () => { return StateLoeschtabelleUebernehmenText; }},
                { MigrationProgressState.ExportDocumentLinks , () => { return StateExportDocumentLinksText; }},
                { MigrationProgressState.ExportArpFromDocuments , () => { return StateExportArpFromDocumentsText; }},
                { MigrationProgressState.ExportBuchungsvorschlaege , () => { return StateExportBuchungsvorschlaegeText; }},
            };

            return mapping;
        }
    }
}
