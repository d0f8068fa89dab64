/*
 * Shows the optional post-migration tasks as a vertical list, with one
 * RequiredPostMigrationWorkControl per item in a single-column table layout. A
 * BindingListToTableLayoutPanelConnector keeps the table's rows in step with the Items list
 * through three callbacks: one builds and wires a row control, one refreshes its texts, and one
 * unhooks and disposes it. Link and button clicks from any row are re-raised as this control's own
 * LinkClicked and ButtonClicked events with the original arguments, so a listener subscribes once
 * instead of once per row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Controls.Buttons;
using PeldeRel.Migration.Wizard.Export.Presentation.RequiredPostMigrationWork;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.Windows.Forms.Controls.ExtendedControls.Presentation.Buttons;

namespace PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWork
{
    public class OptionalPostMigrationWorkListControl : UserControl
    {
        private BindingList<UiOptionalPostMigrationWork> _items;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<UiOptionalPostMigrationWork> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                // The table is filled through the connector, not from _items directly.
                BindingListToTableLayoutPanelConnector.Items = _items;
            }
        }

        public event EventHandler<ActionClickedEventArgs> ButtonClicked;
        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        private void FireButtonClicked(ActionClickedEventArgs eventArgs) => ButtonClicked?.Invoke(this, eventArgs);

        public event EventHandler<LinkClickedEventArgs> LinkClicked;
        private void FireLinkClicked(LinkClickedEventArgs eventArgs) => LinkClicked?.Invoke(this, eventArgs);

        protected BindingListToTableLayoutPanelConnector<UiOptionalPostMigrationWork, RequiredPostMigrationWorkControl> BindingListToTableLayoutPanelConnector { get; }

        
        /// <summary>
        /// Removal callback for the connector. Detaching both handlers before disposing stops this
        /// control from forwarding events of a removed row. Controls of other types are only
        /// disposed, and null is ignored.
        /// </summary>
        private void DisposeItemControl(Control control)
        {
            if (control == null)
            {
                return;
            }

            if (control is RequiredPostMigrationWorkControl requiredPostMigrationWorkControl)
            {
                requiredPostMigrationWorkControl.LinkClicked -= OnOptionalPostMigrationItemLinkClicked;
                requiredPostMigrationWorkControl.ButtonClicked -= OnOptionalPostMigrationItemButtonClicked;
            }

            control.Dispose();
        }

        /// <summary>
        /// Refresh callback that updates only the four texts. A change of Key or Visible on an item
        /// takes effect only when its row control is created again.
        /// </summary>
        private static void UpdateItemControl(UiOptionalPostMigrationWork uiOptionalPostMigrationWork, RequiredPostMigrationWorkControl requiredPostMigrationWorkControl)
        {
            requiredPostMigrationWorkControl.Caption = uiOptionalPostMigrationWork.Caption;
            requiredPostMigrationWorkControl.Description = uiOptionalPostMigrationWork.DescriptionText;
            requiredPostMigrationWorkControl.Instruction = uiOptionalPostMigrationWork.InstructionText;
            requiredPostMigrationWorkControl.ButtonText = uiOptionalPostMigrationWork.ButtonText;
        }

        private RequiredPostMigrationWorkControl CreateItemControl(UiOptionalPostMigrationWork uiOptionalPostMigrationWork)
        {
            // Throws before any control is built if the connector passes a null item.
            Guard.ArgumentNotNull(uiOptionalPostMigrationWork, nameof(uiOptionalPostMigrationWork));

            return CreateOptionalPostMigrationItem(uiOptionalPostMigrationWork);
        }

        private RequiredPostMigrationWorkControl CreateOptionalPostMigrationItem(UiOptionalPostMigrationWork uiOptionalPostMigrationWorkWork)
        {
            // The hint image, hint text and check-box text get no content here. The bottom margin
            // of 25 is scaled for DPI and sets the gap below each row.
            RequiredPostMigrationWorkControl requiredPostMigrationWorkControl = new RequiredPostMigrationWorkControl
            {
                AutoSize = true,
                Dock = DockStyle.Fill,
                Key = uiOptionalPostMigrationWorkWork.Key,
                Caption = uiOptionalPostMigrationWorkWork.Caption,
                Description = uiOptionalPostMigrationWorkWork.DescriptionText,
                HintImage = null,
                HintText = string.Empty,
                Instruction = uiOptionalPostMigrationWorkWork.InstructionText,
                ButtonText = uiOptionalPostMigrationWorkWork.ButtonText,
                CheckBoxText = string.Empty,
                Visible = uiOptionalPostMigrationWorkWork.Visible,
                Margin = new Padding(0, 0, 0, DpiDrawUtil.GetScaledValue(25))
            };

            // These subscriptions are undone in DisposeItemControl, so any new handler added here
            // needs a matching removal there.
            requiredPostMigrationWorkControl.LinkClicked += OnOptionalPostMigrationItemLinkClicked;
            requiredPostMigrationWorkControl.ButtonClicked += OnOptionalPostMigrationItemButtonClicked;

            return requiredPostMigrationWorkControl;
        }

        private void OnOptionalPostMigrationItemLinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The original arguments go on unchanged, and only the sender becomes this list
            // control.
            FireLinkClicked(e);
        }

        private void OnOptionalPostMigrationItemButtonClicked(object sender, ActionClickedEventArgs e)
        {
            FireButtonClicked(e);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The single-column table that holds the row controls, created in InitializeComponent.
        /// </summary>
        private TableLayoutPanel _tableLayoutPanel;

        public OptionalPostMigrationWorkListControl()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the connector needs the table panel,
            // which does not exist before that call.
            BindingListToTableLayoutPanelConnector = new BindingListToTableLayoutPanelConnector<UiOptionalPostMigrationWork, RequiredPostMigrationWorkControl>
                                                                        (_tableLayoutPanel,
                                                                        CreateItemControl,
                                                                        DisposeItemControl,
                                                                        UpdateItemControl);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The connector is disposed only when managed resources are disposed, and before
                // base disposal runs.
                BindingListToTableLayoutPanelConnector.Dispose();

                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            _tableLayoutPanel = new TableLayoutPanel();
            SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            _tableLayoutPanel.AutoSize = true;
            _tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tableLayoutPanel.ColumnCount = 1;
            _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanel.Dock = DockStyle.Fill;
            _tableLayoutPanel.Location = new Point(0, 0);
            _tableLayoutPanel.Margin = new Padding(0);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            _tableLayoutPanel.Padding = new Padding(0, 0, 8, 0);
            _tableLayoutPanel.RowCount = 1;
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.Size = new Size(422, 312);
            _tableLayoutPanel.TabIndex = 0;
            // 
            // OptionalPostMigrationWorkListControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(_tableLayoutPanel);
            Margin = new Padding(0);
            Name = "OptionalPostMigrationWorkListControl";
            Size = new Size(422, 312);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
