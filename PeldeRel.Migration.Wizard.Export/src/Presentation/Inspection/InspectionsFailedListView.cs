// The export wizard's own copy of 028's InspectionsFailedListView.cs (the export wizard has no file of it; each wizard builds its own).
/*
 * Shows the failed checks as a vertical list: a connector keeps one CollapsiblePanel per item of
 * the bound list inside a single-column table, with the item's caption, icon, details, action text
 * and action buttons and links. A click on a panel's action button or link is raised again as
 * ActionClicked with this list as sender, so the inspection controller can run the action.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Presentation.Inspection.ViewModels;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Inspection
{
    public class InspectionsFailedListView : UserControl
    {
        private readonly TableLayoutPanel _tableLayoutPanel;
        private BindingList<UiInspectionItem> _items;

        public InspectionsFailedListView()
        {
            _tableLayoutPanel = new TableLayoutPanel
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                ColumnCount = 1,
                Dock = DockStyle.Fill,
                Margin = new Padding(0),
            };
            _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            Controls.Add(_tableLayoutPanel);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            BindingListToTableLayoutPanelConnector = new BindingListToTableLayoutPanelConnector<UiInspectionItem, CollapsiblePanel>
                (
                    _tableLayoutPanel,
                    CreateItemControl,
                    DisposeItemControl,
                    UpdateItemControl
                );
        }

        public event EventHandler<ActionClickedEventArgs> ActionClicked;

        private BindingListToTableLayoutPanelConnector<UiInspectionItem, CollapsiblePanel> BindingListToTableLayoutPanelConnector { get; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<UiInspectionItem> Items
        {
            get => _items;
            set
            {
                _items = value;
                BindingListToTableLayoutPanelConnector.Items = _items;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BindingListToTableLayoutPanelConnector.Dispose();
            }

            base.Dispose(disposing);
        }

        private CollapsiblePanel CreateItemControl(UiInspectionItem item)
        {
            Guard.ArgumentNotNull(item, nameof(item));

            var panel = new CollapsiblePanel
            {
                Dock = DockStyle.Fill,
                ProStContext = item.Key,
            };
            panel.ActionClicked += OnActionClicked;
            panel.LinkClicked += OnActionClicked;
            return panel;
        }

        private void DisposeItemControl(CollapsiblePanel panel)
        {
            if (panel == null)
            {
                return;
            }

            panel.ActionClicked -= OnActionClicked;
            panel.LinkClicked -= OnActionClicked;
            panel.Dispose();
        }

        private static void UpdateItemControl(UiInspectionItem item, CollapsiblePanel panel)
        {
            panel.Caption = item.CollapsiblePanelCaption ?? item.CaptionText;
            panel.CaptionImage = item.CaptionIcon;
            panel.DetailsText = item.DetailsText;
            panel.ActionText = item.ActionText;
            panel.ActionsButton = item.ActionsButton;
            panel.ActionsLinkLabel = item.ActionsLinkLabel;
            panel.Collapsed = item.Collapsed;
        }

        private void OnActionClicked(object sender, ActionClickedEventArgs e)
        {
            ActionClicked?.Invoke(this, e);
        }
    }
}
