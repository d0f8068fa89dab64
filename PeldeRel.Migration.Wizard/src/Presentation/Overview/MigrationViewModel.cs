/*
 * Drives the migration tile of the overview, which holds five navigation items in a fixed order:
 * configuration, time configuration, migration state, changed documents and excluded documents.
 * The constructor adds all five before any report exists. SetMigrationReport stores a required
 * report, and UpdateTiles then rebuilds each item in place at its fixed position, so the count and
 * order never change after construction. Each item's enabled flag is read from
 * NavigationStateWorkItem at build time. Only the state item also depends on the report, showing
 * progress, a pause, an interruption or the finish outcome.
 */
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Extensions;
using PeldeRel.Migration.Wizard.Interface.Presentation.Overview;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.Migration.Wizard.Presentation.Overview
{
    using MigrationState = PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationState;
    [TileViewModel(typeof(MigrationViewModel), TileViewModelIndex.Tile2)]
    public class MigrationViewModel : TileViewModelBase
    {
        // ReSharper disable InconsistentNaming
        private const string ConfigureKey = "PeldeRel.Migration.Wizard.Presentation.ConfigureMigrationView";
        private const string MigrationStateKey = "PeldeRel.Migration.Wizard.Presentation.MigrationStateView";
        private const string TimeConfigurationKey = "PeldeRel.Migration.Wizard.Presentation.MigrationTimeConfigurationView";
        private const string ExcludedDocumentsKey = "PeldeRel.Migration.Wizard.Presentation.MigrationExcludedDocumentsView";
        private const string ChangedDocumentsKey = "PeldeRel.Migration.Wizard.Presentation.MigrationChangedDocumentsView";
        // ReSharper restore InconsistentNaming

        public MigrationReport MigrationReport { get; private set; }

        /// <summary>
        /// These positions must match the Add order in SetInitialState, or UpdateTiles would
        /// overwrite the wrong item; _migrationConfigurationIndex is never assigned and so is 0.
        /// </summary>
        private readonly int _migrationConfigurationIndex;
        private readonly int _migrationTimeConfigurationTileIndex = 1;
        private readonly int _migrationStateTileIndex = 2;
        private readonly int _changedDocumentsTileIndex = 3;
        private readonly int _excludedDocumentsTileIndex = 4;

        public MigrationViewModel(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem) : base(resourceDataManager, navigationStateWorkItem)
        {
            Guard.ArgumentNotNull(resourceDataManager, nameof(resourceDataManager));
            Guard.ArgumentNotNull(navigationStateWorkItem, nameof(navigationStateWorkItem));

            SetInitialState();
        }


        public override void SetMigrationReport(MigrationReport migrationReport)
        {
            // After the first call MigrationReport is never null again, so the null-conditional
            // checks in CreateMigrationStateTileItem only matter for the item built during
            // construction.
            Guard.ArgumentNotNull(migrationReport, nameof(migrationReport));
            MigrationReport = migrationReport;
            UpdateTiles();
        }

        public override void UpdateEnabledState()
        {
            Enabled = NavigationStateWorkItem.MigrationCategoryEnabled;
        }

        #region Private Methods

        private void UpdateTiles()
        {
            UpdateEnabledState();
            // Replacing by index instead of clearing and re-adding keeps the list at exactly five
            // entries, which depends on SetInitialState having run first.
            TileItems[_migrationConfigurationIndex] = CreateConfigureTileItem();
            TileItems[_migrationTimeConfigurationTileIndex] = CreateTimeConfigurationTileItem();
            TileItems[_migrationStateTileIndex] = CreateMigrationStateTileItem();
            TileItems[_changedDocumentsTileIndex] = CreateChangedDocumentsTileItem();
            TileItems[_excludedDocumentsTileIndex] = CreateExcludedDocumentsTileItem();
        }

        private void SetInitialState()
        {
            // The tile starts disabled whatever the navigation state; MigrationCategoryEnabled is
            // applied only when UpdateEnabledState runs, for example on the first
            // SetMigrationReport.
            Enabled = false;
            Caption = ResourceDataManager.Get<string>("OverviewMigrationCaptionText",
                "PeldeRel.Migration.Wizard.Resources");
            Text = null;
            TextImage = null;
            TextFont = GuiHelper.Font;

            TileItems.Clear();
            TileItems.Add(CreateConfigureTileItem());
            TileItems.Add(CreateTimeConfigurationTileItem());
            TileItems.Add(CreateMigrationStateTileItem());
            TileItems.Add(CreateChangedDocumentsTileItem());
            TileItems.Add(CreateExcludedDocumentsTileItem());
        }

        private TileItem CreateConfigureTileItem()
        {
            var enabled = NavigationStateWorkItem.MigrationConfigurationEnabled;
            return (new TileItemBuilder(ConfigureKey, enabled)).WithText(ResourceDataManager.Get<string>("OverviewMigrationConfigureText",
                "PeldeRel.Migration.Wizard.Resources")).Build();
        }

        private TileItem CreateMigrationStateTileItem()
        {
            var enabled = NavigationStateWorkItem.MigrationStatusEnabled;

            // The branches are tested in order: running or starting, then the paused group, then
            // error, then finished; a report matching none of them, or no report, falls through to
            // the plain title item at the end.
            if (MigrationReport?.State.IsRunning() == true || MigrationReport?.State == MigrationState.Starting)
            {
                // Integer division truncates, so 37 migrated of 120 gives 3700 / 120 = 30; a
                // report with zero documents to migrate shows 0 instead of dividing by zero.
                var percentage = MigrationReport.DocumentStatistics.DocumentsToMigrate == 0
                     ? 0
                     : (MigrationReport.DocumentStatistics.DocumentsMigrated * 100) /
                       MigrationReport.DocumentStatistics.DocumentsToMigrate;
                // The first WithText adds the state title and the second appends the percentage,
                // such as "(30 %)", with the builder's default formatting.
                return (new TileItemBuilder(MigrationStateKey, enabled)).WithText(ResourceDataManager.Get<string>(
                    "OverviewMigrationStateText",
                    "PeldeRel.Migration.Wizard.Resources")).WithText($"({percentage} %)").Build();
            }

            // Pause requested, paused, planned start and planned pause all show the same paused
            // message at the bottom of the item.
            if (MigrationReport?.State == MigrationState.PauseRequested || MigrationReport?.State == MigrationState.Paused || MigrationReport?.State == MigrationState.StartPlanned || MigrationReport?.State == MigrationState.PausedPlanned)
            {
                var text = ResourceDataManager.Get<string>("OverviewMigrationPausedText",
                    "PeldeRel.Migration.Wizard.Resources");

                return (new TileItemBuilder(MigrationStateKey, enabled)).WithText(
                        ResourceDataManager.Get<string>("OverviewMigrationStateText",
                            "PeldeRel.Migration.Wizard.Resources"))
                    .WithText(text, TorderelColors.TextColor, small: false, noBreak: true,
                        position: TileItemContentPosition.Bottom)
                    .Build();
            }

            // The interruption message uses the same layout and color as the paused message and
            // differs only in its resource key.
            if (MigrationReport?.State.IsError() == true)
            {
                var text = ResourceDataManager.Get<string>("OverviewMigrationInterruptedText",
                    "PeldeRel.Migration.Wizard.Resources");

                return (new TileItemBuilder(MigrationStateKey, enabled)).WithText(
                        ResourceDataManager.Get<string>("OverviewMigrationStateText",
                            "PeldeRel.Migration.Wizard.Resources"))
                    .WithText(text, TorderelColors.TextColor, small: false, noBreak: true,
                        position: TileItemContentPosition.Bottom)
                    .Build();
            }

            if (MigrationReport?.State == MigrationState.Finished)
            {
                // Only DocumentsError decides the finished outcome; any count above zero switches
                // to red text with the count as format argument {0}, formatted with the current
                // culture rather than the invariant one.
                var notMigratedDocumentsCount = MigrationReport.DocumentStatistics.DocumentsError;
                if (notMigratedDocumentsCount > 0)
                {
                    var text = string.Format(ResourceDataManager.Get<string>("OverviewMigrationNotMigratedDocumentsText",
                        "PeldeRel.Migration.Wizard.Resources"), notMigratedDocumentsCount);

                    return (new TileItemBuilder(MigrationStateKey, enabled)).WithText(
                            ResourceDataManager.Get<string>("OverviewMigrationStateText",
                                "PeldeRel.Migration.Wizard.Resources"))
                        .WithText(text, TorderelColors.Red, small: false, noBreak: true,
                            position: TileItemContentPosition.Bottom).Build();
                }
                else
                {
                    var text = ResourceDataManager.Get<string>("OverviewMigrationStateFinishedText",
                        "PeldeRel.Migration.Wizard.Resources");

                    return (new TileItemBuilder(MigrationStateKey, enabled)).WithText(ResourceDataManager.Get<string>(
                            "OverviewMigrationStateText",
                            "PeldeRel.Migration.Wizard.Resources"))
                        .WithText(text, TorderelColors.TextColor, small: false, noBreak: true,
                            position: TileItemContentPosition.Bottom).Build();
                }
            }

            // Used when no report has been set yet or the state matches none of the branches
            // above: just the state title.
            return (new TileItemBuilder(MigrationStateKey, enabled)).WithText(ResourceDataManager.Get<string>(
                "OverviewMigrationStateText",
                "PeldeRel.Migration.Wizard.Resources")).Build();
        }


        /// <summary>
        /// These three items depend only on navigation flags, not on the report, and are rebuilt on
        /// every report so their enabled state follows the navigation state.
        /// </summary>
        private TileItem CreateTimeConfigurationTileItem()
        {
            return (new TileItemBuilder(TimeConfigurationKey, NavigationStateWorkItem.IsTimeConfigurationTabEnabled))
                .WithText(ResourceDataManager.Get<string>("OverviewMigrationTimeConfigurationText",
                    "PeldeRel.Migration.Wizard.Resources")).Build();
        }

        private TileItem CreateExcludedDocumentsTileItem()
        {
            return (new TileItemBuilder(ExcludedDocumentsKey, NavigationStateWorkItem.IsExcludedDocumentsEnabled))
                .WithText(ResourceDataManager.Get<string>("OverviewMigrationExcludedDocumentsText",
                    "PeldeRel.Migration.Wizard.Resources")).Build();
        }

        private TileItem CreateChangedDocumentsTileItem()
        {
            return (new TileItemBuilder(ChangedDocumentsKey, NavigationStateWorkItem.IsChangedDocumentsEnabled))
                .WithText(ResourceDataManager.Get<string>("OverviewMigrationChangedDocumentsText",
                    "PeldeRel.Migration.Wizard.Resources")).Build();
        }
        #endregion
    }
}
