// The export wizard's own copy of 028's ErrorDetailsView.cs (the export wizard has no file of it; each wizard builds its own).
/*
 * Shows a list of migration problems as one MigrationErrorControl row each, with a status text and
 * a single action button underneath. A BindingListToTableLayoutPanelConnector is given the rows
 * table, the create, dispose and update callbacks and the placeholder label, and it receives every
 * list assigned to Items. This view only builds, refreshes and tears down single rows. Link and
 * choose-action clicks from rows are re-raised as LinkClicked, and the bottom button raises
 * RestartMigrationButtonClicked carrying ButtonActionKey. Layout is suspended from construction
 * until OnLoad.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;

namespace PeldeRel.Migration.Wizard.Export.Presentation.ErrorDetails
{
    public class ErrorDetailsView : UserControl
    {
        private BindingList<UiMigrationError> _items;
        private XmlLabel _labelNoItems;
        /// <summary>
        /// Holds the placeholder text. The setter also pushes it to the label, because the label is
        /// built in the constructor while this field is still null.
        /// </summary>
        private string _noItemsText;
        private TableLayoutPanel _tableLayoutPanelMigrationErrorItems;
        private TableLayoutPanel _tableLayoutPanelOuter;
        private TableLayoutPanel _tableLayoutPanelinner;
        private RoundedButton _roundedButton;
        private XmlLabel _labelEstimatedTime;


        public ErrorDetailsView()
        {
            // Paired with ResumeLayout in OnLoad, so no layout passes run while the designer
            // controls, fonts and connector are set up. Until the control is loaded, layout stays
            // suspended.
            SuspendLayout();

            InitializeComponent();
            SetFontSize();

            _tableLayoutPanelMigrationErrorItems.BorderStyle = BorderStyle.FixedSingle;
            _roundedButton.Click += OnRestartMigrationButtonClicked;

            // Reading LabelNoItems here creates the placeholder label now, with null text, because
            // NoItemsText has not been set yet.
            BindingListToTableLayoutPanelConnector =
                new BindingListToTableLayoutPanelConnector<UiMigrationError, MigrationErrorControl>(
                    _tableLayoutPanelMigrationErrorItems,
                    CreateItemControl,
                    DisposeItemControl,
                    UpdateItemControl, LabelNoItems);
        }

        private BindingListToTableLayoutPanelConnector<UiMigrationError, MigrationErrorControl>
            BindingListToTableLayoutPanelConnector { get; }

        /// <summary>
        /// The first read builds the label; later reads reuse the same instance.
        /// </summary>
        private XmlLabel LabelNoItems => _labelNoItems ?? (_labelNoItems = CreateLabelNoItems());

        public string BottomTextMiddle
        {
            get => _labelEstimatedTime.Text;
            set => _labelEstimatedTime.Text = value;
        }

        public bool ButtonVisible
        {
            // Shows or hides the whole bottom panel, so hiding the button also hides the
            // BottomTextMiddle status text.
            get => _tableLayoutPanelinner.Visible;
            set => _tableLayoutPanelinner.Visible = value;
        }

        public string ButtonText
        {
            get => _roundedButton.Text;
            set => _roundedButton.Text = value;
        }

        public Image ButtonImage
        {
            get => _roundedButton.Image;
            set => _roundedButton.Image = value;
        }

        /// <summary>
        /// The button itself does not use this key. It is only copied into ActionClickedEventArgs
        /// when the button is clicked.
        /// </summary>
        public string ButtonActionKey { get; set; }

        public bool ButtonEnabled
        {
            get => _roundedButton.Enabled;
            set => _roundedButton.Enabled = value;
        }

        public BindingList<UiMigrationError> Items
        {
            get => _items;

            set
            {
                _items = value;
                // Every assignment, including swapping in a whole new list, is passed on to the
                // connector so the rows follow the new list.
                BindingListToTableLayoutPanelConnector.Items = _items;
            }
        }

        public string NoItemsText
        {
            get => _noItemsText;

            set
            {
                _noItemsText = value;
                LabelNoItems.Text = _noItemsText;
            }
        }

        public event EventHandler<MigrationErrorEventArgs> LinkClicked;

        private void FireLinkClicked(MigrationErrorEventArgs e)
        {
            // Re-raises the row's own event args with this view as sender, so subscribers still
            // get the link text and ErrorType from the row.
            LinkClicked?.Invoke(this, e);
        }

        public event EventHandler<ActionClickedEventArgs> RestartMigrationButtonClicked;

        private void FireRestartMigrationButtonClicked()
        {
            // The key is read at click time, so changing ButtonActionKey takes effect on the next
            // click.
            RestartMigrationButtonClicked?.Invoke(this, new ActionClickedEventArgs(ButtonActionKey));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooked first, so no click reaches the restart event while the view is being
                // torn down.
                _roundedButton.Click -= OnRestartMigrationButtonClicked;

                // The placeholder label is disposed and the field cleared before the connector is
                // disposed.
                _labelNoItems?.Dispose();
                _labelNoItems = null;

                BindingListToTableLayoutPanelConnector.Dispose();

                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void DisposeItemControl(MigrationErrorControl control)
        {
            // A null row control is ignored.
            if (control == null)
            {
                return;
            }

            // Removes the handler added in CreateItemControl before disposal, so a disposed row no
            // longer leads to this view's LinkClicked.
            control.LinkClicked -= OnLinkClicked;
            control.Dispose();
        }

        /// <summary>
        /// Reuses an existing row for another item. The UiMigrationError setter refreshes the icon,
        /// the texts and the button caption.
        /// </summary>
        private static void UpdateItemControl(UiMigrationError uiMigrationError, MigrationErrorControl migrationErrorControl)
        {
            migrationErrorControl.UiMigrationError = uiMigrationError;
        }

        private MigrationErrorControl CreateItemControl(UiMigrationError item)
        {
            // AutoSize with Dock Fill lets each row grow with its wrapped message while stretching
            // to the table width.
            var result = new MigrationErrorControl
            {
                AutoSize = true,
                Dock = DockStyle.Fill,
                UiMigrationError = item
            };
            result.LinkClicked += OnLinkClicked;

            return result;
        }

        private void OnLinkClicked(object sender, MigrationErrorEventArgs e)
        {
            FireLinkClicked(e);
        }

        private void OnRestartMigrationButtonClicked(object sender, EventArgs e)
        {
            FireRestartMigrationButtonClicked();
        }

        private void SetFontSize()
        {
            GuiHelper.SetFontSize(_tableLayoutPanelOuter);
            GuiHelper.SetFontSize(_labelEstimatedTime);
            GuiHelper.SetFontSize(_roundedButton);
        }

        private XmlLabel CreateLabelNoItems()
        {
            // Centered at the top with 5 pixels of space above. Text copies NoItemsText at
            // creation, and that text is null when the constructor builds the label.
            return new XmlLabel
            {
                Anchor = AnchorStyles.Top,
                AutoSize = true,
                Dock = DockStyle.Fill,
                Name = "_labelNoItemsText",
                Padding = new Padding(0, 5, 0, 0),
                Text = NoItemsText,
                TextAlignment = ContentAlignment.TopCenter
            };
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary> 
        /// Erforderliche Designer-Variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            _tableLayoutPanelOuter = new TableLayoutPanel();
            _tableLayoutPanelMigrationErrorItems = new TableLayoutPanel();
            _tableLayoutPanelinner = new TableLayoutPanel();
            _roundedButton = new RoundedButton();
            _labelEstimatedTime = new XmlLabel();
            _tableLayoutPanelOuter.SuspendLayout();
            _tableLayoutPanelinner.SuspendLayout();
            SuspendLayout();
            // 
            // _tableLayoutPanelOuter
            // 
            _tableLayoutPanelOuter.AutoSize = true;
            _tableLayoutPanelOuter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tableLayoutPanelOuter.ColumnCount = 1;
            _tableLayoutPanelOuter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelOuter.Controls.Add(_tableLayoutPanelMigrationErrorItems, 0, 0);
            _tableLayoutPanelOuter.Controls.Add(_tableLayoutPanelinner, 0, 1);
            _tableLayoutPanelOuter.Dock = DockStyle.Fill;
            _tableLayoutPanelOuter.Location = new Point(0, 0);
            _tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            _tableLayoutPanelOuter.RowCount = 2;
            _tableLayoutPanelOuter.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tableLayoutPanelOuter.RowStyles.Add(new RowStyle());
            _tableLayoutPanelOuter.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
            _tableLayoutPanelOuter.Size = new Size(789, 435);
            _tableLayoutPanelOuter.TabIndex = 6;
            // 
            // _tableLayoutPanelMigrationErrorItems
            // 
            _tableLayoutPanelMigrationErrorItems.AutoScroll = true;
            _tableLayoutPanelMigrationErrorItems.AutoSize = true;
            _tableLayoutPanelMigrationErrorItems.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tableLayoutPanelMigrationErrorItems.BackColor = SystemColors.Window;
            _tableLayoutPanelMigrationErrorItems.ColumnCount = 1;
            _tableLayoutPanelMigrationErrorItems.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelMigrationErrorItems.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            _tableLayoutPanelMigrationErrorItems.Dock = DockStyle.Fill;
            _tableLayoutPanelMigrationErrorItems.Location = new Point(0, 0);
            _tableLayoutPanelMigrationErrorItems.Margin = new Padding(0);
            _tableLayoutPanelMigrationErrorItems.Name = "_tableLayoutPanelMigrationErrorItems";
            _tableLayoutPanelMigrationErrorItems.Padding = new Padding(0, 0, 15, 0);
            _tableLayoutPanelMigrationErrorItems.RowCount = 1;
            _tableLayoutPanelMigrationErrorItems.RowStyles.Add(new RowStyle());
            _tableLayoutPanelMigrationErrorItems.Size = new Size(789, 372);
            _tableLayoutPanelMigrationErrorItems.TabIndex = 2;
            // 
            // _tableLayoutPanelinner
            // 
            _tableLayoutPanelinner.AutoSize = true;
            _tableLayoutPanelinner.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tableLayoutPanelinner.ColumnCount = 2;
            _tableLayoutPanelinner.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelinner.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanelinner.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            _tableLayoutPanelinner.Controls.Add(_roundedButton, 1, 1);
            _tableLayoutPanelinner.Controls.Add(_labelEstimatedTime, 1, 0);
            _tableLayoutPanelinner.Dock = DockStyle.Fill;
            _tableLayoutPanelinner.Location = new Point(0, 382);
            _tableLayoutPanelinner.Margin = new Padding(0, 10, 0, 0);
            _tableLayoutPanelinner.Name = "_tableLayoutPanelinner";
            _tableLayoutPanelinner.RowCount = 2;
            _tableLayoutPanelinner.RowStyles.Add(new RowStyle());
            _tableLayoutPanelinner.RowStyles.Add(new RowStyle());
            _tableLayoutPanelinner.Size = new Size(789, 53);
            _tableLayoutPanelinner.TabIndex = 1;
            // 
            // _roundedButton
            // 
            _roundedButton.Anchor = AnchorStyles.Right;
            _roundedButton.AutoSize = true;
            _roundedButton.Location = new Point(702, 25);
            _roundedButton.Margin = new Padding(0, 3, 0, 3);
            _roundedButton.MinimumSize = new Size(87, 25);
            _roundedButton.Name = "_roundedButton";
            _roundedButton.Size = new Size(87, 25);
            _roundedButton.TabIndex = 2;
            _roundedButton.Text = "Button Text";
            //
            // _labelEstimatedTime
            //
            _labelEstimatedTime.Anchor = AnchorStyles.Right;
            _labelEstimatedTime.AutoSize = true;
            _labelEstimatedTime.Location = new Point(676, 3);
            _labelEstimatedTime.Margin = new Padding(3, 3, 2, 3);
            _labelEstimatedTime.MultiLineEnabled = false;
            _labelEstimatedTime.Name = "_labelEstimatedTime";
            _labelEstimatedTime.Size = new Size(111, 16);
            _labelEstimatedTime.TabIndex = 1;
            _labelEstimatedTime.TabStop = false;
            _labelEstimatedTime.Text = "xmlLabelEstimatedTime";
            _labelEstimatedTime.TextAlignment = ContentAlignment.TopLeft;
            // 
            // ErrorDetailsView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_tableLayoutPanelOuter);
            Name = "ErrorDetailsView";
            Size = new Size(789, 435);
            _tableLayoutPanelOuter.ResumeLayout(false);
            _tableLayoutPanelOuter.PerformLayout();
            _tableLayoutPanelinner.ResumeLayout(false);
            _tableLayoutPanelinner.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
