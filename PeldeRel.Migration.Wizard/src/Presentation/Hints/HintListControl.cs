/*
 * Shows a mixed list of headlines and hints as rows of a single-column table and forwards what
 * happens inside the hint rows. Assigning Items hands the binding list to a connector built with
 * three callbacks. CreateItemControl builds a Headline2 or HintItemControl per entry,
 * UpdateItemControl copies values onto an existing row, and DisposeItemControl unhooks and frees a
 * row. Each hint row's checkbox, details-link and instruction-link events are subscribed on
 * creation and raised again with this list control as sender. Only UiHeadline and UiHintItem
 * entries can be created.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Presentation.Common;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Windows.Controls;

namespace PeldeRel.Migration.Wizard.Presentation.Hints
{
    public class HintListControl : UserControl
    {
        /// <summary>
        /// Backing list, which the Items setter also hands to the connector.
        /// </summary>
        private BindingList<UiCaptionBase> _items;
        private IContainer components;

        #region properties
        
        /// <summary>
        /// Created once in the constructor after InitializeComponent, because it needs the table
        /// made there. It is disposed together with this control.
        /// </summary>
        private BindingListToTableLayoutPanelConnector<UiCaptionBase, Control> BindingListToTableLayoutPanelConnector { get; }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<UiCaptionBase> Items
        {
            get { return _items; }
            set
            {
                // Replaces the list without removing any rows itself and passes the new value on
                // unchanged, including null.
                _items = value;
                BindingListToTableLayoutPanelConnector.Items = _items;
            }
        }

        #endregion

        #region constructors

        /// <inheritdoc />
        public HintListControl()
        {
            InitializeComponent();
            BindingListToTableLayoutPanelConnector = new BindingListToTableLayoutPanelConnector<UiCaptionBase, Control>(_tableLayoutPanel, CreateItemControl, DisposeItemControl, UpdateItemControl);
        }

        #endregion
              
        #region events

        public event EventHandler<ConfirmationEventArgs> HintCheckedChanged;

        /// <summary>
        /// Builds new event args from the received state, so subscribers see this list control as
        /// sender instead of the row.
        /// </summary>
        private void FireHintCheckedChanged(ConfirmationState confirmationState)
        {
            // ReSharper disable once PossibleNullReferenceException
            HintCheckedChanged?.Invoke(this, new ConfirmationEventArgs(confirmationState.Key, confirmationState.IsChecked));
        }

        public event EventHandler<ActionClickedEventArgs> LinkCollapsiblePanelClicked;

        private void FireCollapsiblePanelLinkClicked(ActionClickedEventArgs eventArgs)
        {
            // ReSharper disable once PossibleNullReferenceException
            LinkCollapsiblePanelClicked?.Invoke(this, eventArgs);
        }

        public event EventHandler<LinkClickedEventArgs> InstuctionLabelLinkClicked;

        private void FireInstuctionLabelLinkClicked(LinkClickedEventArgs eventArgs)
        {
            // ReSharper disable once PossibleNullReferenceException
            InstuctionLabelLinkClicked?.Invoke(this, eventArgs);
        }

        #endregion

        #region methods
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the connector created in the constructor first, then the designer
                // components if they were set.
                BindingListToTableLayoutPanelConnector.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Counterpart of CreateHintItemControl. It removes the same three handlers before
        /// disposing, so a freed row no longer reaches this control's events. Headline rows have
        /// nothing to unhook and are only disposed, and a null control is ignored.
        /// </summary>
        private void DisposeItemControl(Control control)
        {
            if (control == null)
            {
                return;
            }

            var hintItemControl = control as HintItemControl;
            if (hintItemControl != null)
            {
                hintItemControl.HintCheckedChanged -= OnHintItemCheckedChanged;
                hintItemControl.CollapsiblePanelLinkClicked -= OnHintItemCollapsiblePanelLinkClicked;
                hintItemControl.InstructionLabelLinkClicked -= OnHintItemInstuctionLabelLinkClicked;
            }

            control.Dispose();
        }

        /// <summary>
        /// Refreshes an existing row in place. Headline rows take only Text and Visible, while hint
        /// rows take every display value except Key, which stays as set at creation. An entry
        /// paired with the other kind of control, or an entry of any other type, is skipped without
        /// error, unlike in CreateItemControl, which throws.
        /// </summary>
        private static void UpdateItemControl(UiCaptionBase uiCaptionBase, Control control)
        {
            var uiHeadLine = uiCaptionBase as UiHeadline;
            if (uiHeadLine != null)
            {
                control.Text = uiHeadLine.Caption;
                control.Visible = uiHeadLine.Visible;
                return;
            }

            var uiHintItem = uiCaptionBase as UiHintItem;
            if (uiHintItem != null)
            {
                var hintItemControl = control as HintItemControl;
                if (hintItemControl != null)
                {
                    hintItemControl.Caption = uiHintItem.Caption;
                    hintItemControl.CheckBoxText = uiHintItem.CheckBoxText;
                    // If the value differs from the row's flag, the row raises HintCheckedChanged,
                    // which this control raises again through OnHintItemCheckedChanged.
                    hintItemControl.CheckBoxChecked = uiHintItem.CheckBoxChecked;
                    hintItemControl.CheckBoxEnabled = uiHintItem.CheckBoxEnabled;
                    hintItemControl.Instruction = uiHintItem.InstructionText;
                    hintItemControl.DetailsCaption = uiHintItem.DetailsCaption;
                    hintItemControl.DetailsText = uiHintItem.DetailsText;
                    hintItemControl.Visible = uiHintItem.Visible;
                }
            }
        }

        private Control CreateItemControl(UiCaptionBase item)
        {
            // Rejects a null entry before the type tests run.
            Guard.ArgumentNotNull(item, "item");

            var uiHeadLine = item as UiHeadline;
            if (uiHeadLine != null)
            {
                return CreateHeadlineControl(uiHeadLine);
            }

            var uiHintItem = item as UiHintItem;
            if (uiHintItem != null)
            {
                return CreateHintItemControl(item, uiHintItem);
            }

            // Any other UiCaptionBase type stops here with its type name in the message, for
            // example "SomeType is not supported".
            throw new NotSupportedException(string.Format("{0} is not supported", item.GetType()));
        }

        private static Control CreateHeadlineControl(UiHeadline uiHeadline)
        {
            // A headline gets a 40-pixel top margin that separates it from the rows above, and it
            // carries the entry's WorkItem as OwnerWorkItem.
            return new Headline2
                   {
                       AutoSize = true,
                       Dock = DockStyle.Fill,
                       OwnerWorkItem = uiHeadline.WorkItem,
                       Visible = uiHeadline.Visible,
                       Text = uiHeadline.Caption,
                       Margin = new Padding(0, 40, 0, 0)
                   };
        }

        /// <summary>
        /// item and uiHintItem are the same object; item serves only as the data-binding source for
        /// the row's CheckBoxChecked.
        /// </summary>
        private Control CreateHintItemControl(UiCaptionBase item, UiHintItem uiHintItem)
        {
            // The initializer sets CheckBoxChecked before Key and before any handler is attached,
            // so the starting state raises nothing outside the row. Each row sits 30 pixels below
            // its predecessor and 3 pixels in from the left.
            var hintItemControl = new HintItemControl
                   {
                       AutoSize = true,
                       Dock = DockStyle.Fill,
                       Caption = uiHintItem.Caption,
                       CheckBoxText = uiHintItem.CheckBoxText,
                       CheckBoxChecked = uiHintItem.CheckBoxChecked,
                       CheckBoxEnabled = uiHintItem.CheckBoxEnabled,
                       Instruction = uiHintItem.InstructionText,
                       DetailsCaption = uiHintItem.DetailsCaption,
                       DetailsText = uiHintItem.DetailsText,
                       Key = uiHintItem.Key,
                       Visible = uiHintItem.Visible,
                       Margin = new Padding(3, 30, 0, 0),
                       DataBindings =
                       {
                           {
                               "CheckBoxChecked",
                               item,
                               "CheckBoxChecked"
                           }
                       }
                   };
            // Subscribed after the initializer, so only later changes reach this control;
            // DisposeItemControl removes exactly these three handlers.
            hintItemControl.HintCheckedChanged += OnHintItemCheckedChanged;
            hintItemControl.CollapsiblePanelLinkClicked += OnHintItemCollapsiblePanelLinkClicked;
            hintItemControl.InstructionLabelLinkClicked += OnHintItemInstuctionLabelLinkClicked;

            return hintItemControl;
        }

        private void OnHintItemCheckedChanged(object sender, ConfirmationEventArgs e)
        {
            // A null argument is dropped instead of being raised without a state.
            if (e == null)
            {
                return;
            }

            FireHintCheckedChanged(e.ConfirmationState);
        }

        private void OnHintItemCollapsiblePanelLinkClicked(object sender, ActionClickedEventArgs e)
        {
            FireCollapsiblePanelLinkClicked(e);
        }

        /// <summary>
        /// Passes the instruction-link args on untouched; HintsController uses their LinkText as an
        /// action name.
        /// </summary>
        private void OnHintItemInstuctionLabelLinkClicked(object sender, LinkClickedEventArgs e)
        {
            FireInstuctionLabelLinkClicked(e);
        }

        #endregion

        #region Designer generated code

        private TableLayoutPanel _tableLayoutPanel;

        /// <summary> 
        /// Vom Komponenten-Designer generierter Code
        /// </summary>
        private void InitializeComponent()
        {
            _tableLayoutPanel = new TableLayoutPanel();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.AutoSize = true;
            this._tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this._tableLayoutPanel.Dock = DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.Padding = new Padding(0, 0, 0, 10);
            this._tableLayoutPanel.RowCount = 1;
            this._tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(422, 312);
            this._tableLayoutPanel.TabIndex = 0;
            // 
            // HintListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this._tableLayoutPanel);
            this.Margin = new Padding(0, 3, 3, 3);
            this.Name = "HintListControl";
            this.Size = new System.Drawing.Size(422, 312);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
