/*
 * A read-only field-value box with browse and clear buttons that shows the name of one
 * hierarchical data item. The buttons only raise TreeRequested and ClearItemRequested, and the
 * subscribers decide what happens next. The presenter never changes Value on a click; the owner
 * sets Value, and that updates the text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Torderel.Framework.Windows.Controls;
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.MultiIndexDialog
{
    public class MultiIndexHierarchicalItemPresenter : UserControl
    {
        private MultiIndexHierarchicalDataItem _dataItem;

        private IContainer components;
        private ExtendedTableLayoutPanel extHierarchicalBackground;
        private ExtendedTextBox extTextBoxHierarchicalItem;
        private Button buttonBrowseHierarchy;
        private Button buttonClearItem;

        public MultiIndexHierarchicalItemPresenter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised with EventArgs.Empty when the browse button is clicked; with no handler attached,
        /// the click does nothing.
        /// </summary>
        internal event EventHandler TreeRequested;
        /// <summary>
        /// Raised when the clear button is clicked; resetting Value is left to the subscriber.
        /// </summary>
        internal event EventHandler ClearItemRequested;

        internal MultiIndexHierarchicalDataItem Value
        {
            get
            {
                // A null item is replaced by MultiIndexHierarchicalDataItem.Empty on first read,
                // so the getter never returns null, even after Value was set to null.
                if (_dataItem == null)
                {
                    _dataItem = MultiIndexHierarchicalDataItem.Empty;
                }
                return _dataItem;
            }
            set
            {
                _dataItem = value;
                if (_dataItem != null)
                {
                    // Shows the item's Name, and a null item clears the text.
                    extTextBoxHierarchicalItem.Text = _dataItem.Name;
                }
                else
                {
                    extTextBoxHierarchicalItem.Text = string.Empty;
                }
            }
        }

        internal void SetBrowseButtonImage(Bitmap buttonImage)
        {
            // Both image setters reject null with ArgumentNullException rather than clearing the
            // button image.
            if (buttonImage == null) throw new ArgumentNullException(nameof(buttonImage), $"NO button-image given!");
            buttonBrowseHierarchy.Image = buttonImage;
        }

        internal void SetClearButtonImage(Bitmap buttonImage)
        {
            if (buttonImage == null) throw new ArgumentNullException(nameof(buttonImage), $"NO button-image given!");
            buttonClearItem.Image = buttonImage;
        }

        private void FireTreeRequestedEvent()
        {
            TreeRequested?.Invoke(this, EventArgs.Empty);
        }

        private void FireClearItemRequestedEvent()
        {
            ClearItemRequested?.Invoke(this, EventArgs.Empty);
        }

        private void OnBrowseHierarchyClicked(object sender, EventArgs e)
        {
            FireTreeRequestedEvent();
        }

        private void OnButtonClearItemClicked(object sender, EventArgs e)
        {
            FireClearItemRequestedEvent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            extHierarchicalBackground = new ExtendedTableLayoutPanel();
            extTextBoxHierarchicalItem = new ExtendedTextBox();
            buttonBrowseHierarchy = new Button();
            buttonClearItem = new Button();
            extHierarchicalBackground.SuspendLayout();
            SuspendLayout();
            //
            // extHierarchicalBackground
            //
            extHierarchicalBackground.ColumnCount = 6;
            extHierarchicalBackground.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            extHierarchicalBackground.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            extHierarchicalBackground.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            extHierarchicalBackground.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            extHierarchicalBackground.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            extHierarchicalBackground.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            extHierarchicalBackground.Controls.Add(extTextBoxHierarchicalItem, 1, 1);
            extHierarchicalBackground.Controls.Add(buttonBrowseHierarchy, 3, 1);
            extHierarchicalBackground.Controls.Add(buttonClearItem, 5, 1);
            extHierarchicalBackground.Dock = DockStyle.Fill;
            extHierarchicalBackground.Location = new Point(0, 0);
            extHierarchicalBackground.Name = "extHierarchicalBackground";
            extHierarchicalBackground.RowCount = 2;
            extHierarchicalBackground.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            extHierarchicalBackground.RowStyles.Add(new RowStyle());
            extHierarchicalBackground.Size = new Size(250, 46);
            extHierarchicalBackground.TabIndex = 0;
            //
            // extTextBoxHierarchicalItem
            //
            extTextBoxHierarchicalItem.Caption = "Feldwert:";
            extTextBoxHierarchicalItem.CaptionWidth = 50;
            extTextBoxHierarchicalItem.Dock = DockStyle.Fill;
            extTextBoxHierarchicalItem.Location = new Point(5, 3);
            extTextBoxHierarchicalItem.Margin = new Padding(0, 3, 0, 3);
            extTextBoxHierarchicalItem.Name = "extTextBoxHierarchicalItem";
            extTextBoxHierarchicalItem.NullTextStyle = NullTextStyleType.Italic;
            extTextBoxHierarchicalItem.NullValueText = "Bitte Feldinhalt auswählen...";
            extTextBoxHierarchicalItem.ReadOnly = true;
            extTextBoxHierarchicalItem.RefreshModeConverterContext = RefreshModeConverterContextType.OnPropertyChanged;
            extTextBoxHierarchicalItem.Size = new Size(175, 40);
            extTextBoxHierarchicalItem.TabIndex = 0;
            //
            // buttonBrowseHierarchy
            //
            buttonBrowseHierarchy.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            buttonBrowseHierarchy.Location = new Point(185, 20);
            buttonBrowseHierarchy.Margin = new Padding(0, 3, 0, 3);
            buttonBrowseHierarchy.Name = "buttonBrowseHierarchy";
            buttonBrowseHierarchy.Size = new Size(30, 23);
            buttonBrowseHierarchy.TabIndex = 1;
            buttonBrowseHierarchy.UseVisualStyleBackColor = true;
            buttonBrowseHierarchy.Click += OnBrowseHierarchyClicked;
            //
            // buttonClearItem
            //
            buttonClearItem.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            buttonClearItem.Location = new Point(220, 20);
            buttonClearItem.Margin = new Padding(0, 3, 0, 3);
            buttonClearItem.Name = "buttonClearItem";
            buttonClearItem.Size = new Size(30, 23);
            buttonClearItem.TabIndex = 2;
            buttonClearItem.UseVisualStyleBackColor = true;
            buttonClearItem.Click += OnButtonClearItemClicked;
            //
            // MultiIndexHierarchicalItemPresenter
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(extHierarchicalBackground);
            Name = "MultiIndexHierarchicalItemPresenter";
            Size = new Size(250, 46);
            extHierarchicalBackground.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
