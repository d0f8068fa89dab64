// The export wizard's own copy of 028's InspectionsSuccessfulListView.cs (the export wizard has no file of it; each wizard builds its own).
/*
 * Shows the passed checks as a vertical list by handing a bound list of items to a connector that
 * keeps one InspectionSuccessfulControl per item inside a single-column table. The connector is
 * built once in the constructor with three callbacks: one creates a control for a new item, one
 * refreshes an existing control from its item, and one disposes a control whose item has gone.
 * Assigning Items only swaps the list the connector watches. All adding and removing of rows goes
 * through those callbacks.
 */
using System.ComponentModel;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Presentation.Inspection.ViewModels;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Inspection
{
    public partial class InspectionsSuccessfulListView : UserControl
    {
        private BindingList<UiInspectionItem> _items;

        public InspectionsSuccessfulListView()
        {
            InitializeComponent();
            // The connector is built after InitializeComponent because it needs the table the
            // designer creates.
            BindingListToTableLayoutPanelConnector = new BindingListToTableLayoutPanelConnector<UiInspectionItem, InspectionSuccessfulControl>
                (
                    _tableLayoutPanel,
                    this.CreateItemControl,
                    this.DisposeItemControl,
                    UpdateItemControl
                );
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The ?. covers a constructor that threw before the connector was assigned. The
                // connector is disposed before the designer container and the base control.
                this.BindingListToTableLayoutPanelConnector?.Dispose();

                this.components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private BindingListToTableLayoutPanelConnector<UiInspectionItem, InspectionSuccessfulControl> BindingListToTableLayoutPanelConnector { get; }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public BindingList<UiInspectionItem> Items
        {
            get => _items;

            set
            {
                _items = value;
                // The field and the connector always get the same list, so the getter returns
                // exactly the list the connector is showing.
                this.BindingListToTableLayoutPanelConnector.Items = _items;
            }
        }

        private void DisposeItemControl(InspectionSuccessfulControl control)
        {
            control?.Dispose();
        }

        /// <summary>
        /// Static because it only copies the item's values onto the given control. The item
        /// reference is stored as well, so the control can check on load whether it is a disk-space
        /// item.
        /// </summary>
        private static void UpdateItemControl(UiInspectionItem uiInspectionItem, InspectionSuccessfulControl inspectionSuccessfulControl)
        {
            inspectionSuccessfulControl.Caption = uiInspectionItem.CaptionText;
            inspectionSuccessfulControl.Image = uiInspectionItem.CaptionIcon;
            inspectionSuccessfulControl.UiInspectionItem = uiInspectionItem;
        }

        private InspectionSuccessfulControl CreateItemControl(UiInspectionItem item)
        {
            Guard.ArgumentNotNull(item, nameof(item));

            // A new Guid is appended to the name so that two items with the same Key never produce
            // controls with the same Name. The 20-pixel bottom margin spaces the rows apart.
            return new InspectionSuccessfulControl
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Caption = item.CaptionText,
                Dock = DockStyle.Fill,
                Image = item.CaptionIcon,
                UiInspectionItem = item,
                Margin = new System.Windows.Forms.Padding(0, 0, 0, 20),
                Name = $"_inspectionSuccessfulControl{item.Key}{System.Guid.NewGuid().ToString()}",
            };
        }
    }
}
