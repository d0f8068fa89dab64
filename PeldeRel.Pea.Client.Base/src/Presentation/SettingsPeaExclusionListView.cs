/*
 * Shows excluded clients in a grid bound to the injected controller's ExcludedClients list, and
 * turns user actions into published events instead of changing the list itself. The constructor
 * builds the controls and fills in texts and icons from the common resources. OnLoad runs after
 * the controller property has been set, so it does the binding, limits the grid to the Name and
 * Number columns and hides the list when the controller says it should not be shown. The add link
 * raises BrowseClient, and the delete menu item or the Delete key raises DeleteClient with the
 * Guid of every selected row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.Pea.Client.Base.InternalInterface;
using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Controls.ExtenderProviders;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Pea.Client.Base.Presentation
{
    using Globals = PeldeRel.Pea.Client.Base.InternalInterface.Globals;
    [SmartPart("PeldeRel.Pea.Client.Base.Presentation.SettingsPeaExclusionListView")]
    public sealed partial class SettingsPeaExclusionListView : UserControl, ISmartPartInfoProvider
    {
        private const string CommonResources = "PeldeRel.Pea.Client.Base.Resources.Common";

        /// <summary>
        /// Set through the Dependency property below, which can only happen after the constructor
        /// has run, so it is first used in OnLoad.
        /// </summary>
        private SettingsPeaExclusionListController settingsPeaExclusionListController;
        private readonly IResourceDataManager resourceDataManager;
        private readonly IHelpManager helpManager;

        [EventPublication("topics://PeldeRel.Pea.Client.Base.Presentation.BrowseClient")]
        public event EventHandler<EventArgs> BrowseClient;

        public SettingsPeaExclusionListView([ServiceDependency]IResourceDataManager resourceDataManager, [ServiceDependency] IHelpManager helpManager)
        {
            this.resourceDataManager = resourceDataManager;
            this.helpManager = helpManager;
            // The controls must exist before InitializeResourceStrings writes texts and images
            // onto them, so these two calls cannot swap order.
            InitializeComponent();
            InitializeResourceStrings();
        }

        [Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
        public SettingsPeaExclusionListController SettingsPeaExclusionListController { get { return settingsPeaExclusionListController; } set { settingsPeaExclusionListController = value; } }

        [EventPublication("topics://PeldeRel.Pea.Client.Base.Presentation.DeleteClient")]
        public event EventHandler<DataEventArgs<List<Guid>>> DeleteClient;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            helpManager.AttachHelp(this);

            // Binding happens here rather than in the constructor because the controller is
            // injected after construction.
            bindingSourceSettingsPeaExclusionList.DataSource = SettingsPeaExclusionListController;
            bindingSourceSettingsPeaExclusionList.DataMember = "ExcludedClients";

            // ConfigureGrid finds columns by the names of the bound fields, so it runs after the
            // data source is set.
            ConfigureGrid();
            extendedGridExcludedClients.ShowContextMenuHeaders = false;
            // Runs once per load; it only ever hides the list, so a later change to IsListVisible
            // is not reflected.
            CheckNukoRights();

            BackColor = Globals.Colors.Background;
        }

        #region Implementation of ISmartPartInfoProvider

        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            // Returns the designer's SmartPartInfo, whose Title comes from the resource strings.
            return infoProvider.GetSmartPartInfo(smartPartInfoType);
        }

        public event EventHandler RefreshSmartPartInfo;

        #endregion

        private void InitializeResourceStrings()
        {
            // These resource texts replace the placeholder texts set in the designer.
            labelDescription.Text = resourceDataManager.Get<string>("SettingsExclusionListView_Description", CommonResources);
            smartPartInfoSettingsPeaExclusion.Title = resourceDataManager.Get<string>("SettingsExclusionListView_Title", CommonResources);
            labelGlobalSetting.Text = resourceDataManager.Get<string>("SettingsPeaView_GlobalSettings", CommonResources);
            extendedGridExcludedClients.InputDataPrompt = resourceDataManager.Get<string>("SettingsSubjectMappingView_InputDataPrompt", CommonResources);
            extendedGridExcludedClients.NoDataPrompt = resourceDataManager.Get<string>("SettingsSubjectMappingView_NoDataPrompt", CommonResources);
            contextMenuItemDelete.Text = resourceDataManager.Get<string>("SettingsSubjectMappingView_DeleteClient", CommonResources);
            extendedLinkLabelAddClient.TextContent = resourceDataManager.Get<string>("SettingsSubjectMappingView_AddClient", CommonResources);
            labelNoNukoRights.Text = resourceDataManager.Get<string>("SettingsPeaView_NoReadingRights", CommonResources);

            var icon = resourceDataManager.Get<Icon>("SI_Warnung_ImageIcon", CommonResources);
            // A missing icon is skipped, so the picture box stays empty and the link label keeps
            // the image set in the designer.
            if (icon != null)
            {
                // 13 by 13 matches the size the designer gives pictureBox1.
                System.Drawing.Image scaleIcon = DpiDrawUtil.GetScaledImageFromIcon(icon, new Size(13, 13));
                pictureBox1.Image = scaleIcon;
            }
            icon = resourceDataManager.Get<Icon>("FI_Hinzufuegen_ImageIcon", CommonResources);
            if (icon != null)
            {
                System.Drawing.Image scaleIcon = DpiDrawUtil.GetScaledImageFromIcon(icon, new Size(16, 16));
                extendedLinkLabelAddClient.ImageContent = scaleIcon;
            }
        }

        private void ExtendedLinkLabelAddClientLinkClicked(object sender, EventArgs e)
        {
            using (Tracer.TraceMethod(Level.Info, Namespace.TraceCategory, this, new object[] { sender, e }))
            {
                // The handler is copied to a local first, so a subscriber removed between the null
                // check and the call cannot cause a null call.
                var eventHandler = BrowseClient;
                if (eventHandler == null)
                {
                    return;
                }
                eventHandler(this, EventArgs.Empty);
            }
        }

        private void ConfigureGrid()
        {
            extendedGridExcludedClients.MultiSelect = true;
            extendedGridExcludedClients.SelectionMode = GridSelectionMode.Row;

            // All band 0 columns are hidden first, so only the two set up below are shown whatever
            // else the bound items expose.
            foreach (GridColumn columnInfo in extendedGridExcludedClients.GetColumns(0))
            {
                columnInfo.Visible = false;
            }
            //Setup Column Name
            var column = extendedGridExcludedClients.GetColumn(0, nameof(GridColumns.Name));

            // If a column is not found, its setup is skipped rather than failing.
            if (column != null)
            {
                column.Caption = "Name";
                column.DataAlignment = Alignment.Left;
                column.CaptionAlignment = Alignment.Middle;
                column.Visible = true;
                column.DisplayIndex = 2;
            }

            //Setup Column Number
            column = extendedGridExcludedClients.GetColumn(0, nameof(GridColumns.Number));

            if (column != null)
            {
                column.Caption = "Nummer";
                column.DataAlignment = Alignment.Right;
                column.CaptionAlignment = Alignment.Middle;
                column.Visible = true;
                // DisplayIndex 1 against Name's 2 puts Number to the left of Name.
                column.DisplayIndex = 1;
                column.Width = 10.GetScaledValue();
            }

            // Rows are sorted by Number.
            extendedGridExcludedClients.AddSortedColumns(0, new[] { nameof(GridColumns.Number) });
            extendedGridExcludedClients.SortedColumnsEffect = SortedColumnsEffect.None;
        }

        private void CheckNukoRights()
        {
            // When the list is not visible, the grid and the add link are hidden and the warning
            // panel, hidden by default in the designer, is shown in their place.
            if (!SettingsPeaExclusionListController.IsListVisible)
            {
                extendedGridExcludedClients.Visible = false;
                extendedLinkLabelAddClient.Visible = false;
                flowLayoutPanel1.Visible = true;
            }
        }

        private void ContextMenuItemDeleteClick(object sender, EventArgs e)
        {
            // With no subscriber nothing is collected and no event is raised.
            if (DeleteClient != null)
            {
                var selectedClientIds = new List<Guid>();
                foreach (GridRow row in extendedGridExcludedClients.Selection.Rows)
                {
                    // The first cell of every selected row must hold a Guid, or the cast throws.
                    selectedClientIds.Add((Guid)row.GridCells[0].Value);
                }

                // Only the ids are published; this view does not remove the rows, so the grid
                // changes only when the bound list changes.
                DeleteClient(this, new DataEventArgs<List<Guid>>(selectedClientIds));
            }
        }

        private void ContextMenuStripOpening(object sender, CancelEventArgs e)
        {
            // Disabling the item with an empty selection means the menu never publishes an empty
            // id list.
            contextMenuItemDelete.Enabled = extendedGridExcludedClients.Selection.Rows.Count != 0;
        }

        private void ExtendedGridExcludedClientsKeyDown(object sender, KeyEventArgs e)
        {
            // Same check as the menu, so Delete with nothing selected does nothing; with rows
            // selected it reuses the menu handler and its event.
            if (e.KeyCode == Keys.Delete && extendedGridExcludedClients.Selection.Rows.Count != 0)
            {
                ContextMenuItemDeleteClick(extendedGridExcludedClients, new EventArgs());
            }
        }

        private void FireRefreshSmartPartInfo()
        {
            var handler = RefreshSmartPartInfo;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #region Overrides of Component

        protected override void Dispose(bool disposing)
        {
            // components holds the error provider, validation provider, context menu and binding
            // source created in InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
