/*
 * Turns a MigrationReport into the texts, images, counts and visibility flags that a migration
 * progress screen binds to. SetMigrationState is the single entry point. It copies the report's
 * numbers into notifying properties, rebuilds the top time-left line, then picks at most one state
 * branch in a fixed priority order. Each branch sets the banner caption, text and image, and
 * chooses between the timer and the progress bar. The bottom line comes from either a fixed
 * progress text or a per-progress-state resource text looked up through
 * MappingProgressStateToLabelText. The private flag stateMigrateHasEntered persists across calls
 * and keeps the running view on the migrate text until a pause is requested.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.MigrationState.ViewModels
{
    /// <summary>
    /// Texts and images are fetched from the resource manager each time one of the private
    /// properties below is read, so they reflect the resources and report at call time rather than
    /// being cached.
    /// </summary>
    public class MigrationStateViewModel : ViewModelBase
    {
        /// <summary>
        /// Key for a plain Image resource rather than an Icon. It serves both the pause-requested
        /// state image and the progress timer image loaded in the constructor. The other keys name
        /// Icon resources that are scaled to _iconSize.
        /// </summary>
        private const string MigrationStateMigrationStatePauseRequestedImage = "Uhr_24x24_animation";
        private const string MigrationStateMigrationStatePauseRequestedImageIcon = "SI_Pause_ImageIcon";
        private const string MigrationStateMigrationStatePlannedImageIcon = "SI_Zeit_Pause_ImageIcon";
        private const string MigrationStateMigrationStateErrorImageIcon = "FI_Fehler_ImageIcon";
        private const string MigrationStateMigrationStateRunningImageIcon = "SI_Start_ImageIcon";

        private MigrationReport _migrationReport;
        private string _topText;
        private string _bottomText;
        private string _estimatedDurationHintText;
        private int _documentsMigrated;
        private int _documentsToMigrate;
        private int _lastBlockNumberStart;
        private int _lastBlockNumberEnd;
        private bool _estimatedDurationHintTextVisible;
        private bool _progressBarIsVisible;
        private bool _progressTimerIsVisible;
        private TimeSpan _timeLeft;
        private DateTime _finishingDate;
        private Image _progressTimerImage;
        /// <summary>
        /// Built lazily on first use of MappingProgressStateToLabelText. Its values are delegates,
        /// so each text is fetched only when invoked.
        /// </summary>
        private Dictionary<MigrationProgressState, Func<string>> _mappingProgressStateToLabelText;
        private readonly IMigrationWizardResourceManager _resourceMigrationWizardDataManager;
        /// <summary>
        /// Set when the running view first reaches the migrate text and cleared only when a pause
        /// is requested. While it is set, later running updates never fall back to the starting
        /// view, and the bottom line always uses StateMigrateText.
        /// </summary>
        private bool stateMigrateHasEntered;

        /// <summary>
        /// Each of these properties calls the resource manager on every read. The icon-based ones
        /// also produce a freshly scaled image through DpiDrawUtil.
        /// </summary>
        private Image MigrationStatePauseRequestedImage => _resourceMigrationWizardDataManager.Get<Image>(MigrationStateMigrationStatePauseRequestedImage);
        private string MigrationStatePauseRequestedCaption => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStatePauseRequestedCaptionText");
        private string MigrationStatePauseRequestedText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStatePauseRequestedText");

        private Image MigrationStatePausedImage => DpiDrawUtil.GetScaledImageFromIcon(_resourceMigrationWizardDataManager.Get<Icon>(MigrationStateMigrationStatePauseRequestedImageIcon), _iconSize);
        private Image MigrationStatePausedPlannedImage => DpiDrawUtil.GetScaledImageFromIcon(_resourceMigrationWizardDataManager.Get<Icon>(MigrationStateMigrationStatePlannedImageIcon), _iconSize);
        private string MigrationStatePausedCaption => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStatePauseCaptionText");
        private string MigrationStateEditablePaused => _resourceMigrationWizardDataManager.Get<string>("MigrationStatePausedEditableScheduleText");
        private string MigrationStateReadonlyPaused => _resourceMigrationWizardDataManager.Get<string>("MigrationStatePausedReadonlyScheduleText");

        private string MigrationStatePausedPlannedCaption => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStatePausedPlannedCaptionText");
        private string MigrationStatePausedPlannedText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStatePausedPlannedText");

        private string MigrationStateStartPlannedText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStateStartPlannedText");

        private Image MigrationStateErrorImage => DpiDrawUtil.GetScaledImageFromIcon(_resourceMigrationWizardDataManager.Get<Icon>(MigrationStateMigrationStateErrorImageIcon), _iconSize);
        private string MigrationStateErrorCaption => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStateErrorCaptionText");
        private string MigrationStateErrorText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStateErrorText");

        /// <summary>
        /// The requirements error shares the general error caption and differs only in its text.
        /// </summary>
        private string MigrationStateRequirementsErrorCaption => MigrationStateErrorCaption;
        private string MigrationStateRequirementsErrorText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStateRequirementsErrorText");

        private Image MigrationStateRunningImage => DpiDrawUtil.GetScaledImageFromIcon(_resourceMigrationWizardDataManager.Get<Icon>(MigrationStateMigrationStateRunningImageIcon), _iconSize);
        private string MigrationStateRunningCaption => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStateRunningCaptionText");
        private string MigrationStateRunningText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStateRunningText");
        private string MigrationStateShowTimeConfigurationText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationStateShowTimeConfigurationText");
        private string TopStartingText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateTopStartingText");

        /// <summary>
        /// Bottom-line format strings per progress phase. UpdateDocumentsMigratedText fills them
        /// with the migrated count as {0}, the total as {1} and the block string as {2}.
        /// </summary>
        private string StateStartText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextStart");
        private string StateStrukturdatenUebernehmenText => _resourceMigrationWizardDataManager.Get<string>("MigrationBottomTextStrukturdatenUebernehmen");
        private string StateKniggeUebernehmenText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextKniggeUebernehmen");
        private string StateMandantenUebernehmenText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextMandantenUebernehmen");
        private string StateBenutzerUebernehmenText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextBenutzerUebernehmen");
        private string StateLoeschtabelleUebernehmenText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextLoeschtabelleUebernehmen");
        private string StateDatenqualitaetUebernehmenText => _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextDatenqualitaetUebernehmen");
        private string StateMigrateText
        {
            get
            {
                // Only a delta migration that has not yet gone past its start count for the
                // current run gets the delta start text. Example: a start count of 500 with 500
                // migrated gives the delta start text, while 501 migrated gives the normal migrate
                // text.
                if (MigrationReport?.Context == MigrationContext.DeltaMigration)
                {
                    var documentsMigrated = MigrationReport?.DocumentStatistics?.DocumentsMigrated;
                    var documentStartCountCurrentRun = MigrationReport?.DocumentStatistics?.DocumentStartCountCurrentRun;
                    // A lifted comparison with a null side evaluates to false, so missing
                    // statistics fall through to the normal migrate text.
                    if (documentsMigrated <= documentStartCountCurrentRun && documentsMigrated.HasValue && documentStartCountCurrentRun.HasValue)
                    {                        
                        return _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextMigrateDeltaStart");
                    }
                }
                return _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextMigrate");
            }
        }

        public MigrationReport MigrationReport
        {
            // Never returns null. When no report has been set, an empty MigrationReport is created
            // and kept, so the state checks and texts can read it before SetMigrationState runs.
            get { return _migrationReport ?? (_migrationReport = new MigrationReport()); }
            private set
            {
                _migrationReport = value;
            }
        }

        /// <summary>
        /// Unlike most properties below, these plain properties raise no change notification when a
        /// state branch sets them.
        /// </summary>
        public bool MigrationStateVisible { get; set; }

        public Image MigrationStateImage { get; set; }

        public string MigrationStateCaption { get; set; }

        public string MigrationStateText { get; set; }

        public string TopText
        {
            get { return _topText; }
            private set { _topText = value; FirePropertyChanged("TopText"); }
        }

        public string BottomText
        {
            get { return _bottomText; }
            private set { _bottomText = value; FirePropertyChanged("BottomText"); }
        }

        public string EstimatedDurationHintText
        {
            get { return _estimatedDurationHintText; }
            private set { _estimatedDurationHintText = value; FirePropertyChanged("EstimatedDurationHintText"); }
        }

        public bool EstimatedDurationHintTextVisible
        {
            get { return _estimatedDurationHintTextVisible; }
            set { _estimatedDurationHintTextVisible = value; FirePropertyChanged("EstimatedDurationHintTextVisible"); }
        }

        /// <summary>
        /// Target size for the scaled state icons. Field initializers run before the constructor
        /// body, so the icon properties can use it from the first call on.
        /// </summary>
        private readonly Size _iconSize = new Size(24, 24);
        /// <summary>
        /// Both bars run from 0 to a fixed 100, so the report's progress values are treated as
        /// percentages. The block value is also printed with a percent sign in the bottom line.
        /// </summary>
        public int ProgressBarMaximum { get; } = 100;
        /// <summary>
        /// Set only in UpdateMigrationProgress, without a change notification, as is
        /// ProgressBarBlocksValue.
        /// </summary>
        public int ProgressBarValue { get; private set; }

        public int ProgressBarBlocksValueMaximum { get; } = 100;
        public int ProgressBarBlocksValue { get; private set; }

        public TimeSpan TimeLeft
        {
            get { return _timeLeft; }
            set { _timeLeft = value; FirePropertyChanged("TimeLeft"); }
        }

        public DateTime FinishingDate
        {
            get { return _finishingDate; }
            set { _finishingDate = value; FirePropertyChanged("FinishingDate"); }
        }

        public int DocumentsMigrated
        {
            get { return _documentsMigrated; }
            set { _documentsMigrated = value; FirePropertyChanged("DocumentsMigrated"); }
        }

        public int LastBlockNumberStart
        {
            get { return _lastBlockNumberStart; }
            set { _lastBlockNumberStart = value; FirePropertyChanged("LastBlockNumberStart"); }
        }

        public int LastBlockNumberEnd
        {
            get { return _lastBlockNumberEnd; }
            set { _lastBlockNumberEnd = value; FirePropertyChanged("LastBlockNumberEnd"); }
        }

        public Image ProgressTimerImage
        {
            get { return _progressTimerImage; }
            set { _progressTimerImage = value; FirePropertyChanged("ProgressTimerImage"); }
        }

        public bool ProgressTimerIsVisible
        {
            get { return _progressTimerIsVisible; }
            set { _progressTimerIsVisible = value; FirePropertyChanged("ProgressTimerIsVisible"); }
        }

        public bool ProgressBarIsVisible
        {
            get { return _progressBarIsVisible; }
            set { _progressBarIsVisible = value; FirePropertyChanged("ProgressBarIsVisible"); }
        }

        public int DocumentsToMigrate
        {
            get { return _documentsToMigrate; }
            set { _documentsToMigrate = value; FirePropertyChanged("DocumentsToMigrate"); }
        }

        public string CaptionMigrationErrors { get; set; }

        public bool ErrorDetailsVisible { get; set; }

        public string NoMigrationFailedDocumentsText { get; set; }

        /// <summary>
        /// Loads the timer image and placeholder texts before any report arrives, so the screen
        /// starts with the timer shown and calculating texts.
        /// </summary>
        public MigrationStateViewModel(IMigrationWizardResourceManager resourceMigrationWizardDataManager)
        {
            _resourceMigrationWizardDataManager = resourceMigrationWizardDataManager;
            SetProgressTimerImage();
            SetInitialTexts();
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for a progress state that is not a key. Every
        /// progress state a report can carry while running or pause-requested must therefore be
        /// listed in CreateMappingProgressStateToProgressText.
        /// </summary>
        public Dictionary<MigrationProgressState, Func<string>> MappingProgressStateToLabelText
        {
            get { return _mappingProgressStateToLabelText ?? (_mappingProgressStateToLabelText = CreateMappingProgressStateToProgressText()); }
        }

        public void SetMigrationState(MigrationReport migrationReport)
        {
            Guard.ArgumentNotNull(migrationReport, "migrationReport");
            MigrationReport = migrationReport;
            // Progress values must be copied first, because the top line and every state branch
            // below read the counts, block numbers and dates from these properties rather than
            // from the report.
            UpdateMigrationProgress();
            UpdateTimeLeftText();
            // Checks run in this order and at most one branch runs. A state matched by none of
            // them leaves the banner and visibility as they were, and only the numbers and the top
            // line are updated.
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
                // Clearing the flag lets the next running update show the starting view again
                // until the migrate text is reached anew.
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
            else
            {
                if (MigrationStateIsError())
                {
                    SetMigrationErrorState();
                }
            }
        }

        private bool MigrationStateIsReady()
        {
            // Unset is treated like Ready, so a fresh default report hides the whole progress
            // area.
            return MigrationReport.State == Interface.BusinessObjects.MigrationState.Unset || MigrationReport.State == Interface.BusinessObjects.MigrationState.Ready;
        }

        private bool MigrationStateIsStartPlanned()
        {
            return MigrationReport.State == Interface.BusinessObjects.MigrationState.StartPlanned;
        }

        private bool MigrationStateIsRunning()
        {
            // Starting is handled like every state the IsRunning extension accepts, through the
            // same running branch.
            return MigrationReport.State == Interface.BusinessObjects.MigrationState.Starting || (MigrationReport.State.IsRunning());
        }

        private bool MigrationStateIsPauseRequested()
        {
            return MigrationReport.State == Interface.BusinessObjects.MigrationState.PauseRequested;
        }

        private bool MigrationStateIsPaused()
        {
            return MigrationReport.State == Interface.BusinessObjects.MigrationState.Paused;
        }

        private bool MigrationStateIsPausedPlanned()
        {
            return MigrationReport.State == Interface.BusinessObjects.MigrationState.PausedPlanned;
        }

        private bool MigrationStateIsError()
        {
            // Checked last, after RequirementsError, so RequirementsError gets its own texts even
            // if IsError would also accept it.
            return MigrationReport.State.IsError();
        }

        private bool MigrationStateIsRequirementsError()
        {
            return MigrationReport.State == Interface.BusinessObjects.MigrationState.RequirementsError;
        }

        private void SetMigrationIsReadyState()
        {
            // Hides the banner, error details, timer, bar and hint, and blanks the bottom line.
            // The top line keeps what UpdateTimeLeftText just wrote.
            MigrationStateVisible = false;
            ErrorDetailsVisible = false;
            EstimatedDurationHintTextVisible = false;
            ProgressTimerIsVisible = false;
            ProgressBarIsVisible = false;
            BottomText = string.Empty;
        }

        private void SetMigrationStartPlannedState()
        {
            // The day name comes from the current UI culture, and the quoted parts of the pattern
            // are copied verbatim. dd and MM are zero-padded and H is a 24-hour value without
            // padding, so hour 9, minute 5 prints as 9:05. The result fills placeholder {0} of the
            // resource text.
            var stateText = string.Format(CultureInfo.InvariantCulture, MigrationStateStartPlannedText, MigrationReport.PlannedStartDate.ToString(@"dddd, dd.MM.yyyy ""um"" H:mm ""Uhr""", CultureInfo.CurrentUICulture));
            // A planned start reuses the planned-pause image and caption; only the text differs.
            UpdateMigrationState(MigrationStatePausedPlannedImage, MigrationStatePausedPlannedCaption, stateText);
            ShowCurrentProgress();
        }

        private void SetMigrationIsRunningState()
        {
            // Shows the running view once the current progress label equals the migrate text, or
            // more documents are migrated than the run started with. Example: a start count of
            // 1000 with 1001 migrated qualifies even in another progress state. Both sides resolve
            // StateMigrateText against the current report, so the delta start text also compares
            // equal.
            if (MappingProgressStateToLabelText[MigrationReport.ProgressState].Invoke() == StateMigrateText || DocumentsMigrated > MigrationReport.DocumentStatistics.DocumentStartCountCurrentRun)
            {
                var stateText = MigrationStateRunningText;
                // The time configuration hint is appended only when a schedule is active and the
                // context is a migration with data transfer.
                if (MigrationReport.Schedule.IsActive && MigrationReport.Context == MigrationContext.MigrationWithDataTransfer)
                {
                    stateText = stateText + MigrationStateShowTimeConfigurationText;
                }

                UpdateMigrationState(MigrationStateRunningImage, MigrationStateRunningCaption, stateText);
                ErrorDetailsVisible = true;
                ProgressTimerIsVisible = false;
                ProgressBarIsVisible = true;
                EstimatedDurationHintTextVisible = true;
                stateMigrateHasEntered = true;
            }
            else if(!stateMigrateHasEntered)
            {
                // Before the migrate text has been reached, the banner is blanked
                // (UpdateMigrationState still marks it visible), the top line switches to the
                // starting text, and the timer replaces the bar. Once the flag is set and the
                // condition above fails, neither branch runs and the running layout stays.
                UpdateMigrationState(null, string.Empty, string.Empty);
                TopText = TopStartingText;
                ErrorDetailsVisible = false;
                ProgressTimerIsVisible = true;
                ProgressBarIsVisible = false;
                EstimatedDurationHintTextVisible = false;                
            }
            // Runs on every path, so the counts refresh even when the layout is left unchanged.
            UpdateDocumentsMigratedText();
        }      

        private void SetMigrationPauseRequestedState()
        {
            // Uses the animated image directly rather than a scaled icon, and keeps the bar and
            // counts visible while the pause takes effect.
            UpdateMigrationState(MigrationStatePauseRequestedImage, MigrationStatePauseRequestedCaption, MigrationStatePauseRequestedText);
            UpdateDocumentsMigratedText();
            ErrorDetailsVisible = true;
            ProgressTimerIsVisible = false;                
            ProgressBarIsVisible = true;
            EstimatedDurationHintTextVisible = true;
        }

        private void SetMigrationPausedState()
        {            
            // ForceActive selects the read-only schedule text, otherwise the editable one is used.
            // Either text is shown only while Schedule.IsActive; otherwise the banner text stays
            // empty.
            var stateText = MigrationReport.Schedule.ForceActive ? MigrationStateReadonlyPaused : MigrationStateEditablePaused;
            UpdateMigrationState(MigrationStatePausedImage, MigrationStatePausedCaption, string.Empty);
            UpdateMigrationState(MigrationStatePausedImage, MigrationStatePausedCaption, MigrationReport.Schedule.IsActive ? stateText : string.Empty);
            ShowCurrentProgress();
        }

        private void SetMigrationPausedPlannedState()
        {
            // Same date pattern as the planned start; only the resource text differs.
            var stateText = string.Format(CultureInfo.InvariantCulture, MigrationStatePausedPlannedText, MigrationReport.PlannedStartDate.ToString(@"dddd, dd.MM.yyyy ""um"" H:mm ""Uhr""", CultureInfo.CurrentUICulture));
            UpdateMigrationState(MigrationStatePausedPlannedImage, MigrationStatePausedPlannedCaption, stateText);
            ShowCurrentProgress();
        }

        private void SetMigrationErrorState()
        {
            UpdateMigrationState(MigrationStateErrorImage, MigrationStateErrorCaption, MigrationStateErrorText);
            ShowCurrentProgress();
        }

        private void SetMigrationRequirementsErrorState()
        {
            UpdateMigrationState(MigrationStateErrorImage, MigrationStateRequirementsErrorCaption, MigrationStateRequirementsErrorText);
            ShowCurrentProgress();
        }

        /// <summary>
        /// Sets the four banner properties together and always makes the banner visible, even with
        /// a null image and empty texts.
        /// </summary>
        private void UpdateMigrationState(Image stateImage, string stateCaption, string stateText)
        {
            MigrationStateVisible = true;
            MigrationStateImage = stateImage;
            MigrationStateCaption = stateCaption;
            MigrationStateText = stateText;
        }

        /// <summary>
        /// Shared by the planned, paused and error states. The bottom line uses the paused resource
        /// text with documents migrated as {0} and documents to migrate as {1}; for example, 250 of
        /// 1000 passes 250 and 1000. The bar then replaces the timer.
        /// </summary>
        private void ShowCurrentProgress()
        {
            const string bottomText = "MigrationStateMigrationBottomTextPaused";
            var text = _resourceMigrationWizardDataManager.Get<string>(bottomText);
            BottomText = string.Format(CultureInfo.CurrentUICulture, text, DocumentsMigrated, DocumentsToMigrate);
            ErrorDetailsVisible = true;
            ProgressTimerIsVisible = false;
            ProgressBarIsVisible = true;
            EstimatedDurationHintTextVisible = true;
        }

        private void UpdateMigrationProgress()
        {
            // DocumentStatistics is dereferenced directly here, so the report passed to
            // SetMigrationState must carry statistics. The six notifying setters below each raise
            // a change event.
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
            // The top resource text receives the time-left text as {0} and the finish date, in the
            // same pattern as the planned dates, as {1}.
            var timeLeftText = _resourceMigrationWizardDataManager.GetTimeLeftText(TimeLeft);
            SetTopText(timeLeftText, FinishingDate.ToString(@"dddd, dd.MM.yyyy ""um"" H:mm ""Uhr""", CultureInfo.CurrentUICulture));
        }

        private void UpdateDocumentsMigratedText()
        {
            // When the start block is not below the end block, only the end number is shown.
            // Example: blocks 3 to 7 at 40 percent give "3 - 7 (40%)", while 7 to 7 gives "7
            // (40%)".
            string blocksString = LastBlockNumberStart >= LastBlockNumberEnd
                                      ? $"{LastBlockNumberEnd} ({ProgressBarBlocksValue}%)"
                                      : $"{LastBlockNumberStart} - {LastBlockNumberEnd} ({ProgressBarBlocksValue}%)";

            // Once the migrate text has been reached, it is used whatever the progress state now
            // says, with the same three arguments.
            if (stateMigrateHasEntered)
            {
                BottomText = string.Format(CultureInfo.CurrentUICulture, StateMigrateText, DocumentsMigrated, DocumentsToMigrate, blocksString);
                return;
            }
            // Otherwise the label follows the current progress state, so earlier phases show their
            // own texts.
            var bottomTextLabelText = MappingProgressStateToLabelText[MigrationReport.ProgressState].Invoke();
            BottomText = string.Format(CultureInfo.CurrentUICulture, bottomTextLabelText, DocumentsMigrated, DocumentsToMigrate, blocksString);
        }

        private void SetProgressTimerImage()
        {
            // Assigns the backing field directly, so no change notification fires while the
            // constructor runs.
            _progressTimerImage = _resourceMigrationWizardDataManager.Get<Image>(MigrationStateMigrationStatePauseRequestedImage);
        }

        private void SetInitialTexts()
        {
            SetInitialProgressBar();
            const string topCalculatingText = "MigrationStateMigrationCalculatingText";
            var calculatingText = _resourceMigrationWizardDataManager.Get<string>(topCalculatingText);
            // Before any report arrives, both placeholders of the top text receive the same
            // calculating text.
            SetTopText(calculatingText, calculatingText);
            BottomText = _resourceMigrationWizardDataManager.Get<string>("MigrationStateMigrationBottomTextCalculating");
            EstimatedDurationHintText = _resourceMigrationWizardDataManager.Get<string>("MigrationEstimatedDurationHintText");
            CaptionMigrationErrors = _resourceMigrationWizardDataManager.Get<string>("MigrationStateCaptionMigrationErrors");
            NoMigrationFailedDocumentsText = _resourceMigrationWizardDataManager.Get<string>("ErrorDetailsViewNoMigrationFailedDocumentsText");
        }

        private void SetTopText(string timeLeftText, string endTimeText)
        {
            const string topTime = "MigrationStateMigrationTopText";
            var topText = _resourceMigrationWizardDataManager.Get<string>(topTime);
            TopText = string.Format(CultureInfo.CurrentUICulture, topText, timeLeftText, endTimeText);
        }

        private void SetInitialProgressBar()
        {
            // Fields are set directly, so construction raises no notifications; the screen starts
            // with the timer shown and the bar hidden.
            _progressTimerIsVisible = true;
            _progressBarIsVisible = false;
        }

        private Dictionary<MigrationProgressState, Func<string>> CreateMappingProgressStateToProgressText()
        {
            // Several progress states share one text. All document-moving states map to
            // StateMigrateText, which is what SetMigrationIsRunningState compares against. Each
            // entry is a delegate, so its resource is fetched, and for StateMigrateText the delta
            // check re-run, at every lookup.
            return new Dictionary<MigrationProgressState, Func<string>>
            {
                {MigrationProgressState.None, () => StateStartText},
                {MigrationProgressState.StarteMigrationBelege, () => StateStartText},
                {MigrationProgressState.ImportAblagerahmenplan, () => StateStrukturdatenUebernehmenText},
                {MigrationProgressState.DeleteAblagerahmenplan, () => StateStrukturdatenUebernehmenText},
                {MigrationProgressState.ExportDatenqualitaet, () => StateDatenqualitaetUebernehmenText},
                {MigrationProgressState.ImportDatenqualitaet, () => StateDatenqualitaetUebernehmenText},
                {MigrationProgressState.ImportKnigge, () => StateKniggeUebernehmenText},
                {MigrationProgressState.ImportMandanten, () => StateMandantenUebernehmenText},
                {MigrationProgressState.ExportMandanten, () => StateMandantenUebernehmenText},
                {MigrationProgressState.ExportBenutzer, () => StateBenutzerUebernehmenText},
                {MigrationProgressState.StarteMigrationDokumente, () => StateMigrateText},
                {MigrationProgressState.StarteMigrationKammer, () => StateMigrateText},
                {MigrationProgressState.ExportMetadaten, () => StateMigrateText},
                {MigrationProgressState.ExportDateien, () => StateMigrateText},
                {MigrationProgressState.ImportDokumente, () => StateMigrateText},
                {MigrationProgressState.ImportBelege, () => StateMigrateText},
                {MigrationProgressState.ImportKammer, () => StateMigrateText},
                {MigrationProgressState.StarteNachtrafo, () => StateMigrateText},
                {MigrationProgressState.ImportGlobalImportDirectorySettings, () => StateMigrateText},
                {MigrationProgressState.ExportLoeschtabelle, () => StateLoeschtabelleUebernehmenText},
                {MigrationProgressState.ImportLoeschtabelle, () => StateLoeschtabelleUebernehmenText},
                {MigrationProgressState.StarteMigrationUnternehmen, () => StateMigrateText},
                {MigrationProgressState.ImportUnternehmen, () => StateMigrateText}
            };
        }
    }
}
