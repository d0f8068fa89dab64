/*
 * Drives the post-migration tab page, which holds one tab for optional post-migration work and a
 * right-side button that opens the activation page. CreateTabMicropartConfiguration builds the
 * configuration and keeps it and the button item in fields. Later updates change the button's
 * Enabled and Visible flags on that same object and push the whole configuration to the tab
 * micropart with Configure. Report changes are handled only while this page is the main work
 * item's active part. The button's enabled state comes from
 * NavigationStateWorkItem.ActivateDmsCategoryEnabled, and it is visible only while the optional
 * tab is selected.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Interface;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow
{
    public class PostMigrationWorkTabWorkItem : TabWorkItemBase
    {
        private OptionalPostMigrationWorkWorkItem _optionalPostMigrationWorkWorkItem;
        private TabMicropartConfiguration _tabMicropartConfiguration;
        private TabMicropartItem _buttonOpenActivateDms;

        private string MoveOnText
        {
            get { return this.ResourceDataManager.Get<string>("ButtonNextPageMoveOnText", Constants.ResourceNamespace); }
        }

        protected override void OnPostMigrationReportChanged(PostMigrationReport postMigrationReport)
        {
            // Updates are skipped while another page is active. ShowSmartPart calls UpdateButtons,
            // so the button state is brought up to date when this page is shown again.
            if(this.MainWorkItem.ActiveSmartPart != this.SmartPart)
            {
                return;
            }

            base.OnPostMigrationReportChanged(postMigrationReport);

            this.UpdateNavigationItemImages();
            this.UpdateButtons();
        }

        /// <inheritdoc/>
        public override void ShowSmartPart(string categoryKey, string smartPartKey)
        {
            if(smartPartKey == StateKeys.TabMicropartWorkItem.OptionalPostMigrationWorkView)
            {
                this.ShowOptionalPostMigrationWorkSmartPart();
            }
            else
            {
                base.ShowSmartPart(categoryKey, smartPartKey);
            }

            // Runs after both branches, so the button's visibility follows the entry that was just
            // selected.
            this.UpdateButtons();
        }

        /// <inheritdoc/>
        protected override TabMicropartConfiguration CreateTabMicropartConfiguration()
        {
            _tabMicropartConfiguration = new TabMicropartConfiguration
            {
                Categories = CreateCategoryConfiguration(false, false, true, false),
                ButtonsRight = CreateRightButtonConfiguration()
            };

            return _tabMicropartConfiguration;
        }

        /// <inheritdoc/>
        protected override void OnButtonClicked(object sender, Torderel.Framework.EventModel.DataEventArgs<string> e)
        {
            Guard.ArgumentNotNull(e, nameof(e));

            // Only the activation button is handled here. Every other button key goes to the base
            // handling.
            if(e.Data == StateKeys.ButtonKeys.OpenActivateDms)
            {
                this.MainWorkItem.ShowActivateDmsSmartPartInMainSmartPart(StateKeys.TabMicropartWorkItem.ActivatePeldeRelView);
            }
            else
            {
                base.OnButtonClicked(sender, e);
            }
        }

        /// <inheritdoc/>
        protected override IList<TabMicropartItem> CreatePostMigrationTabConfiguration()
        {
            var optionalPostMigrationWorkTab = CreateOptionalPostMigrationWorkTab();

            var items = new List<TabMicropartItem>
            {
                optionalPostMigrationWorkTab
            };

            // This takes effect only once _tabMicropartConfiguration has been assigned; until then
            // the null check in UpdateNavigationItemImages skips it.
            this.UpdateNavigationItemImages();

            return items;
        }

        private TabMicropartItem CreateOptionalPostMigrationWorkTab()
        {
            return new TabMicropartItem
            {
                Key = StateKeys.TabMicropartWorkItem.OptionalPostMigrationWorkView,
                Text = this.ResourceDataManager.Get<string>("PostMigrationWorkViewOptionalTabText", Constants.ResourceNamespace),
                Enabled = true,
                Visible = true
            };
        }

        private IList<TabMicropartItem> CreateRightButtonConfiguration()
        {
            _buttonOpenActivateDms = new TabMicropartItem
            {
                Key = StateKeys.ButtonKeys.OpenActivateDms,
                Text = this.ResourceDataManager.Get<string>("PostMigrationWorkViewButtonOpenActivateDmsText", Constants.ResourceNamespace),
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
            if(_optionalPostMigrationWorkWorkItem == null)
            {
                // Created on first selection and reused afterwards, so switching tabs back and
                // forth keeps one child work item.
                _optionalPostMigrationWorkWorkItem = this.WorkItems.AddNew<OptionalPostMigrationWorkWorkItem>();
            }

            this.ShowSmartPartInTab(
                StateKeys.PostMigrationWorkView.PostMigrationCategory,
                StateKeys.TabMicropartWorkItem.OptionalPostMigrationWorkView,
                _optionalPostMigrationWorkWorkItem.SmartPart);
        }

        private void UpdateNavigationItemImages()
        {
            if(_tabMicropartConfiguration != null)
            {
                this.TabMicropartWorkItem.Configure(_tabMicropartConfiguration);
            }
        }

        private void UpdateButtons()
        {
            _buttonOpenActivateDms.Enabled = this.NavigationStateWorkItem.ActivateDmsCategoryEnabled;
            // Example: when the optional tab is selected the button is shown. Any other selected
            // key hides it, whether or not it is enabled.
            _buttonOpenActivateDms.Visible = SelectedEntryKey == StateKeys.TabMicropartWorkItem.OptionalPostMigrationWorkView;

            // Reconfiguring pushes the changed button flags to the tab micropart, because editing
            // the item alone does not reconfigure it.
            this.TabMicropartWorkItem.Configure(_tabMicropartConfiguration);
        }
    }
}
