/*
 * Drives the post-migration tile of the overview, which offers a single navigation item for
 * optional follow-up work. The constructor sets a disabled start state with the caption and that
 * item. SetMigrationReport refreshes the enabled flag from the navigation state on every call.
 * UpdateTopText then shows the before-migration text until the migration has finished. The item
 * list is never rebuilt after construction.
 */
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Presentation.Overview;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.Migration.Wizard.Presentation.Overview
{
    using MigrationState = PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationState;
    [TileViewModel(typeof(PostMigrationViewModel), TileViewModelIndex.Tile3)]
    public class PostMigrationViewModel : TileViewModelBase
    {
        private const string OptionalPostMigrationWorkKey = "PeldeRel.Migration.Wizard.Presentation.OptionalPostMigrationWorkView";

        public PostMigrationViewModel(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem) : base(resourceDataManager, navigationStateWorkItem)
        {
            Guard.ArgumentNotNull(resourceDataManager, nameof(resourceDataManager));
            Guard.ArgumentNotNull(navigationStateWorkItem, nameof(navigationStateWorkItem));

            SetInitialState();
        }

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
            // The tile stays disabled until a SetMigrationReport call applies
            // PostMigrationCategoryEnabled through UpdateEnabledState.
            Enabled = false;
            Caption = ResourceDataManager.Get<string>("OverviewFinishingCaptionText",
                "PeldeRel.Migration.Wizard.Resources");
            Text = null;
            TextImage = null;
            TextFont = GuiHelper.Font;

            TileItems.Clear();
            TileItems.Add(CreateOptionalPostMigrationWorkTileItem());
        }

        /// <summary>
        /// Built without an explicit enabled flag, unlike the migration tile's items, and never
        /// rebuilt afterward, so its appearance does not follow the migration state.
        /// </summary>
        private TileItem CreateOptionalPostMigrationWorkTileItem()
        {
            return (new TileItemBuilder(OptionalPostMigrationWorkKey)).WithText(ResourceDataManager.Get<string>("OverviewFinishingOptionalPostMigrationWorkText",
                "PeldeRel.Migration.Wizard.Resources")).Build();
        }

        private void UpdateTopText(MigrationReport migrationReport)
        {
            // A null report counts as not finished because of the null-conditional comparison.
            if (migrationReport?.State != MigrationState.Finished)
            {
                Text = ResourceDataManager.Get<string>("BeforeMigrationPostMigrationWorkText",
                    "PeldeRel.Migration.Wizard.Resources");
            }
            else
            {
                Text = null;
            }
        }
    }
}
