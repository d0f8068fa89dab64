/*
 * Drives the requirements tab of the wizard, which holds three pages: inspections, access
 * protection confirmations and hints. Tab items and right-hand buttons are created once, kept in
 * fields and later changed only in place. Every change is pushed by reconfiguring the tab
 * micropart with the same configuration object, and only while this work item's SmartPart is the
 * active main SmartPart. Page work items are created the first time their page is shown. Report
 * changes decide whether the progress view replaces the inspection page while the check runs. They
 * also refresh the button states, the next button text and the status icons next to each tab.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.Windows.Forms;
using PeldeRel.Migration.Wizard.Presentation.Base;
using PeldeRel.Migration.Wizard.Export.Workflow;
using PeldeRel.Migration.Wizard.Base.Interface.PropertyDatabase;
using Torderel.Framework.ObjectBuilder;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
	/// <summary>
	/// Workitem providing infrastructure for inspections.
	/// </summary>
	public class RequirementsTabWorkItem : TabWorkItemBase
    {
        #region fields

        // workitems of all pages
        private HintsWorkItem _hintsWorkItem;
        /// <summary>
        /// The page work items stay null until their page is first shown, so code that runs on
        /// report changes has to allow for them being absent.
        /// </summary>
        private InspectionWorkItem _inspectionWorkItem;
		private AccessProtectionWorkItem _accessProtectionWorkItem;

        // the tab configuration and buttons to created once and only changed from there
        private TabMicropartConfiguration _tabMicropartConfiguration;
        /// <summary>
        /// Set in CreateRightButtonConfiguration. UpdateButtons and DisableNavigationButtons use
        /// them directly, so they must run after that method.
        /// </summary>
        private TabMicropartItem _buttonPreviousPage;
        private TabMicropartItem _buttonNextPage;
		private TabMicropartItem _buttonOpenMigration;
        
        //tabs to change image
        private TabMicropartItem _hintsTab;
        /// <summary>
        /// Set in CreateRequirementsTabConfiguration. The image updates change these items in place
        /// rather than creating new ones.
        /// </summary>
        private TabMicropartItem _inspectionTab;
        private TabMicropartItem _accessProtectionTab;

        /// <summary>
        /// Scaled tab icons, created on first use and shared by all tabs afterwards.
        /// </summary>
        private Image _successfulWarningImage;
        private Image _successfulImage;

        #endregion

        #region private properties

        /// <summary>
        /// The resource is looked up again each time the property is read.
        /// </summary>
        private string MoveOnText => ResourceDataManager.Get<string>("ButtonNextPageMoveOnText", "PeldeRel.Migration.Wizard.Export.Resources");

        private string LaterText => ResourceDataManager.Get<string>("ButtonNextPageLaterText", "PeldeRel.Migration.Wizard.Export.Resources");

        /// <summary>
        /// The first read loads the icon and scales it; later reads return the same Image. It marks
        /// inspections where every result is migrateable but at least one has failed.
        /// </summary>
        private Image SuccessfulWarningImage => _successfulWarningImage ?? (_successfulWarningImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("SI_OK_Warnung_ImageIcon", "PeldeRel.Migration.Wizard.Export.Resources")));

        private Image SuccessfulImage => _successfulImage ?? (_successfulImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<Icon>("FI_Ok_ImageIcon", "PeldeRel.Migration.Wizard.Export.Resources")));

        #endregion

        #region public functions

        /// <summary>
        /// <see cref="IMicropart.ShowSmartPart(string,string)"/>
        /// </summary>
        /// <param name="categoryKey">Key of the category in which the SmartPart will be shown.</param>
        /// <param name="smartPartKey">Key of the SmartPart that will be shown.</param>
        public override void ShowSmartPart(string categoryKey, string smartPartKey)
        {
            // The three requirements pages are dispatched by key, and any other key goes to the
            // base class. UpdateButtons runs after every branch, so the buttons are recalculated
            // after each page change.
            if (smartPartKey == "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.HintsView")
            {
                ShowHintsSmartPart();
            }
            else if (smartPartKey == "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.InspectionView")
            {
                ShowInspectionSmartPart();
            }
            else if (smartPartKey == "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.RequirementsAccessProtectionView")
            {
                ShowAccessProtectionSmartPart();
            }
            else
            {
                base.ShowSmartPart(categoryKey, smartPartKey);
            }

            UpdateButtons();
        }

        #endregion

        #region TabWorkItemBase members

        /// <see cref="TabWorkItemBase.CreateTabMicropartConfiguration"/>
        protected override TabMicropartConfiguration CreateTabMicropartConfiguration()
        {
            // Kept in a field so later updates can reconfigure with the same object.
            // UpdateTabConfiguration does nothing while this field is null.
            _tabMicropartConfiguration = new TabMicropartConfiguration
            {
                Categories = CreateCategoryConfiguration(true, false, false, false),
                ButtonsRight = CreateRightButtonConfiguration()
            };
            return _tabMicropartConfiguration;
        }

        /// <see cref="TabWorkItemBase.CreateRequirementsTabConfiguration"/>
        protected override IList<TabMicropartItem> CreateRequirementsTabConfiguration()
        {
            _hintsTab = CreateTab("PeldeRel.Migration.Wizard.Export.Presentation.Requirements.HintsView", "RequirementsHintsTabText", enabled: true);
            _inspectionTab = CreateTab("PeldeRel.Migration.Wizard.Export.Presentation.Requirements.InspectionView", "RequirementsInspectionTabText", enabled: true);
            _accessProtectionTab = CreateTab("PeldeRel.Migration.Wizard.Export.Presentation.Requirements.RequirementsAccessProtectionView", "RequirementsAccessProtectionTabText", enabled: true);

            // The display order is inspections, access protection, hints, which differs from the
            // order of creation. UpdateButtons treats inspections as the first page (no previous)
            // and hints as the last page (no next).
            var tabConfiguration = new List<TabMicropartItem>
            {
                _inspectionTab,
				_accessProtectionTab,
                _hintsTab
            };

            // Sets the starting icons from the current report. The configuration push inside
            // UpdateImages is skipped if _tabMicropartConfiguration is still null at this point.
            UpdateImages();

            return tabConfiguration;
        }

        /// <see cref="TabWorkItemBase.OnButtonClicked"/>
        protected override void OnButtonClicked(object sender, DataEventArgs<string> e)
        {
            Guard.ArgumentNotNull(e, "e");

            // Only the OpenMigration key is handled here; previous, next and any other key go to
            // the base class.
            if (e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.OpenMigration")
            {
                MainWorkItem.ShowFirstEnabledMigrationSmartPartInMainSmartPart();
            }
            else
            {
                base.OnButtonClicked(sender, e);
            }
        }

        /// <summary>
        /// Handles update events of the requirements status report that is raised by a subject.
        /// </summary>
        /// <param name="requirementsReport">The requirements status report.</param>
        protected override void OnRequirementsReportChanged(RequirementsReport requirementsReport)
        {
            // Updates are ignored while another main SmartPart is active. Because this check comes
            // before the null guard, a null report is not rejected in that case.
            if (MainWorkItem.ActiveSmartPart != SmartPart)
            {
                return;
            }
            Guard.ArgumentNotNull(requirementsReport, "requirementsReport");

            base.OnRequirementsReportChanged(requirementsReport);

            // While the inspection page or the progress view is shown, the state of the running
            // check controls the page. On any other page a change only refreshes inspection
            // states, buttons and icons. The null-conditional covers the case where the inspection
            // page was never opened.
            if (ActiveSmartPart.Key == "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.InspectionView" ||
                ActiveSmartPart.Key == "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView")
            {
                HandleUpdateOnInspectionView(requirementsReport.State);
            }
            else
            {
                _inspectionWorkItem?.UpdateInspectionStates();
                UpdateButtons();
                UpdateImages();
            }
        }

        /// <see cref="TabWorkItemBase.OnMigrationReportChanged"/>
        protected override void OnMigrationReportChanged(MigrationReport migrationReport)
        {
            if (MainWorkItem.ActiveSmartPart != SmartPart)
            {
                return;
            }
            Guard.ArgumentNotNull(migrationReport, "migrationReport");

            // The base class handles the report first, then the buttons are recalculated, because
            // the open migration button depends on whether the migration category is enabled.
            base.OnMigrationReportChanged(migrationReport);
            UpdateButtons();
        }

        /// <see cref="TabWorkItemBase.ShowFirstEnabledRequirementsSmartPart"/>
        public override void ShowFirstEnabledRequirementsSmartPart()
        {
            base.ShowFirstEnabledRequirementsSmartPart();
            // Pushes the configuration after the base class has picked the page, so the tab
            // display matches the selection.
            UpdateTabConfiguration();
        }

        #endregion

        #region private functions

        /// <summary>
        /// Disables all navigation buttons.
        /// </summary>
        private void DisableNavigationButtons()
        {
            // Also disables the categories, so the user cannot leave this tab while the check has
            // not finished. EnableCategories in the Finished branch of
            // HandleUpdateOnInspectionView reverses this.
            _buttonPreviousPage.Enabled = false;
            _buttonNextPage.Enabled = false;
            _buttonOpenMigration.Enabled = false;
            DisableCategories();
        }

        /// <summary>
        /// Depending on state, handles the updates of the inspection view
        /// </summary>
        /// <param name="requirementsReportState">The new state of the requirements report</param>
        private void HandleUpdateOnInspectionView(RequirementsState requirementsReportState)
        {
            // Any state other than Finished counts as still running: navigation is locked and the
            // progress view replaces the page. For example, a report in CheckDiskSpace switches to
            // the progress view, and the next report in Finished switches back to the inspection
            // page.
            if (requirementsReportState != RequirementsState.Finished)
            {
                DisableNavigationButtons();

                if (MainWorkItem.ActiveSmartPart == SmartPart)
                {
                    UpdateTabConfiguration();
                    ShowProgressView(
                        "RequirementsCategory");
                }
            }
            else
            {
                // On Finished, the inspection page is refreshed from the report and buttons and
                // icons are recalculated. The categories are unlocked before the inspection page
                // is shown again.
                _inspectionWorkItem.UpdateInspectionStates();
                UpdateButtons();
                UpdateImages();
                EnableCategories();
                // At this point, the SmartPart referenced by _inspectionWorkItem.SmartPart may 
                // have been released. ShowSmartPartInTab will properly restore it.
                if (MainWorkItem.ActiveSmartPart == SmartPart)
                {
                    ShowSmartPartInTab(
                        "RequirementsCategory",
                        "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.InspectionView",
                        _inspectionWorkItem.SmartPart);
                }
            }
        }

        /// <summary>
        /// Creates the configuration of the buttons on the right hand side of a Tab.
        /// </summary>
        /// <returns>The configuration of the buttons on the right hand side.</returns>
		private IList<TabMicropartItem> CreateRightButtonConfiguration()
        {
            // Previous starts disabled and next starts enabled; UpdateButtons later sets both from
            // the selected page.
            _buttonPreviousPage = new TabMicropartItem
            {
				Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.PreviousPage",
				Text = ResourceDataManager.Get<string>("ButtonPreviousPageText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = false,
                Visible = true
            };

            _buttonNextPage = new TabMicropartItem
            {
				Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.NextPage",
				Text = GetButtonNextText(),
                Enabled = true,
                Visible = true
            };

            _buttonOpenMigration = new TabMicropartItem
            {
				Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.OpenMigration",
				Text = ResourceDataManager.Get<string>("RequirementsViewButtonOpenMigrationText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = true,
                Visible = true
            };

			// The list order is open migration, next, previous.
			return new List<TabMicropartItem> { _buttonOpenMigration, _buttonNextPage, _buttonPreviousPage };
        }

        private TabMicropartItem CreateTab(string key, string textResourceKey, bool enabled)
        {
            return new TabMicropartItem
            {
                Key = key,
                Text = ResourceDataManager.Get<string>(textResourceKey, "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = enabled
            };
        }

        private void ShowHintsSmartPart()
        {
            if (_hintsWorkItem == null)
            {
                _hintsWorkItem = WorkItems.AddNew<HintsWorkItem>();
            }

            ShowSmartPartInTab(
                "RequirementsCategory",
                "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.HintsView",
                _hintsWorkItem.SmartPart);
        }

        private void ShowInspectionSmartPart()
        {
            if (_inspectionWorkItem == null)
            {
                _inspectionWorkItem = WorkItems.AddNew<InspectionWorkItem>();
            }

            ShowSmartPartInTab(
                "RequirementsCategory",
                "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.InspectionView",
                _inspectionWorkItem.SmartPart);
        }

		private void ShowAccessProtectionSmartPart()
		{
			if (_accessProtectionWorkItem == null)
			{
				_accessProtectionWorkItem = WorkItems.AddNew<AccessProtectionWorkItem>();
			}

			ShowSmartPartInTab(
				"RequirementsCategory",
				"PeldeRel.Migration.Wizard.Export.Presentation.Requirements.RequirementsAccessProtectionView",
				_accessProtectionWorkItem.SmartPart);
		}

        /// <summary>
        /// Updates the configuration of the enabled buttons to fit the current state.
        /// </summary>
        private void UpdateButtons()
        {
            // For example, on the inspection page previous is off and next is on, and on the
            // access protection page both are on. On the hints page next is disabled and hidden,
            // while open migration becomes visible and is enabled only if NavigationStateWorkItem
            // reports the migration category as enabled.
            _buttonPreviousPage.Enabled = SelectedEntryKey != "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.InspectionView";
            _buttonNextPage.Enabled = SelectedEntryKey != "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.HintsView";
            _buttonNextPage.Text = GetButtonNextText();
            _buttonNextPage.Visible = SelectedEntryKey != "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.HintsView";
			_buttonOpenMigration.Enabled = NavigationStateWorkItem.MigrationCategoryEnabled;
			_buttonOpenMigration.Visible = SelectedEntryKey == "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.HintsView";
            UpdateTabConfiguration();
        }

        private void UpdateTabConfiguration()
        {
            // Skipped before the configuration exists and while another main SmartPart is active.
            // Changes made in the meantime stay in the item objects and are pushed by the next
            // call that passes.
            if (_tabMicropartConfiguration != null &&
                MainWorkItem.ActiveSmartPart == SmartPart)
            {
                TabMicropartWorkItem.Configure(_tabMicropartConfiguration);
            }
        }

        private string GetButtonNextText()
        {
            // The next button reads LaterText while the current page still has open items. On the
            // inspection page that means any result that is not migrateable: three inspections
            // with one not migrateable give LaterText. Every other page, including hints, gets
            // MoveOnText.
            if (SelectedEntryKey == "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.InspectionView")
            {
                if (RequirementsReportWorkItem.Report.Inspections.Any(x => !x.Result.IsMigrateable()))
                {
                    return LaterText;
                }
            }

            if (SelectedEntryKey == "PeldeRel.Migration.Wizard.Export.Presentation.Requirements.RequirementsAccessProtectionView")
            {
                // On the access protection page, a single unchecked confirmation is enough to show
                // LaterText.
                if (RequirementsReportWorkItem.Report.AccessProtectionConfirmations.Any(x => !x.IsChecked))
                {
                    return LaterText;
                }
            }
            return MoveOnText;
        }

        /// <summary>
        /// Updates the images next to the tabs based on the requirements report state
        /// </summary>
        private void UpdateImages()
        {
            UpdateInspectionImage();
            UpdateAccessProtectionImage();
            UpdateHintsImage();
            UpdateTabConfiguration();
        }

        private void UpdateInspectionImage()
        {
            // Three outcomes are checked in order: any non-migrateable result gives no icon,
            // otherwise any failed result gives the warning icon, otherwise the success icon. An
            // empty inspection list therefore gets the success icon, because Any returns false.
            if (RequirementsReportWorkItem.Report.Inspections.Any(x => !x.Result.IsMigrateable()))
            {
                _inspectionTab.Image = null;
                return;
            }

            if (RequirementsReportWorkItem.Report.Inspections.Any(x => x.Result.IsFailed()))
            {
                _inspectionTab.Image = SuccessfulWarningImage;
                return;
            }

            _inspectionTab.Image = SuccessfulImage;
        }
        private void UpdateAccessProtectionImage()
        {
            // All returns true for an empty list, so no confirmations at all also shows the
            // success icon.
            _accessProtectionTab.Image = RequirementsReportWorkItem.Report.AccessProtectionConfirmations.All(x => x.IsChecked) ? SuccessfulImage : null;
        }
        private void UpdateHintsImage()
        {
            // A single unchecked hint removes the icon. An empty hint list shows the success icon.
            if (RequirementsReportWorkItem.Report.Hints.Any(x => !x.IsChecked))
            {
                _hintsTab.Image = null;
                return;
            }

            _hintsTab.Image = SuccessfulImage;
        }
        #endregion
    }
}
