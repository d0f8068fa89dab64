/*
 * Drives the requirements category of the wizard. It has five tabs (data quality, inspections,
 * area mapping, access protection and hints) and three right-hand buttons inside a tab micropart.
 * Each tab's child work item is created the first time its view is shown and reused afterwards.
 * Requirements and migration report changes recompute button states, the next-button text and the
 * tab icons. Those changes reach the micropart only when the shared configuration object is
 * reapplied, which happens only while this work item's smart part is the main active one. While a
 * check run is in progress on the inspection or progress view, navigation is locked and the
 * progress view is shown. When the report reaches Ready, the inspection view is shown again.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Extensions;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Workflow
{
    /// <summary>
    ///     Implements the work item for the state 'Requirements'.
    /// </summary>
    public class RequirementsTabWorkItem : TabWorkItemBase
    {
        #region Fields

        /// <summary>
        /// Child work items for the tabs. Each stays null until its view is first shown and is then
        /// reused.
        /// </summary>
        private DataQualityWorkItem _dataQualityWorkItem;
        private HintsWorkItem _hintsWorkItem;
        private InspectionWorkItem _inspectionWorkItem;
        private AreaMappingWorkItem _areaMappingWorkItem;
        private AccessProtectionWorkItem _accessProtectionWorkItem;
        /// <summary>
        /// Holds the configuration whose tab and button items are changed in place, so
        /// UpdateTabConfiguration can apply it again. It is null until
        /// CreateTabMicropartConfiguration runs, and UpdateTabConfiguration does nothing while it
        /// is null.
        /// </summary>
        private TabMicropartConfiguration _tabMicropartConfiguration;

        /// <summary>
        /// Button items are changed in place by UpdateButtons and DisableNavigationButtons. Both
        /// methods depend on CreateRightButtonConfiguration having set these fields.
        /// </summary>
        private TabMicropartItem _buttonPreviousPage;
        private TabMicropartItem _buttonNextPage;
        private TabMicropartItem _buttonOpenMigration;

        /// <summary>
        /// Tab items whose Image is set by the Update*Image methods. They are null until
        /// CreateRequirementsTabConfiguration runs.
        /// </summary>
        private TabMicropartItem _dataQualityTab;
        private TabMicropartItem _hintsTab;
        private TabMicropartItem _inspectionTab;
        private TabMicropartItem _areaMappingTab;
        private TabMicropartItem _accessProtectionTab;

        /// <summary>
        /// Scaled tab icons, created on first use and shared by all tabs afterwards.
        /// </summary>
        private Image _successfulWarningImage;
        private Image _successfulImage;

        #endregion

        #region Properties

        /// <summary>
        /// The resource is looked up again on every read.
        /// </summary>
        private string MoveOnText => ResourceDataManager.Get<string>("ButtonNextPageMoveOnText", "PeldeRel.Migration.Wizard.Resources");

        private string LaterText => ResourceDataManager.Get<string>("ButtonNextPageLaterText", "PeldeRel.Migration.Wizard.Resources");

        /// <summary>
        /// The first read fetches and scales the icon; later reads return the same Image.
        /// </summary>
        private Image SuccessfulWarningImage => _successfulWarningImage ?? (_successfulWarningImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<System.Drawing.Icon>("SI_OK_Warnung_ImageIcon", "PeldeRel.Migration.Wizard.Resources")));

        private Image SuccessfulImage => _successfulImage ?? (_successfulImage = DpiDrawUtil.GetScaledImageFromIcon(ResourceDataManager.Get<System.Drawing.Icon>("FI_Ok_ImageIcon", "PeldeRel.Migration.Wizard.Resources")));

        #endregion

        #region Methods

        /// <summary>
        /// Known keys show the matching child view and any other key goes to the base class.
        /// UpdateButtons runs after every branch, so the buttons always follow the newly shown
        /// entry.
        /// </summary>
        public override void ShowSmartPart(string categoryKey, string smartPartKey)
        {
            switch (smartPartKey)
            {
                case "PeldeRel.Migration.Wizard.Presentation.Requirements.RequirementsDataQualityView":
                    ShowDataQualitySmartPart();
                    break;
                case "PeldeRel.Migration.Wizard.Presentation.Requirements.HintsView":
                    ShowHintsSmartPart();
                    break;
                case "PeldeRel.Migration.Wizard.Presentation.Requirements.InspectionView":
                    ShowInspectionSmartPart();
                    break;
                case "PeldeRel.Migration.Wizard.Presentation.RequirementsAreaMappingView":
                    ShowAreaMappingSmartPart();
                    break;
                case "PeldeRel.Migration.Wizard.Presentation.Requirements.RequirementsAccessProtectionView":
                    ShowAccessProtectionSmartPart();
                    break;
                default:
                    base.ShowSmartPart(categoryKey, smartPartKey);
                    break;
            }

            UpdateButtons();
        }

        protected override TabMicropartConfiguration CreateTabMicropartConfiguration()
        {
            // The result is also stored in the field so that later button and image changes can be
            // reapplied to the micropart.
            _tabMicropartConfiguration = new TabMicropartConfiguration
                                         {
                                             Categories = CreateCategoryConfiguration(true, false, false, false),
                                             ButtonsRight = CreateRightButtonConfiguration()
                                         };

            return _tabMicropartConfiguration;
        }

        /// <summary>
        /// The list order puts hints last and data quality first. UpdateButtons relies on this:
        /// Previous is disabled on data quality and Next is hidden on hints.
        /// </summary>
        protected override IList<TabMicropartItem> CreateRequirementsTabConfiguration()
        {
            _dataQualityTab = CreateTab("PeldeRel.Migration.Wizard.Presentation.Requirements.RequirementsDataQualityView", "RequirementsDataQualityTabText", true);
            _hintsTab = CreateTab("PeldeRel.Migration.Wizard.Presentation.Requirements.HintsView", "RequirementsHintsTabText", true);
            _inspectionTab = CreateTab("PeldeRel.Migration.Wizard.Presentation.Requirements.InspectionView", "RequirementsInspectionTabText", true);
            _areaMappingTab = CreateTab("PeldeRel.Migration.Wizard.Presentation.RequirementsAreaMappingView", "RequirementsAreaMappingTabText", true);
            _accessProtectionTab = CreateTab("PeldeRel.Migration.Wizard.Presentation.Requirements.RequirementsAccessProtectionView", "RequirementsAccessProtectionTabText", true);

            var tabs = new List<TabMicropartItem>
                       {
                           _dataQualityTab,
                           _inspectionTab,
                           _areaMappingTab,
                           _accessProtectionTab,
                           _hintsTab
                       };

            // UpdateImages runs only after all tab fields are set, because it writes their Image
            // properties.
            UpdateImages();
            return tabs;
        }

        protected override void OnButtonClicked(object sender, DataEventArgs<string> e)
        {
            // Throws if the event arguments are null.
            Guard.ArgumentNotNull(e, nameof(e));

            // Open-migration clicks are handled here and never reach the base class; all other
            // button keys go to the base handler.
            if (e.Data == "PeldeRel.Migration.Wizard.Presentation.Buttons.OpenMigration")
            {
                MainWorkItem.ShowFirstEnabledMigrationSmartPartInMainSmartPart();
                return;
            }

            base.OnButtonClicked(sender, e);
        }

        protected override void OnRequirementsReportChanged(RequirementsReport requirementsReport)
        {
            // Reports that arrive while another smart part is active are ignored entirely. The
            // null check comes after this test, so a null report while inactive passes silently.
            if (MainWorkItem.ActiveSmartPart != SmartPart)
                return;

            Guard.ArgumentNotNull(requirementsReport, nameof(requirementsReport));
            base.OnRequirementsReportChanged(requirementsReport);

            // ActiveSmartPart is cast directly, so it must implement IKeyedObject. On the
            // inspection or progress view, the state decides between locking and unlocking
            // navigation, and the general refresh below is skipped.
            if (((IKeyedObject)ActiveSmartPart).Key == "PeldeRel.Migration.Wizard.Presentation.Requirements.InspectionView" ||
                ((IKeyedObject)ActiveSmartPart).Key == "PeldeRel.Migration.Wizard.Base.Presentation.ProgressView")
            {
                HandleUpdateOnInspectionView(requirementsReport.State);
                return;
            }

            // The inspection child may not exist yet if its tab was never shown, so it is updated
            // only when present.
            _inspectionWorkItem?.UpdateInspectionStates();
            UpdateButtons();
            UpdateImages();
        }

        protected override void OnMigrationReportChanged(MigrationReport migrationReport)
        {
            // Migration changes only affect the buttons, mainly whether Open migration is enabled
            // according to the navigation state.
            if (MainWorkItem.ActiveSmartPart != SmartPart)
                return;

            Guard.ArgumentNotNull(migrationReport, nameof(migrationReport));
            base.OnMigrationReportChanged(migrationReport);

            UpdateButtons();
        }

        public override void ShowFirstEnabledRequirementsSmartPart()
        {
            base.ShowFirstEnabledRequirementsSmartPart();
            // The base call may change the selection, so the configuration is applied again
            // afterwards.
            UpdateTabConfiguration();
        }

        /// <summary>
        /// Locks every way out of the current view, including category switching, while a check run
        /// is in progress.
        /// </summary>
        private void DisableNavigationButtons()
        {
            _buttonPreviousPage.Enabled = false;
            _buttonNextPage.Enabled = false;
            _buttonOpenMigration.Enabled = false;
            DisableCategories();
        }

        /// <summary>
        /// For a running state such as CheckDiskSpace, navigation is locked and the progress view
        /// is shown in RequirementsCategory. For Ready, UpdateButtons recomputes the flags that
        /// were cleared, EnableCategories reverses the lock and the inspection view is shown again.
        /// </summary>
        private void HandleUpdateOnInspectionView(RequirementsState requirementsReportState)
        {
            if (requirementsReportState != RequirementsState.Ready)
            {
                DisableNavigationButtons();

                if (MainWorkItem.ActiveSmartPart == SmartPart)
                {
                    UpdateTabConfiguration();
                    ShowProgressView("RequirementsCategory");
                }

                return;
            }

            _inspectionWorkItem.UpdateInspectionStates();
            UpdateButtons();
            UpdateImages();
            EnableCategories();

            if (MainWorkItem.ActiveSmartPart == SmartPart)
            {
                ShowSmartPartInTab("RequirementsCategory", "PeldeRel.Migration.Wizard.Presentation.Requirements.InspectionView", _inspectionWorkItem.SmartPart);
            }
        }

        private IList<TabMicropartItem> CreateRightButtonConfiguration()
        {
            // Previous starts disabled because the first tab is data quality, where UpdateButtons
            // also keeps it disabled.
            _buttonPreviousPage = new TabMicropartItem
                                  {
                                      Key = "PeldeRel.Migration.Wizard.Presentation.Buttons.PreviousPage",
                                      Text = ResourceDataManager.Get<string>("ButtonPreviousPageText", "PeldeRel.Migration.Wizard.Resources"),
                                      Enabled = false,
                                      Visible = true
                                  };

            _buttonNextPage = new TabMicropartItem
                              {
                                  Key = "PeldeRel.Migration.Wizard.Presentation.Buttons.NextPage",
                                  Text = GetButtonNextText(),
                                  Enabled = true,
                                  Visible = true
                              };

            _buttonOpenMigration = new TabMicropartItem
                                   {
                                       Key = "PeldeRel.Migration.Wizard.Presentation.Buttons.OpenMigration",
                                       Text = ResourceDataManager.Get<string>("RequirementsViewButtonOpenMigrationText", "PeldeRel.Migration.Wizard.Resources"),
                                       Enabled = true,
                                       Visible = true
                                   };

            return new List<TabMicropartItem>
                   {
                       _buttonOpenMigration,
                       _buttonNextPage,
                       _buttonPreviousPage
                   };
        }

        private TabMicropartItem CreateTab(string key, string textResourceKey, bool enabled)
        {
            // Visible is not set here; the tab items leave it at the item's default.
            return new TabMicropartItem
                   {
                       Key = key,
                       Text = ResourceDataManager.Get<string>(textResourceKey, "PeldeRel.Migration.Wizard.Resources"),
                       Enabled = enabled
                   };
        }

        /// <summary>
        /// AddNew registers the child under this work item. Because of the null check, each tab is
        /// created only once and reused on later switches.
        /// </summary>
        private void ShowDataQualitySmartPart()
        {
            if (_dataQualityWorkItem == null)
            {
                _dataQualityWorkItem = WorkItems.AddNew<DataQualityWorkItem>();
            }

            ShowSmartPartInTab("RequirementsCategory", "PeldeRel.Migration.Wizard.Presentation.Requirements.RequirementsDataQualityView", _dataQualityWorkItem.SmartPart);
        }

        private void ShowHintsSmartPart()
        {
            if (_hintsWorkItem == null)
            {
                _hintsWorkItem = WorkItems.AddNew<HintsWorkItem>();
            }

            ShowSmartPartInTab("RequirementsCategory", "PeldeRel.Migration.Wizard.Presentation.Requirements.HintsView", _hintsWorkItem.SmartPart);
        }

        private void ShowInspectionSmartPart()
        {
            if (_inspectionWorkItem == null)
            {
                _inspectionWorkItem = WorkItems.AddNew<InspectionWorkItem>();
            }

            ShowSmartPartInTab("RequirementsCategory", "PeldeRel.Migration.Wizard.Presentation.Requirements.InspectionView", _inspectionWorkItem.SmartPart);
        }

        private void ShowAreaMappingSmartPart()
        {
            if (_areaMappingWorkItem == null)
            {
                _areaMappingWorkItem = WorkItems.AddNew<AreaMappingWorkItem>();
            }

            ShowSmartPartInTab("RequirementsCategory", "PeldeRel.Migration.Wizard.Presentation.RequirementsAreaMappingView", _areaMappingWorkItem.SmartPart);
        }

        private void ShowAccessProtectionSmartPart()
        {
            if (_accessProtectionWorkItem == null)
            {
                _accessProtectionWorkItem = WorkItems.AddNew<AccessProtectionWorkItem>();
            }

            ShowSmartPartInTab("RequirementsCategory", "PeldeRel.Migration.Wizard.Presentation.Requirements.RequirementsAccessProtectionView", _accessProtectionWorkItem.SmartPart);
        }

        /// <summary>
        /// Previous is disabled on data quality, and Next is hidden and disabled on hints. Open
        /// migration is shown only on hints and is enabled by the navigation state. During
        /// TransferArp both Previous and Next are disabled. For example, on the inspection view
        /// during TransferArp, Previous and Next are both disabled and Open migration is hidden.
        /// </summary>
        private void UpdateButtons()
        {
            _buttonPreviousPage.Enabled = SelectedEntryKey != "PeldeRel.Migration.Wizard.Presentation.Requirements.RequirementsDataQualityView" && !IsArpTransferring();
            _buttonNextPage.Enabled = SelectedEntryKey != "PeldeRel.Migration.Wizard.Presentation.Requirements.HintsView" && !IsArpTransferring();
            _buttonNextPage.Text = GetButtonNextText();
            _buttonNextPage.Visible = SelectedEntryKey != "PeldeRel.Migration.Wizard.Presentation.Requirements.HintsView";
            _buttonOpenMigration.Enabled = NavigationStateWorkItem.MigrationCategoryEnabled;
            _buttonOpenMigration.Visible = SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.Requirements.HintsView";
            UpdateTabConfiguration();
        }

        private void UpdateTabConfiguration()
        {
            // Changes made to the items while this smart part is inactive are pushed only by a
            // later call.
            if (_tabMicropartConfiguration != null && MainWorkItem.ActiveSmartPart == SmartPart)
            {
                TabMicropartWorkItem.Configure(_tabMicropartConfiguration);
            }
        }

        /// <summary>
        /// Returns the "later" text when the current tab's requirement is not yet met, and the
        /// "move on" text otherwise. For example, on area mapping with an invalid configuration it
        /// returns LaterText. The hints tab always gets MoveOnText, although Next is hidden there.
        /// </summary>
        private string GetButtonNextText()
        {
            if (SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.Requirements.RequirementsDataQualityView" && !RequirementsReportWorkItem.Report.DataQualityReport.LastRunUpToDate)
            {
                return LaterText;
            }

            if (SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.Requirements.InspectionView" && RequirementsReportWorkItem.Report.Inspections.Any(x => !x.Result.IsMigrateable()))
            {
                return LaterText;
            }

            if (SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.RequirementsAreaMappingView" && !RequirementsReportWorkItem.Report.AreaMappingConfiguration.IsValid)
            {
                return LaterText;
            }

            if (SelectedEntryKey == "PeldeRel.Migration.Wizard.Presentation.Requirements.RequirementsAccessProtectionView"
                && (!RequirementsReportWorkItem.Report.ArpImported.IsChecked
                    || RequirementsReportWorkItem.Report.AccessProtectionConfirmations.Any(x => !x.IsChecked)))
            {
                return LaterText;
            }

            return MoveOnText;
        }

        /// <summary>
        /// All five icons are set first, then the configuration is applied once.
        /// </summary>
        private void UpdateImages()
        {
            UpdateDataQualityImage();
            UpdateInspectionImage();
            UpdateAreaMappingImage();
            UpdateAccessProtectionImage();
            UpdateHintsImage();

            UpdateTabConfiguration();
        }

        /// <summary>
        /// No icon while the last data quality run is out of date. Once it is current, the warning
        /// icon shows when ImportantErrorCount is above zero (for example 3) and the OK icon when
        /// it is 0.
        /// </summary>
        private void UpdateDataQualityImage()
        {
            if (!RequirementsReportWorkItem.Report.DataQualityReport.LastRunUpToDate)
            {
                _dataQualityTab.Image = null;
                return;
            }

            if (RequirementsReportWorkItem.Report.DataQualityReport.ImportantErrorCount > 0)
            {
                _dataQualityTab.Image = SuccessfulWarningImage;
            }
            else
            {
                _dataQualityTab.Image = SuccessfulImage;
            }
        }

        /// <summary>
        /// Any result that cannot be migrated removes the icon. To reach the warning icon, every
        /// result must be migrateable and at least one must be failed. An empty inspection list
        /// gets the OK icon.
        /// </summary>
        private void UpdateInspectionImage()
        {
            if (RequirementsReportWorkItem.Report.Inspections.Any(x => !x.Result.IsMigrateable()))
            {
                _inspectionTab.Image = null;
            }
            else
            {
                if (RequirementsReportWorkItem.Report.Inspections.Any(x => x.Result.IsFailed()))
                {
                    _inspectionTab.Image = SuccessfulWarningImage;
                }
                else
                {
                    _inspectionTab.Image = SuccessfulImage;
                }
            }
        }

        /// <summary>
        /// Only two outcomes here: the OK icon when the mapping is valid, otherwise no icon. There
        /// is no warning icon for this tab.
        /// </summary>
        private void UpdateAreaMappingImage()
        {
            if (RequirementsReportWorkItem.Report.AreaMappingConfiguration.IsValid)
            {
                _areaMappingTab.Image = SuccessfulImage;
            }
            else
            {
                _areaMappingTab.Image = null;
            }
        }

        /// <summary>
        /// The OK icon needs ARP to be imported and every confirmation to be checked. With ARP
        /// imported and no confirmations, All returns true and the OK icon shows. This matches the
        /// test in GetButtonNextText.
        /// </summary>
        private void UpdateAccessProtectionImage()
        {
            if (!RequirementsReportWorkItem.Report.ArpImported.IsChecked)
            {
                _accessProtectionTab.Image = null;
                return;
            }

            if (RequirementsReportWorkItem.Report.AccessProtectionConfirmations.All(x => x.IsChecked))
            {
                _accessProtectionTab.Image = SuccessfulImage;
                return;
            }

            _accessProtectionTab.Image = null;
        }

        private void UpdateHintsImage()
        {
            // One unchecked hint removes the icon; an empty hint list gets the OK icon.
            if (RequirementsReportWorkItem.Report.Hints.Any(x => !x.IsChecked))
            {
                _hintsTab.Image = null;
            }
            else
            {
                _hintsTab.Image = SuccessfulImage;
            }
        }

        /// <summary>
        /// The ARP transfer state is the one state that blocks Previous and Next no matter which
        /// tab is selected.
        /// </summary>
        private bool IsArpTransferring()
        {
            return RequirementsReportWorkItem.Report.State == RequirementsState.TransferArp;
        }

        #endregion
    }
}
