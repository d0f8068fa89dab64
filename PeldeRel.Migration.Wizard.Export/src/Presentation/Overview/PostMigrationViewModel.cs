/*
 * Shows the follow-up work step of the overview as one tile with a single optional-work item. The
 * constructor sets the caption and the item with the tile disabled. Each migration report then
 * refreshes Enabled from the navigation state, and UpdateTopText shows the before-migration text
 * until the migration has finished.
 */
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Presentation.Overview;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Overview
{
    using MigrationState = PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects.MigrationState;
    [TileViewModel(typeof(PostMigrationViewModel), TileViewModelIndex.Tile3)]
    public class PostMigrationViewModel : TileViewModelBase
    {
        // Constants
        private const string OptionalPostMigrationWorkKey = "PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWorkView";
        private const string ResourceFileName = "PeldeRel.Migration.Wizard.Export.Resources";

        // ctor
        public PostMigrationViewModel(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem)
            : base(resourceDataManager, navigationStateWorkItem)
        {
            Guard.ArgumentNotNull(resourceDataManager, nameof(resourceDataManager));
            Guard.ArgumentNotNull(navigationStateWorkItem, nameof(navigationStateWorkItem));

            SetInitialState();
        }

        // Methods
        public override void SetMigrationReport(MigrationReport migrationReport)
        {
            UpdateEnabledState();
            UpdateTopText(migrationReport);
        }

        public override void UpdateEnabledState()
        {
            Enabled = NavigationStateWorkItem.PostMigrationCategoryEnabled;
        }

        private void SetInitialState()
        {
            // Enabled stays false until a migration report arrives or UpdateEnabledState is
            // called; either one then reads PostMigrationCategoryEnabled.
            Enabled = false;
            Caption = ResourceDataManager.Get<string>("OverviewFinishingCaptionText", ResourceFileName);
            Text = null;
            TextImage = null;
            TextFont = Base.Presentation.Common.GuiHelper.Font;
            TileItems.Clear();
            // The tile keeps exactly this one item, since no method here touches TileItems again;
            // later calls change only Enabled and Text.
            TileItems.Add(CreateOptionalPostMigrationWorkTileItem());
        }

        private TileItem CreateOptionalPostMigrationWorkTileItem()
        {
            return new TileItemBuilder(OptionalPostMigrationWorkKey)
                    .WithText(ResourceDataManager.Get<string>("OverviewFinishingOptionalPostMigrationWorkText", ResourceFileName))
                    .Build();
        }

        private void UpdateTopText(MigrationReport migrationReport)
        {
            if (migrationReport?.State != MigrationState.Finished)  {
                Text = ResourceDataManager.Get<string>("BeforeMigrationPostMigrationWorkText", ResourceFileName);
            }
            else {
                Text = null;
            }
        }
    }
}
