/*
 * Renders a bindable list of ButtonsFlowControlItem as TButton controls in a non-wrapping flow
 * panel. Assigning Buttons rebuilds the panel from the new list and subscribes to its ListChanged,
 * after which added, deleted and changed items are mirrored onto the control at the same index.
 * Each control stores its ActionClickedEventArgs in Tag, and a click raises ButtonClicked with
 * that payload. Subclasses adjust controls through OnButtonCreated and OnButtonUpdated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.Exceptions;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using Torderel.Framework.Diagnostics;
using Control = System.Windows.Forms.Control;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Common
{
	/// <summary>
	/// Control displaying a flow of buttons.
	/// </summary>
	public class ButtonsFlowControl<TButton> : UserControl
		where TButton : Control, new()
	{
		private BindingList<ButtonsFlowControlItem> _buttons;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.FlowLayoutPanel _flowLayoutPanel;

		#region Constructor & Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ButtonsFlowControl{TButton}"/> class.
		/// </summary>
		public ButtonsFlowControl()
		{
			InitializeComponent();
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when button is clicked.
		/// </summary>
		public event EventHandler<ActionClickedEventArgs> ButtonClicked;
        #endregion

        #region Public Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<ButtonsFlowControlItem> Buttons
		{
			// Creates an empty list on first read, so the getter never returns null.
			get { return _buttons
					?? (_buttons = new BindingList<ButtonsFlowControlItem>()); }
			set
			{
				// Do not process if both values are the same
				if (_buttons == value)
				{
					// Without this check, reassigning the same list would dispose and recreate
					// every control.
					return;
				}

				// Unsubscribes from the old list first so its later edits no longer reach this
				// control.
				DetachButtonEvents(this._buttons);
				_buttons = value;
				AttachButtonEvents(this._buttons);

				// Removes and disposes the existing controls, then creates one control per item in
				// list order; a null list leaves the panel empty.
				ClearButtonsFlowControlItems();
				AddButtons(_buttons);
			}
		}

        public FlowDirection FlowDirection
        {
            // The designer sets RightToLeft, so by default the first item sits at the right edge.
            get { return _flowLayoutPanel.FlowDirection; }
            set { _flowLayoutPanel.FlowDirection = value; }
        }

        #endregion

		#region FireEvents

		/// <summary>
		/// Fires the <see cref="ButtonClicked"/> event.
		/// </summary>
		private void FireButtonClicked(ActionClickedEventArgs e)
		{
			ButtonClicked?.Invoke(this, e);
		}
		#endregion

		#region Implementation of Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.ComponentModel.Component"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Disposes every control still in the panel together with this control.
				DetachButtonEvents(this._buttons);
				ClearButtonsFlowControlItems();
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Button Control

		/// <summary>
		/// Attaches the events.
		/// </summary>
		private void AttachButtonEvents(BindingList<ButtonsFlowControlItem> buttons)
		{
			if (buttons == null)
			{
				return;
			}

			buttons.ListChanged += OnButtonsListChanged;
		}

		/// <summary>
		/// Detaches the events.
		/// </summary>
		private void DetachButtonEvents(BindingList<ButtonsFlowControlItem> buttons)
		{
			if (buttons == null)
			{
				return;
			}

			buttons.ListChanged -= OnButtonsListChanged;
		}

		/// <summary>
		/// Handles the ListChanged event of the buttons list. 
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ListChangedEventArgs"/> instance containing the event data.</param>
		private void OnButtonsListChanged(object sender, ListChangedEventArgs e)
		{
			// Relies on the panel's child order matching the list order, so e.NewIndex addresses
			// the same control in both; for example, deleting item 1 of three removes and disposes
			// the second control.
			switch (e.ListChangedType)
			{
			case ListChangedType.ItemAdded:
				AddButton(Buttons[e.NewIndex], e.NewIndex);
				break;

			case ListChangedType.ItemDeleted:
				DeleteButton(e.NewIndex);
				break;

			case ListChangedType.ItemChanged:
				ChangeButton(e.NewIndex, Buttons[e.NewIndex]);
				break;

			case ListChangedType.Reset:
				ClearButtonsFlowControlItems();
				AddButtons(_buttons);
				break;

			default:
				// Other change types, such as ItemMoved or property descriptor changes, are
				// rejected.
				throw new NotSupportedException();
			}
		}

		private void ClearButtonsFlowControlItems()
		{
			// The controls are copied before Clear empties the collection, so each can still be
			// unhooked and disposed afterwards.
			var controls = new List<Control>();
			foreach (Control control in _flowLayoutPanel.Controls)
			{
				controls.Add(control);
			}

			_flowLayoutPanel.Controls.Clear();

			foreach (Control control in controls)
			{
				// for the buttons, detach the Click handler:
				if (control is TButton tButton)
				{
					tButton.Click -= OnButtonClick;
                }

				// dispose the button in any case:
				control.Dispose();
			}
		}

		private void AddButtons(BindingList<ButtonsFlowControlItem> buttons)
		{
			if (buttons == null)
			{
				return;
			}

			foreach (var buttonItem in buttons)
			{
				AddButton(buttonItem);
			}
		}

		private void AddButton(ButtonsFlowControlItem button)
		{
			// Appends after the existing controls.
			AddButton(button, this._flowLayoutPanel.Controls.Count);
		}

		private void AddButton(ButtonsFlowControlItem buttonsFlowControlItem, int index)
		{
			var tButton = this.CreateButton(buttonsFlowControlItem);
			this._flowLayoutPanel.Controls.Add(tButton);

			// Controls.Add always places the control last; SetChildIndex then moves it to the
			// requested position, so with three controls an index of 3 leaves it fourth.
			this._flowLayoutPanel.Controls.SetChildIndex(tButton, index);
		}

		private void DeleteButton(int index)
		{
			var control = _flowLayoutPanel.Controls[index];
			_flowLayoutPanel.Controls.RemoveAt(index);
			control.Dispose();
		}

		private void ChangeButton(int index, ButtonsFlowControlItem button)
		{
			// A null item throws here, and a control at that index that is not a TButton throws
			// MigrationWizardException.
			Guard.ArgumentNotNull(button, nameof(button));

			var tButton = _flowLayoutPanel.Controls[index] as TButton;
			if (tButton == null)
			{
				throw new MigrationWizardException("control is null");
			}

			// Same Tag rule as CreateButton: explicit ClickEventArgs win, otherwise new args are
			// built from the item's Key, so every click carries a payload identifying its item.
			tButton.Tag = button.ClickEventArgs ?? new ActionClickedEventArgs(button.Key);
			tButton.Enabled = button.Enabled;
			tButton.Visible = button.Visible;
			tButton.Text = button.Text;

			OnButtonUpdated(tButton, button);
		}

		private TButton CreateButton(ButtonsFlowControlItem buttonsFlowControlItem)
		{
			var tButton = new TButton()
			{
				Tag = buttonsFlowControlItem.ClickEventArgs ?? new ActionClickedEventArgs(buttonsFlowControlItem.Key),
				Text = buttonsFlowControlItem.Text,
				Enabled = buttonsFlowControlItem.Enabled,
				Visible = buttonsFlowControlItem.Visible
			};

			GuiHelper.SetFontSize(tButton);

			// Clicks are handled by OnButtonClick, which raises ButtonClicked with this control's
			// Tag.
			tButton.Click += OnButtonClick;

			// The hook runs after the properties and click handler are set, but before the control
			// is added to the panel.
			OnButtonCreated(tButton, buttonsFlowControlItem);

			return tButton;
		}

		protected virtual void OnButtonCreated(TButton button, ButtonsFlowControlItem buttonsFlowControlItem)
		{
		}

		protected virtual void OnButtonUpdated(TButton button, ButtonsFlowControlItem buttonsFlowControlItem)
		{
		}

		private void OnButtonClick(object sender, EventArgs e)
		{
			var tButton = sender as TButton;
			if (tButton == null)
			{
				return;
			}

			// If Tag holds anything other than ActionClickedEventArgs, subscribers receive null.
			this.FireButtonClicked(tButton.Tag as ActionClickedEventArgs);
		}
		#endregion

		#region Designer generated code

		/// <summary>
		/// Initializes the specified component instance.
		/// </summary>
		private void InitializeComponent()
		{
			this._flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			//
			// _flowLayoutPanel
			//
			this._flowLayoutPanel.AutoSize = true;
			this._flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this._flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this._flowLayoutPanel.Name = "_flowLayoutPanel";
			this._flowLayoutPanel.Size = new System.Drawing.Size(383, 36);
			this._flowLayoutPanel.TabIndex = 0;
			this._flowLayoutPanel.WrapContents = false;
			//
			// ButtonsFlowControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._flowLayoutPanel);
			this.Name = "ButtonsFlowControl";
			this.Size = new System.Drawing.Size(383, 36);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
