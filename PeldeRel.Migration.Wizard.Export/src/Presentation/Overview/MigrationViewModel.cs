/*
 * Shows the migration step of the overview as one tile holding five items in a fixed order: set
 * up, schedule, progress, changed documents and excluded documents. The constructor adds them
 * once, with the tile as a whole disabled. SetMigrationReport stores the report, and UpdateTiles
 * then rebuilds every item in place at its slot, reading each item's enabled flag from the
 * navigation state at that moment. Only the progress item looks at the report, choosing its texts
 * from the migration state and the document statistics; the other items change only through their
 * enabled flags.
 */
using System.Drawing;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Extensions;
using PeldeRel.Migration.Wizard.Export.Interface.Presentation.Overview;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Overview
{
    using MigrationState = PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.MigrationState;
    [TileViewModel(typeof(MigrationViewModel), TileViewModelIndex.Tile2)]
    public class MigrationViewModel : TileViewModelBase
    {
        // Constants
        private const string ConfigureKey = "PeldeRel.Migration.Wizard.Export.Presentation.ConfigureMigrationView";
        private const string MigrationStateKey = "PeldeRel.Migration.Wizard.Export.Presentation.MigrationStateView";
        private const string TimeConfigurationKey = "PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfigurationView";
        private const string ExcludedDocumentsKey = "PeldeRel.Migration.Wizard.Export.Presentation.MigrationExcludedDocumentsView";
        private const string ChangedDocumentsKey = "PeldeRel.Migration.Wizard.Export.Presentation.MigrationChangedDocumentsView";
        private const string ResourceFileName = "PeldeRel.Migration.Wizard.Export.Resources";

        //Private fields
        private readonly int m_migrationConfigurationIndex;
        /// <summary>
        /// These are the slot numbers inside TileItems, and the configuration slot keeps its
        /// default of zero. They must match the order of the Add calls in SetInitialState, because
        /// UpdateTiles writes to these positions rather than adding.
        /// </summary>
        private readonly int m_migrationTimeConfigurationTileIndex = 1;
        private readonly int m_migrationStateTileIndex = 2;
        private readonly int m_changedDocumentsTileIndex = 3;
        private readonly int m_excludedDocumentsTileIndex = 4;

        // Properties
        public MigrationReport MigrationReport { get; private set; }

        // ctor
        public MigrationViewModel(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem)
            : base(resourceDataManager, navigationStateWorkItem)
        {
            Guard.ArgumentNotNull(resourceDataManager, nameof(resourceDataManager));
            Guard.ArgumentNotNull(navigationStateWorkItem, nameof(navigationStateWorkItem));

            // Enabled starts false here and is recomputed only when a report arrives or when
            // UpdateEnabledState is called from outside.
            SetInitialState();
        }

        // Methods
        public override void SetMigrationReport(MigrationReport migrationReport)
        {
            // A null report is refused here, although the item builders still handle a null report
            // for the constructor's first pass.
            Guard.ArgumentNotNull(migrationReport, nameof(migrationReport));
            MigrationReport = migrationReport;
            UpdateTiles();
        }

        public override void UpdateEnabledState()
        {
            Enabled = NavigationStateWorkItem.MigrationCategoryEnabled;
        }

        private void UpdateTiles()
        {
            UpdateEnabledState();
            // Replacing each slot, rather than clearing and re-adding, keeps the list at five
            // items in a stable order; it needs SetInitialState to have filled all five slots
            // first.
            TileItems[m_migrationConfigurationIndex] = CreateConfigureTileItem();
            TileItems[m_migrationTimeConfigurationTileIndex] = CreateTimeConfigurationTileItem();
            TileItems[m_migrationStateTileIndex] = CreateMigrationStateTileItem();
            TileItems[m_changedDocumentsTileIndex] = CreateChangedDocumentsTileItem();
            TileItems[m_excludedDocumentsTileIndex] = CreateExcludedDocumentsTileItem();
        }

        private void SetInitialState()
        {
            Enabled = false;
            Caption = ResourceDataManager.Get<string>("OverviewExportCaptionText", ResourceFileName);
            Text = null;
            TextImage = null;
            TextFont = Base.Presentation.Common.GuiHelper.Font;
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

            return new TileItemBuilder(ConfigureKey, enabled)
                    .WithText(ResourceDataManager.Get<string>("OverviewMigrationConfigureText", ResourceFileName))
                    .Build();
        }

        private TileItem CreateMigrationStateTileItem()
        {
            var enabled = NavigationStateWorkItem.MigrationStatusEnabled;
            // Checks run in a fixed order, so the first match wins: running or starting, then the
            // paused and planned states, then errors, then finished. While MigrationReport is
            // null, every ?. comparison is false (IsRunning() yields null, which is not true), so
            // the plain item at the end is returned.
            if (MigrationReport?.State.IsRunning() == true || MigrationReport?.State == MigrationState.Starting)
            {
                // The percentage is an integer and truncates: 250 of 1000 migrated gives 25000 /
                // 1000 = 25, and 999 of 1000 gives 99 rather than 100. With zero documents to
                // migrate, it shows 0 instead of dividing by zero.
                var percent = MigrationReport.DocumentStatistics.DocumentsToMigrate == 0 ? 0 :
                  (MigrationReport.DocumentStatistics.DocumentsMigrated * 100) / MigrationReport.DocumentStatistics.DocumentsToMigrate;

                return new TileItemBuilder(MigrationStateKey, enabled)
                        .WithText(ResourceDataManager.Get<string>("OverviewMigrationStateText", ResourceFileName))
                        .WithText($"({percent} %)")
                        .Build();
            }

            // Pause requests, pauses, and planned starts or pauses all show the same paused text
            // under the state caption.
            if (MigrationReport?.State == MigrationState.PauseRequested ||
                MigrationReport?.State == MigrationState.Paused ||
                MigrationReport?.State == MigrationState.StartPlanned ||
                MigrationReport?.State == MigrationState.PausedPlanned)
            {
                var text = ResourceDataManager.Get<string>("OverviewMigrationPausedText", ResourceFileName);
                return new TileItemBuilder(MigrationStateKey, enabled)
                        .WithText(ResourceDataManager.Get<string>("OverviewMigrationStateText", ResourceFileName))
                        .WithText(text, TorderelColors.TextColor, false, true, TileItemContentPosition.Bottom)
                        .Build();
            }

            // IsError decides which states count as errors, and all of them get the same
            // interrupted text.
            if (MigrationReport?.State.IsError() == true)
            {
                string text = ResourceDataManager.Get<string>("OverviewMigrationInterruptedText", ResourceFileName);
                return new TileItemBuilder(MigrationStateKey, enabled)
                        .WithText(ResourceDataManager.Get<string>("OverviewMigrationStateText", ResourceFileName))
                        .WithText(text, TorderelColors.TextColor, false, true, TileItemContentPosition.Bottom)
                        .Build();
            }

            if (MigrationReport?.State == MigrationState.Finished)
            {
                var numberOfErrors = MigrationReport.DocumentStatistics.DocumentsError;
                // A finished run with failed documents shows their count in red, filled into the
                // resource text with the current culture; with zero failures, it falls through to
                // the plain finished text.
                if (numberOfErrors > 0)
                {
                    var text = string.Format(ResourceDataManager.Get<string>("OverviewMigrationNotMigratedDocumentsText", ResourceFileName), numberOfErrors);
                    return new TileItemBuilder(MigrationStateKey, enabled)
                          .WithText(ResourceDataManager.Get<string>("OverviewMigrationStateText", ResourceFileName))
                          .WithText(text, TorderelColors.Red, false, true, TileItemContentPosition.Bottom)
                          .Build();
                }
                var textFinished = ResourceDataManager.Get<string>("OverviewMigrationStateFinishedText", ResourceFileName);

                return new TileItemBuilder(MigrationStateKey, enabled)
                      .WithText(ResourceDataManager.Get<string>("OverviewMigrationStateText", ResourceFileName))
                      .WithText(textFinished, TorderelColors.TextColor, false, true, TileItemContentPosition.Bottom)
                      .Build();
            }

            // Any other state, or no report yet, shows only the caption with no second line.
            return new TileItemBuilder(MigrationStateKey, enabled)
                   .WithText(ResourceDataManager.Get<string>("OverviewMigrationStateText", ResourceFileName))
                   .Build();
        }

        private TileItem CreateTimeConfigurationTileItem()
        {
            // Unlike the progress item, this item and the two below don't depend on the report;
            // rebuilding them on each update only refreshes their enabled flag.
            return new TileItemBuilder(TimeConfigurationKey, NavigationStateWorkItem.IsTimeConfigurationTabEnabled)
                  .WithText(ResourceDataManager.Get<string>("OverviewMigrationTimeConfigurationText", ResourceFileName))
                  .Build();
        }

        private TileItem CreateExcludedDocumentsTileItem()
        {
            return new TileItemBuilder(ExcludedDocumentsKey, NavigationStateWorkItem.IsExcludedDocumentsEnabled)
                  .WithText(ResourceDataManager.Get<string>("OverviewMigrationExcludedDocumentsText", ResourceFileName))
                  .Build();
        }

        private TileItem CreateChangedDocumentsTileItem()
        {
            return new TileItemBuilder(ChangedDocumentsKey, NavigationStateWorkItem.IsChangedDocumentsEnabled)
                  .WithText(ResourceDataManager.Get<string>("OverviewMigrationChangedDocumentsText", ResourceFileName))
                  .Build();
        }
    }
}
