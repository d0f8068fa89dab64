/*
 * Shows the switch-on step of the overview as one tile whose text and single item follow the last
 * ActivationReport handed in. Construction fills the tile with a caption, the starting text and a
 * plain item. Each call to SetActivationReport or SetPostMigrationReport then runs UpdateState,
 * which refreshes Enabled from the navigation state, may reset the tile to its starting content,
 * and replaces the single item according to the report's ActivationState. Every item builder uses
 * the ActivateDmsKey constant and the same resource file. The incomplete-item builder also reads
 * the stored report, so it can only run after a report has been set.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Presentation.Overview;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Overview
{
    [TileViewModel(typeof(ActivateDmsViewModel), TileViewModelIndex.Tile4)]
    public class ActivateDmsViewModel : TileViewModelBase
    {
        // Constants
        private const string ActivateDmsKey = "PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelView";
        private const string ResourceFileName = "PeldeRel.Migration.Wizard.Export.Resources";

        // Properties
        public ActivationReport ActivationReport { get; private set; }

        // ctor
        public ActivateDmsViewModel(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem)
            : base(resourceDataManager, navigationStateWorkItem)
        {
            Guard.ArgumentNotNull(resourceDataManager, nameof(resourceDataManager));
            Guard.ArgumentNotNull(navigationStateWorkItem, nameof(navigationStateWorkItem));

            // Builds the first content here, so the tile has a caption, a text and one item before
            // any report arrives.
            SetInitialState();
        }

        // Methods
        public override void SetActivationReport(ActivationReport activationReport)
        {
            ActivationReport = activationReport;
            UpdateState();
        }

        public override void SetPostMigrationReport(PostMigrationReport postMigrationReport)
        {
            // The post-migration report itself is not kept; the call only re-runs UpdateState
            // against the stored activation report, because whether post-migration has finished
            // decides whether the tile is reset first.
            UpdateState();
        }

        public override void UpdateEnabledState()
        {
            Enabled = NavigationStateWorkItem.ActivateDmsCategoryEnabled;
        }

        private void UpdateState()
        {
            UpdateEnabledState();
            if (ActivationReport == null)
            {
                return;
            }
            // While post-migration is unfinished, the content is reset first, so a state with no
            // branch below leaves the starting text and item; once post-migration has finished,
            // such a state keeps whatever was shown before.
            if (!NavigationStateWorkItem.IsPostMigrationFinished)
            {
                SetInitialState();
            }
            // Each branch overwrites Text and the single item. Manual and Error share the failed
            // text and differ only in the icon key passed on.
            if (ActivationReport.ActivationState == ActivationState.Finished)
            {
                UpdateTextForFinishedActivation();
                return;
            }
            if (ActivationReport.ActivationState == ActivationState.Running)
            {
                UpdateTextForRunningActivation();
                return;
            }
            if (ActivationReport.ActivationState == ActivationState.Manual)
            {
                UpdateTextForIncompleteActivation("FI_Stellwerk_ImageIcon");
                return;
            }
            if (ActivationReport.ActivationState == ActivationState.Error)
            {
                UpdateTextForIncompleteActivation("FI_Fehler_ImageIcon");
            }
        }

        private void SetInitialState()
        {
            UpdateEnabledState();
            Caption = ResourceDataManager.Get<string>("OverviewActivateDmsCaptionText", ResourceFileName);
            Text = ResourceDataManager.Get<string>("OverviewActivateDmsInitialText", ResourceFileName);
            TextImage = null;
            TextFont = Base.Presentation.Common.GuiHelper.Font;
            // Clearing before adding keeps exactly one item in the list, and every Update method
            // below keeps it that way.
            TileItems.Clear();
            TileItems.Add(CreateActivateDmsTileItem());
        }

        private TileItem CreateActivateDmsTileItem()
        {
            return new TileItemBuilder(ActivateDmsKey)
                    .WithText(ResourceDataManager.Get<string>("ActivateDmsTabText", ResourceFileName))
                    .Build();
        }

        private void UpdateTextForFinishedActivation()
        {
            Text = ResourceDataManager.Get<string>("OverviewActivateDmsActivatedText", ResourceFileName);

            TileItems.Clear();
            TileItems.Add(CreateActivateDmsSuccessfulTileItem());
        }

        private TileItem CreateActivateDmsSuccessfulTileItem()
        {
            // The icon from the resources is turned into an image through DpiDrawUtil before it is
            // placed to the left of the item text.
            var image = (Image)DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Ok_ImageIcon", ResourceFileName));

            return new TileItemBuilder(ActivateDmsKey)
                    .WithImage(image, TileItemContentPosition.Left)
                    .WithText(ResourceDataManager.Get<string>("OverviewActivateDmsActivateSuccessfulItemText", ResourceFileName))
                    .Build();
        }

        private void UpdateTextForRunningActivation()
        {
            Text = ResourceDataManager.Get<string>("OverviewActivateDmsActivationRunningText", ResourceFileName);

            TileItems.Clear();
            TileItems.Add(CreateActivateDmsRunningTileItem());
        }

        private TileItem CreateActivateDmsRunningTileItem()
        {
            return new TileItemBuilder(ActivateDmsKey)
                    .WithImage(ResourceDataManager.Get<Image>("Uhr_16x16", ResourceFileName), TileItemContentPosition.Left)
                    .WithText(ResourceDataManager.Get<string>("OverviewActivateDmsActivationRunningItemText", ResourceFileName))
                    .Build();
        }

        private void UpdateTextForIncompleteActivation(string imageKey)
        {
            Text = ResourceDataManager.Get<string>("OverviewActivateDmsActivationFailedText", ResourceFileName);

            TileItems.Clear();
            TileItems.Add(CreateActivateDmsIncompleteTileItem(imageKey));
        }

        private TileItem CreateActivateDmsIncompleteTileItem(string imageKey)
        {
            // Example: five machine entries with one Error and one Manual give errorCount 2 and
            // count 5. Entries in any other state count only toward the total. The two numbers
            // fill the first and second placeholders of the resource text, formatted with the
            // invariant culture, so they don't depend on the user's locale.
            var count = ActivationReport.MachineActivationStates.Count;
            var errorCount = ActivationReport.MachineActivationStates.Count(x => x.State == ActivationState.Error || x.State == ActivationState.Manual);
            var text = ResourceDataManager.Get<string>("OverviewActivateDmsActivationFailedItemText", ResourceFileName);
            var formattedText = string.Format(CultureInfo.InvariantCulture, text, errorCount, count);
            var image = (Image)DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>(imageKey, ResourceFileName));

            return new TileItemBuilder(ActivateDmsKey)
                    .WithImage(image, TileItemContentPosition.Left)
                    .WithText(formattedText)
                    .Build();
        }
    }
}
