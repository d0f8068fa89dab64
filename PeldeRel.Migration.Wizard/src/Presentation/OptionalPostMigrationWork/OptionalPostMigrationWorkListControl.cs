/*
 * Shows optional post-migration work items as a vertical stack of RequiredPostMigrationWorkControl
 * rows inside a single-column table layout panel. A connector mirrors the bound BindingList into
 * the panel and calls back here to create, update and dispose one row per item. The link and
 * button clicks of each row are raised again as this control's LinkClicked and ButtonClicked
 * events, so a listener subscribes once here instead of on every row.
 */
using System.ComponentModel;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Presentation.RequiredPostMigrationWork;
using System;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.OptionalPostMigrationWork
{
    public class OptionalPostMigrationWorkListControl : UserControl
    {
        private BindingList<UiOptionalPostMigrationWork> _items;
        private IContainer components;
        private TableLayoutPanel _tableLayoutPanel;
		
        /// <summary>
        /// Created in the constructor after InitializeComponent, because it needs the panel built
        /// there; every Items assignment is handed to it.
        /// </summary>
        private BindingListToTableLayoutPanelConnector<UiOptionalPostMigrationWork, RequiredPostMigrationWorkControl> BindingListToTableLayoutPanelConnector { get; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<UiOptionalPostMigrationWork> Items 
        { 
            get => _items;
            set
            {
                // The field backs the getter, and the connector receives the same list reference.
                _items = value;
                BindingListToTableLayoutPanelConnector.Items = _items;
            }
        }

        public OptionalPostMigrationWorkListControl()
        {
            InitializeComponent();
            BindingListToTableLayoutPanelConnector = new BindingListToTableLayoutPanelConnector<UiOptionalPostMigrationWork, RequiredPostMigrationWorkControl>(_tableLayoutPanel, CreateItemControl, DisposeItemControl, UpdateItemControl);
        }
        
        /// <summary>
        /// The connector is disposed before the designer components and before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BindingListToTableLayoutPanelConnector.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

		public event EventHandler<ActionClickedEventArgs> ButtonClicked;
        /// <summary>
        /// The sender becomes this list control rather than the row that was clicked, and the event
        /// args object is passed on unchanged.
        /// </summary>
        private void FireButtonClicked(ActionClickedEventArgs eventArgs)
        {
            ButtonClicked?.Invoke(this, eventArgs);
        }

        public event EventHandler<LinkClickedEventArgs> LinkClicked;
        private void FireLinkClicked(LinkClickedEventArgs eventArgs)
        {
            LinkClicked?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Both forwarding handlers are removed before disposing, so the row's events no longer
        /// reference this control. A control of any other type is disposed without unsubscribing.
        /// </summary>
        private void DisposeItemControl(Control control)
        {
            if (control == null)
            {
                return;
            }

            if (control is RequiredPostMigrationWorkControl optionalPostMigrationItem)
            {
                optionalPostMigrationItem.LinkClicked -= OnOptionalPostMigrationItemLinkClicked;
                optionalPostMigrationItem.ButtonClicked -= OnOptionalPostMigrationItemButtonClicked;
            }

            control.Dispose();
        }

        /// <summary>
        /// Copies only the caption, description, instruction and button text onto an existing row;
        /// Key and Visible are set only when the row is created.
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
            // Throws for a null item before any row is built.
            Guard.ArgumentNotNull(uiOptionalPostMigrationWork, nameof(uiOptionalPostMigrationWork));

            return CreateOptionalPostMigrationItem(uiOptionalPostMigrationWork);
        }

        private RequiredPostMigrationWorkControl CreateOptionalPostMigrationItem(UiOptionalPostMigrationWork uiOptionalPostMigrationWorkWork)
        {
            // Hint image, hint text and checkbox text are always left empty for optional items,
            // and the bottom margin of 25 is scaled through DpiDrawUtil to space the rows apart.
            var optionalPostMigrationItem = new RequiredPostMigrationWorkControl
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

            // DisposeItemControl removes these subscriptions again before it disposes the row.
            optionalPostMigrationItem.LinkClicked += OnOptionalPostMigrationItemLinkClicked;
            optionalPostMigrationItem.ButtonClicked += OnOptionalPostMigrationItemButtonClicked;

            return optionalPostMigrationItem;
        }

        private void OnOptionalPostMigrationItemLinkClicked(object sender, LinkClickedEventArgs e)
        {
            FireLinkClicked(e);
        }

        private void OnOptionalPostMigrationItemButtonClicked(object sender, ActionClickedEventArgs e)
        {
            FireButtonClicked(e);
        }

        /// <summary>
        /// One column at 100 percent width, with auto size set to grow and shrink, makes the panel
        /// height follow its rows; the right padding of 8 keeps the rows away from the right edge.
        /// </summary>
        private void InitializeComponent()
        {
            _tableLayoutPanel = new TableLayoutPanel();
            SuspendLayout();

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
    }
}
