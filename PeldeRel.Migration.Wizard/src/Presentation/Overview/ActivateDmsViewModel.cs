/*
 * Drives the activation tile of the overview: its caption, text, icon and single navigation item
 * for activating the DMS across workstations. The constructor builds a start state.
 * SetActivationReport stores the report, and SetPostMigrationReport only triggers a refresh; both
 * then run UpdateState. UpdateState recomputes the enabled flag and, once a report is held, picks
 * a finished, running or incomplete rendering from the overall activation state. Each rendering
 * replaces Text and the whole TileItems list with one item built on the same ActivateDmsKey.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TileControl;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Presentation.Overview;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.Overview
{
    /// <summary>
    /// Registers this class under TileViewModelIndex.Tile4; the other overview tiles here use Tile2
    /// and Tile3.
    /// </summary>
    [TileViewModel(typeof(ActivateDmsViewModel), TileViewModelIndex.Tile4)]
    public class ActivateDmsViewModel : TileViewModelBase
    {
        // ReSharper disable once InconsistentNaming
        private const string ActivateDmsKey = "PeldeRel.Migration.Wizard.Presentation.ActivatePeldeRelView";

        /// <summary>
        /// Null until SetActivationReport passes a report; UpdateState renders state-specific
        /// content only while this is non-null.
        /// </summary>
        public ActivationReport ActivationReport { get; private set; }

        public ActivateDmsViewModel(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem) : base(resourceDataManager, navigationStateWorkItem)
        {
            Guard.ArgumentNotNull(resourceDataManager, nameof(resourceDataManager));
            Guard.ArgumentNotNull(navigationStateWorkItem, nameof(navigationStateWorkItem));

            // Fills caption, start text and the single item, so the tile is complete before any
            // report arrives.
            SetInitialState();
        }

        public override void SetActivationReport(ActivationReport activationReport)
        {
            ActivationReport = activationReport;
            UpdateState();
        }

        /// <summary>
        /// The post-migration report is not stored; the call only re-runs UpdateState against the
        /// activation report already held, so the IsPostMigrationFinished check is evaluated again.
        /// </summary>
        public override void SetPostMigrationReport(PostMigrationReport postMigrationReport)
        {
            UpdateState();
        }

        public override void UpdateEnabledState()
        {
            Enabled = NavigationStateWorkItem.ActivateDmsCategoryEnabled;
        }

        private void UpdateState()
        {
            UpdateEnabledState();
            // Without a report only the enabled flag is refreshed, and text and items keep
            // whatever they last showed.
            if (ActivationReport == null)
            {
                return;
            }

            // Restores caption, start text, font and the plain item before the state branches. For
            // a state outside the four handled below, this reset is what remains; once
            // post-migration has finished, such a state leaves the previous content in place.
            if (!NavigationStateWorkItem.IsPostMigrationFinished)
            {
                SetInitialState();
            }
            if (ActivationReport.ActivationState == ActivationState.Finished)
            {
                UpdateTextForFinishedActivation();
            }
            else if (ActivationReport.ActivationState == ActivationState.Running)
            {
                UpdateTextForRunningActivation();
            }
            else if (ActivationReport.ActivationState == ActivationState.Manual)
            {
                // Manual and Error share the incomplete rendering and differ only in the icon
                // resource key passed on.
                UpdateTextForIncompleteActivation("FI_Stellwerk_ImageIcon");
            }
            else if (ActivationReport.ActivationState == ActivationState.Error)
            {
                UpdateTextForIncompleteActivation("FI_Fehler_ImageIcon");
            }
        }

        private void SetInitialState()
        {
            UpdateEnabledState();
            Caption = ResourceDataManager.Get<string>("OverviewActivateDmsCaptionText",
                "PeldeRel.Migration.Wizard.Resources");
            Text = ResourceDataManager.Get<string>("OverviewActivateDmsInitialText",
                "PeldeRel.Migration.Wizard.Resources");
            TextImage = null;
            TextFont = GuiHelper.Font;
            TileItems.Clear();
            TileItems.Add(CreateActivateDmsTileItem());
        }

        private TileItem CreateActivateDmsTileItem()
        {
            return (new TileItemBuilder(ActivateDmsKey)).WithText(ResourceDataManager.Get<string>("ActivateDmsTabText",
                "PeldeRel.Migration.Wizard.Resources")).Build();
        }

        private void UpdateTextForFinishedActivation()
        {
            Text = ResourceDataManager.Get<string>("OverviewActivateDmsActivatedText",
                "PeldeRel.Migration.Wizard.Resources");
            TileItems.Clear();
            TileItems.Add(CreateActivateDmsSuccessfulTileItem());
        }

        private TileItem CreateActivateDmsSuccessfulTileItem()
        {
            // Icon resources are converted to a DPI-scaled image before going on the item; the
            // running item uses an Image resource directly without this step.
            var image = ResourceDataManager.Get<Icon>("FI_Ok_ImageIcon",
                "PeldeRel.Migration.Wizard.Resources");
            var scaledImage = DpiDrawUtil.GetScaledImageFromIcon(image);
            return (new TileItemBuilder(ActivateDmsKey)).WithImage(scaledImage)
                .WithText(
                    ResourceDataManager.Get<string>("OverviewActivateDmsActivateSuccessfulItemText",
                        "PeldeRel.Migration.Wizard.Resources")).Build();
        }

        private void UpdateTextForRunningActivation()
        {
            Text = ResourceDataManager.Get<string>("OverviewActivateDmsActivationRunningText",
                "PeldeRel.Migration.Wizard.Resources");
            TileItems.Clear();
            TileItems.Add(CreateActivateDmsRunningTileItem());
        }

        private TileItem CreateActivateDmsRunningTileItem()
        {
            var image = ResourceDataManager.Get<Image>("Uhr_16x16",
                "PeldeRel.Migration.Wizard.Resources");
            return (new TileItemBuilder(ActivateDmsKey)).WithImage(image).WithText(
                    ResourceDataManager.Get<string>("OverviewActivateDmsActivationRunningItemText",
                        "PeldeRel.Migration.Wizard.Resources"))
                .Build();
        }

        private void UpdateTextForIncompleteActivation(string imageKey)
        {
            Text = ResourceDataManager.Get<string>("OverviewActivateDmsActivationFailedText",
                "PeldeRel.Migration.Wizard.Resources");
            TileItems.Clear();
            TileItems.Add(CreateActivateDmsIncompleteTileItem(imageKey));
        }

        private TileItem CreateActivateDmsIncompleteTileItem(string imageKey)
        {
            // Example: five machines, two in Error and one in Manual, give 3 incomplete out of 5,
            // which become the first and second format arguments.
            var numberOfComputers = ActivationReport.MachineActivationStates.Count;
            var numberOfIncompleteComputers = ActivationReport.MachineActivationStates.Count(x =>
                x.State == ActivationState.Error || x.State == ActivationState.Manual);
            var count = ResourceDataManager.Get<string>("OverviewActivateDmsActivationFailedItemText",
                "PeldeRel.Migration.Wizard.Resources");
            // Invariant culture is used for the numbers, so they are formatted the same whatever
            // the UI culture.
            var text = string.Format((IFormatProvider)CultureInfo.InvariantCulture, count, numberOfIncompleteComputers,
                numberOfComputers);
            var image = ResourceDataManager.Get<Icon>(imageKey,
                "PeldeRel.Migration.Wizard.Resources");
            var scaledImage = DpiDrawUtil.GetScaledImageFromIcon(image);
            return ((new TileItemBuilder(ActivateDmsKey)).WithImage(scaledImage)).WithText(text).Build();
        }
    }
}
