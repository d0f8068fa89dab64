/*
 * Drives the post-migration tab page. It builds a tab configuration with only the post-migration
 * category, one optional-work tab, and a right-hand button that opens the Activate DMS view. The
 * button starts disabled. UpdateButtons enables it from
 * NavigationStateWorkItem.ActivateDmsCategoryEnabled, shows it only while the optional-work tab is
 * selected, and then pushes the whole configuration to TabMicropartWorkItem. This runs after each
 * ShowSmartPart call and on post-migration report changes, but those changes are ignored while the
 * main work item shows another smart part.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;
using PeldeRel.Migration.Wizard.Base.Interface.Extensions;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// Represents ps-smartpart PostMigrationWorkTabWorkItem
    /// </summary>
    public class PostMigrationWorkTabWorkItem : TabWorkItemBase
    {
        private OptionalPostMigrationWorkWorkItem _optionalPostMigrationWorkWorkItem;
        private TabMicropartConfiguration _tabMicropartConfiguration;
        private TabMicropartItem _buttonOpenActivateDms;

        private string MoveOnText => ResourceDataManager.Get<string>("ButtonNextPageMoveOnText", "PeldeRel.Migration.Wizard.Export.Resources");

        /// <summary>
        /// Is called when the post migration state changes
        /// </summary>
        /// <param name="postMigrationReport">The post migration report</param>
        protected override void OnPostMigrationReportChanged(PostMigrationReport postMigrationReport)
        {
            // do not update if mainworkitem not in tab mode
            if (MainWorkItem.ActiveSmartPart != SmartPart)
            {
                // The early return also skips the base handling, so nothing on this page reacts
                // while another smart part is active.
                return;
            }

            base.OnPostMigrationReportChanged(postMigrationReport);

            UpdateNavigationItemImages();
            UpdateButtons();
        }

        /// <summary>
        /// Shows the SmartPart with the given key in the main smart parts workspace.
        /// </summary>
        /// <param name="categoryKey">The category of the given smart part key.</param>
        /// <param name="smartPartKey">Key of the SmartPart to show.</param>
        public override void ShowSmartPart(string categoryKey, string smartPartKey)
        {
            if (smartPartKey == "PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWorkView")
            {
                // The optional work view is built here instead of in the base; the buttons are
                // updated after either branch.
                ShowOptionalPostMigrationWorkSmartPart();
            }
            else
            {
                base.ShowSmartPart(categoryKey, smartPartKey);
            }

            // Runs after either branch so the button's visibility follows the newly selected key.
            UpdateButtons();
        }

        /// <summary>
        /// Create the tab micropart configuration.
        /// </summary>
        /// <returns>The tab micropart configuration.</returns>
        protected override TabMicropartConfiguration CreateTabMicropartConfiguration()
        {
            // Kept in a field because UpdateNavigationItemImages and UpdateButtons change this
            // same object and hand it to TabMicropartWorkItem again.
            _tabMicropartConfiguration = new TabMicropartConfiguration
            {
                Categories = CreateCategoryConfiguration(false, false, true, false),
                ButtonsRight = CreateRightButtonConfiguration()
            };
            return _tabMicropartConfiguration;
        }

        /// <summary>
        /// Handles the ButtonClicked event of the tabMicropart control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataEventArgs{string}"/> instance containing the event data.</param>
        protected override void OnButtonClicked(object sender, DataEventArgs<string> e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // Only the activate-DMS button is handled here; every other key goes to the base.
            if (e.Data == "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.OpenActivateDms")
            {
                MainWorkItem.ShowActivateDmsSmartPartInMainSmartPart("PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelView");
            }
            else
            {
                base.OnButtonClicked(sender, e);
            }
        }

        /// <summary>
        /// gets the post migration tab configuration.
        /// </summary>
        /// <returns>The post migration tab configuration.</returns>
        protected override IList<TabMicropartItem> CreatePostMigrationTabConfiguration()
        {
            var optionalPostMigrationWorkTabConfiguration = CreateOptionalPostMigrationWorkTab();
            var smartPartConfigurations = new List<TabMicropartItem> { optionalPostMigrationWorkTabConfiguration };

            // Does nothing while _tabMicropartConfiguration is still null, as it is before
            // CreateTabMicropartConfiguration has stored it.
            UpdateNavigationItemImages();
            return smartPartConfigurations;
        }

        private TabMicropartItem CreateOptionalPostMigrationWorkTab()
        {
            return new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWorkView",
                Text = ResourceDataManager.Get<string>("PostMigrationWorkViewOptionalTabText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = true,
                Visible = true
            };
        }

        private IList<TabMicropartItem> CreateRightButtonConfiguration()
        {
            // Starts disabled; UpdateButtons is the only place that enables it.
            _buttonOpenActivateDms = new TabMicropartItem
            {
                Key = "PeldeRel.Migration.Wizard.Export.Presentation.Buttons.OpenActivateDms",
                Text = ResourceDataManager.Get<string>("PostMigrationWorkViewButtonOpenActivateDmsText", "PeldeRel.Migration.Wizard.Export.Resources"),
                Enabled = false,
                Visible = true
            };

            return new List<TabMicropartItem>
            {
                _buttonOpenActivateDms
            };
        }

        private void ShowOptionalPostMigrationWorkSmartPart()
        {
            if (_optionalPostMigrationWorkWorkItem == null)
            {
                // Created on first display and kept, so showing the tab again reuses the same work
                // item and smart part.
                _optionalPostMigrationWorkWorkItem = WorkItems.AddNew<OptionalPostMigrationWorkWorkItem>();
            }

            // Hosted under PostMigrationCategory with the same key the tab item uses, so the
            // selected entry and the shown view match.
            ShowSmartPartInTab("PostMigrationCategory", "PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWorkView", _optionalPostMigrationWorkWorkItem.SmartPart);
        }

        private void UpdateNavigationItemImages()
        {
            if (_tabMicropartConfiguration != null)
            {
                TabMicropartWorkItem.Configure(_tabMicropartConfiguration);
            }
        }

        private void UpdateButtons()
        {
            // Example: a migration report with 2 document errors makes ActivateDmsCategoryEnabled
            // false, so the button stays disabled.
            _buttonOpenActivateDms.Enabled = NavigationStateWorkItem.ActivateDmsCategoryEnabled;
            _buttonOpenActivateDms.Visible = SelectedEntryKey == "PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWorkView";

            // Needs CreateTabMicropartConfiguration to have run first, since both
            // _buttonOpenActivateDms and the configuration are created there.
            TabMicropartWorkItem.Configure(_tabMicropartConfiguration);
        }
    }
}
