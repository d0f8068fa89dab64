// The export wizard's own copy of 028's InspectionSuccessfulControl.cs (the export wizard has no file of it; each wizard builds its own).
/*
 * Displays one passed check as an icon beside a multi-line caption. For a disk-space check it adds
 * a second row with the free space now and after migration. The list view fills Caption, Image and
 * UiInspectionItem when it creates or refreshes the control. The disk row is built only in OnLoad,
 * so UiInspectionItem must be set before the control is first loaded. Changing the item after that
 * neither adds nor removes the disk row.
 */
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Presentation.Inspection.ViewModels;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Inspection
{
    public partial class InspectionSuccessfulControl : UserControl
    {
        public InspectionSuccessfulControl()
        {
            this.InitializeComponent();

            GuiHelper.SetFontSize(this._label);
        }

        public string Caption
        {
            get => this._label.Text;

            set => this._label.Text = value;
        }

        public Image Image
        {
            get
            {
                return this._pictureBox.Image;
            }

            set
            {
                this._pictureBox.Image = value;
                // The picture box takes the size of the image. A null image keeps the previous
                // size instead of collapsing it.
                this._pictureBox.Size = value?.Size ?? this._pictureBox.Size;
            }
        }

        public UiInspectionItem UiInspectionItem { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Only this subtype carries disk figures. Other items keep just the icon-and-caption
            // row.
            if (this.UiInspectionItem is UiInspectionDiskSpaceItem uiInspectionDiskSpaceItem)
            {
                this.AddDiskSpaceControl(uiInspectionDiskSpaceItem);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // To be sure that bindings are disposed 
                foreach (Control control in this.Controls)
                {
                    control.Dispose();
                }

                // The designer container is disposed after the child controls, and the base class
                // is disposed last.
                this.components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every value is copied once here, so the disk control does not follow later changes to
        /// the item.
        /// </summary>
        private void AddDiskSpaceControl(UiInspectionDiskSpaceItem uiInspectionDiskSpaceItem)
        {
            InspectionDiskSpaceControl inspectionDiskSpaceControl = new InspectionDiskSpaceControl
            {
                AutoSize = true,
                Dock = DockStyle.Fill,
                DiskName = uiInspectionDiskSpaceItem.DiskName,
                CurrentTopText = uiInspectionDiskSpaceItem.CurrentTopText,
                CurrentProgress = uiInspectionDiskSpaceItem.CurrentProgress,
                CurrentBottomText = uiInspectionDiskSpaceItem.CurrentBottomText,
                AfterMigrationTopText = uiInspectionDiskSpaceItem.FinishedTopText,
                AfterMigrationProgress = uiInspectionDiskSpaceItem.FinishedProgress,
                AfterMigrationBottomText = uiInspectionDiskSpaceItem.FinishedBottomText,
                Margin = new Padding(3, 8, 0, 0)
            };

            // The designer table has two rows, and the second has an absolute height of 0. After
            // RowCount becomes 3, inserting an AutoSize style at index 1 gives the styles
            // AutoSize, AutoSize, Absolute 0. Row 1 then grows to fit the disk control.
            this._tableLayoutPanel.RowCount++;
            this._tableLayoutPanel.RowStyles.Insert(1, new RowStyle(SizeType.AutoSize));
            this._tableLayoutPanel.Controls.Add(inspectionDiskSpaceControl);
            // Column 1, row 1 puts the disk figures under the caption, aligned with the text
            // rather than with the icon in column 0.
            this._tableLayoutPanel.SetCellPosition(inspectionDiskSpaceControl, new TableLayoutPanelCellPosition(1, 1));
        }
    }
}
