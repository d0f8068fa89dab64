/*
 * Displays one migration problem as a single row: an optional 16×16 icon, the multi-line message
 * with links, the chosen-actions text and a choose-action button. Setting UiMigrationError copies
 * its fields into these controls. Both a clicked message link and the button raise the same
 * LinkClicked event. Its MigrationErrorEventArgs carries the link text or the item's
 * ButtonActionKey, plus the item's ErrorType.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;

namespace PeldeRel.Migration.Wizard.Presentation.ErrorDetails
{
    public class MigrationErrorControl : UserControl
    {
        private UiMigrationError _uiMigrationError;

        public UiMigrationError UiMigrationError
        {
            get { return _uiMigrationError; }
            set
            {
                // The value is always stored, but a null value leaves the controls showing what
                // the previous item set.
                _uiMigrationError = value;
                if (value != null)
                {
                    _pictureBox.Image = value.Icon;
                    // Hidden when there is no icon, so the auto-sized first column leaves no blank
                    // icon space.
                    _pictureBox.Visible = (value.Icon != null);
                    _xmlLabel.Text = value.Text;
                    _xmlLabelChosenActions.Text = value.ChosenActionsText;
                    _roundedButtonChooseAction.Text = value.ButtonText;
                }
            }
        }

        public event EventHandler<MigrationErrorEventArgs> LinkClicked;

        private void FireLinkClicked(string linkText)
        {
            if (LinkClicked != null && this.UiMigrationError != null)
            {
                // ErrorType is read from the current item at click time, not when the row was
                // created.
                LinkClicked(this, new MigrationErrorEventArgs(linkText, this.UiMigrationError.ErrorType));
            }
        }

        public MigrationErrorControl()
        {
            InitializeComponent();

            GuiHelper.SetFontSize(_xmlLabel);
            // Double buffering reduces flicker when the row repaints.
            SetStyle(ControlStyles.DoubleBuffer, true);
            _xmlLabel.LinkClicked += OnLinkClicked;
            _roundedButtonChooseAction.Click += OnButtonChooseActionClicked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _xmlLabel.LinkClicked -= OnLinkClicked;

                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void OnLinkClicked(object sender, LinkClickedEventArgs e)
        {
            FireLinkClicked(e.LinkText);
        }

        private void OnButtonChooseActionClicked(object sender, EventArgs e)
        {
            // The button reuses the link event and sends ButtonActionKey as the link text.
            // Subscribers can tell a button click from a link only by that text.
            FireLinkClicked(UiMigrationError?.ButtonActionKey);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _tableLayoutPanelMigrationErrorItems = new System.Windows.Forms.TableLayoutPanel();
            _pictureBox = new System.Windows.Forms.PictureBox();
            _xmlLabel = new XmlLabel();
            _roundedButtonChooseAction = new RoundedButton();
            _xmlLabelChosenActions = new XmlLabel();
            _tableLayoutPanelMigrationErrorItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_pictureBox).BeginInit();
            SuspendLayout();
            // 
            // _tableLayoutPanelMigrationErrorItems
            // 
            _tableLayoutPanelMigrationErrorItems.AutoSize = true;
            _tableLayoutPanelMigrationErrorItems.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _tableLayoutPanelMigrationErrorItems.ColumnCount = 4;
            _tableLayoutPanelMigrationErrorItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _tableLayoutPanelMigrationErrorItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tableLayoutPanelMigrationErrorItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _tableLayoutPanelMigrationErrorItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _tableLayoutPanelMigrationErrorItems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            _tableLayoutPanelMigrationErrorItems.Controls.Add(_pictureBox, 0, 0);
            _tableLayoutPanelMigrationErrorItems.Controls.Add(_xmlLabel, 1, 0);
            _tableLayoutPanelMigrationErrorItems.Controls.Add(_roundedButtonChooseAction, 3, 0);
            _tableLayoutPanelMigrationErrorItems.Controls.Add(_xmlLabelChosenActions, 2, 0);
            _tableLayoutPanelMigrationErrorItems.Dock = System.Windows.Forms.DockStyle.Fill;
            _tableLayoutPanelMigrationErrorItems.Location = new System.Drawing.Point(0, 0);
            _tableLayoutPanelMigrationErrorItems.Name = "_tableLayoutPanelMigrationErrorItems";
            _tableLayoutPanelMigrationErrorItems.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            _tableLayoutPanelMigrationErrorItems.RowCount = 1;
            _tableLayoutPanelMigrationErrorItems.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutPanelMigrationErrorItems.Size = new System.Drawing.Size(522, 45);
            _tableLayoutPanelMigrationErrorItems.TabIndex = 0;
            // 
            // _pictureBox
            // 
            _pictureBox.Location = new System.Drawing.Point(6, 6);
            _pictureBox.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            _pictureBox.Name = "_pictureBox";
            _pictureBox.Size = new System.Drawing.Size(16, 16);
            _pictureBox.TabIndex = 1;
            _pictureBox.TabStop = false;
            // 
            // _xmlLabel
            // 
            _xmlLabel.AutoSize = true;
            _xmlLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            _xmlLabel.Location = new System.Drawing.Point(28, 6);
            _xmlLabel.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            _xmlLabel.MultiLineEnabled = true;
            _xmlLabel.Name = "_xmlLabel";
            _xmlLabel.Size = new System.Drawing.Size(323, 36);
            _xmlLabel.TabIndex = 2;
            _xmlLabel.TabStop = false;
            _xmlLabel.Text = "xmlLabel";
            _xmlLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _roundedButtonChooseAction
            // 
            _roundedButtonChooseAction.AutoSize = true;
            _roundedButtonChooseAction.Location = new System.Drawing.Point(411, 3);
            _roundedButtonChooseAction.MinimumSize = new System.Drawing.Size(108, 25);
            _roundedButtonChooseAction.Name = "_roundedButtonChooseAction";
            _roundedButtonChooseAction.Size = new System.Drawing.Size(108, 25);
            _roundedButtonChooseAction.TabIndex = 3;
            _roundedButtonChooseAction.Text = "roundedButton1";
            // 
            // _xmlLabelChosenActions
            // 
            _xmlLabelChosenActions.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            _xmlLabelChosenActions.AutoSize = true;
            _xmlLabelChosenActions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _xmlLabelChosenActions.Location = new Point(357, 6);
            _xmlLabelChosenActions.Margin = new Padding(3, 6, 3, 3);
            _xmlLabelChosenActions.MultiLineEnabled = false;
            _xmlLabelChosenActions.Name = "_xmlLabelChosenActions";
            _xmlLabelChosenActions.Size = new Size(48, 16);
            _xmlLabelChosenActions.TabIndex = 4;
            _xmlLabelChosenActions.TabStop = false;
            _xmlLabelChosenActions.Text = "xmlLabel1";
            _xmlLabelChosenActions.TextAlignment = ContentAlignment.TopLeft;
            // 
            // MigrationErrorControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(_tableLayoutPanelMigrationErrorItems);
            Name = "MigrationErrorControl";
            Size = new System.Drawing.Size(522, 45);
            _tableLayoutPanelMigrationErrorItems.ResumeLayout(false);
            _tableLayoutPanelMigrationErrorItems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_pictureBox).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
        /// <summary>
        /// Row grid: the icon is in column 0, the message in column 1 takes the remaining width,
        /// the chosen-actions text is in 2 and the button in 3.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelMigrationErrorItems;
        private System.Windows.Forms.PictureBox _pictureBox;
        private XmlLabel _xmlLabel;
        private RoundedButton _roundedButtonChooseAction;
        private XmlLabel _xmlLabelChosenActions;

        #endregion
    }

    /// <summary>
    /// Adds the row's ErrorType to the standard link-click data, so one handler gets both the
    /// clicked link or action key and the error it belongs to.
    /// </summary>
    public class MigrationErrorEventArgs : LinkClickedEventArgs
    {
        public Interface.BusinessObjects.MigrationErrorType
            ErrorType { get; }

        public MigrationErrorEventArgs(string linkText, Interface.BusinessObjects.MigrationErrorType errorType)
            : base(linkText)
        {
            ErrorType = errorType;
        }
    }
}
