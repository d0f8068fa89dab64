/*
 * Shows a check box with a wrapping label whose background colour reflects the checked state. The
 * control keeps its own state in _checked and copies it into the inner check box. Changes from the
 * inner box, from the Checked property, or from a left click on the label or surrounding panel all
 * pass through the Checked setter, which updates the colour and raises CheckedChanged once per
 * real change. Handlers on the inner controls are attached in OnLoad and removed in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Common
{
	public class CheckBoxControl : UserControl
	{
		/// <summary>
		/// Holds the checked state; the inner check box is always set to match it.
		/// </summary>
		private bool _checked;
		/// <summary>
		/// Defaults come from GuiHelper; the fixed panel colour set in InitializeComponent stays
		/// until the state or a colour property changes and UpdateColor runs.
		/// </summary>
		private Color _uncheckedBackColor = GuiHelper.UncheckedBackgroundColor;
		private Color _checkedBackColor = GuiHelper.CheckedBackgroundColor;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _checkBox;
		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _checkBoxText;

		/// <summary>
		/// Occurs when the value of the <see cref="Checked"/> property changes. 
		/// </summary>
		public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

		#region Public Properties

		[Browsable(true)]
		[Bindable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override string Text
		{
			get { return this._checkBoxText.Text; }
			set
			{
				// A null or empty value only hides the label; the label text and base.Text keep
				// their previous values.
				if (string.IsNullOrEmpty(value))
				{
					this._checkBoxText.Visible = false;
				}
				else
				{
					this._checkBoxText.Visible = true;
					this._checkBoxText.Text = value;
					// Reads back from the label so base.Text and the label always hold the same
					// string.
					base.Text = this._checkBoxText.Text;
				}
			}
		}

		public bool Checked
		{
			get
			{
				return this._checked;
			}
			set
			{
				// Ends the round trip: setting _checkBox.Checked raises its CheckedChanged, which
				// calls this setter again with the same value. Example: a label click while
				// unchecked sets _checked to true, sets the inner box, re-enters here with true
				// and returns, so the colour changes and CheckedChanged fires once.
				if (this._checked == value)
				{
					return;
				}

				this._checked = value;
				this._checkBox.Checked = this._checked;
				UpdateColor();
				// Raised after the colour is updated; the args read the inner box, which already
				// equals _checked.
				FireCheckedChanged();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color CheckedBackColor
		{
			get { return this._checkedBackColor; }
			set
			{
				this._checkedBackColor = value;
				// UpdateColor applies only the colour matching the current state, so changing the
				// other colour shows once the state flips.
				UpdateColor();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color UncheckedBackColor
		{
			get { return this._uncheckedBackColor; }
			set
			{
				this._uncheckedBackColor = value;
				UpdateColor();
			}
		}
		#endregion

		#region Constructor & Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="CheckBoxControl"/> class.
		/// </summary>
		public CheckBoxControl()
		{
			InitializeComponent();

			// Only the label font is adjusted; the check box keeps its own font.
			GuiHelper.SetFontSize(_checkBoxText);
		}
		#endregion

		#region FireEvents

		/// <summary>
		/// Raises the <see cref="CheckedChanged"/> event.
		/// </summary>
		private void FireCheckedChanged()
		{
			CheckedChanged?.Invoke(this, new CheckedChangedEventArgs(_checkBox.Checked));
		}

		#endregion
		#region Implementation of OnLoad

		/// <summary>
		/// Raises the <see cref="Control.Load"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The same three handlers are removed in Dispose.
			_checkBox.CheckedChanged += OnCheckBoxCheckedChanged;
			_checkBoxText.MouseClick += OnMouseClick;
			this._tableLayoutPanel.MouseClick += OnMouseClick;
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
				_checkBox.CheckedChanged -= OnCheckBoxCheckedChanged;
				_checkBoxText.MouseClick -= OnMouseClick;
				this._tableLayoutPanel.MouseClick -= OnMouseClick;

				components?.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region EventHandling

		/// <summary>
		/// Handles the CheckedChanged event of the _checkBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			// Routes clicks on the inner box through the setter so the colour and CheckedChanged
			// follow.
			this.Checked = this._checkBox.Checked;
		}

		/// <summary>
		/// Handles the MouseClick event of the CheckBoxText and TableLayoutPanel controls for simulating a click on the inner controls of the userControl.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		private void OnMouseClick(object sender, MouseEventArgs e)
		{
			// Only left clicks toggle, making the label and panel act like part of the check box.
			if (e.Button == MouseButtons.Left)
			{
				this.Checked = !this.Checked;
			}
		}

		#endregion

		private void UpdateColor()
		{
			// Picks the colour from the current state, e.g. CheckedBackColor while Checked is
			// true.
			this._tableLayoutPanel.BackColor = Checked ? CheckedBackColor : UncheckedBackColor;
		}

		#region Designer generated code

		/// <summary>
		/// Initializes the specified component instance.
		/// </summary>
		private void InitializeComponent()
		{
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._checkBox = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._checkBoxText = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// _tableLayoutPanel
			//
			this._tableLayoutPanel.AutoSize = true;
			this._tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._tableLayoutPanel.BackColor = System.Drawing.Color.FromArgb(254, 254, 206);
			this._tableLayoutPanel.ColumnCount = 2;
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanel.Controls.Add(this._checkBox, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._checkBoxText, 1, 0);
			this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			this._tableLayoutPanel.RowCount = 1;
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.Size = new System.Drawing.Size(260, 26);
			this._tableLayoutPanel.TabIndex = 0;
			//
			// _checkBox
			//
			this._checkBox.AutoSize = true;
			this._checkBox.Location = new System.Drawing.Point(7, 7);
			this._checkBox.Margin = new System.Windows.Forms.Padding(7, 7, 3, 3);
			this._checkBox.Name = "_checkBox";
			this._checkBox.Size = new System.Drawing.Size(15, 14);
			this._checkBox.TabIndex = 0;
			this._checkBox.UseVisualStyleBackColor = true;
			//
			// _checkBoxText
			//
			this._checkBoxText.AutoSize = true;
			this._checkBoxText.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._checkBoxText.Dock = System.Windows.Forms.DockStyle.Fill;
			this._checkBoxText.Location = new System.Drawing.Point(28, 5);
			this._checkBoxText.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this._checkBoxText.MultiLineEnabled = true;
			this._checkBoxText.Name = "_checkBoxText";
			this._checkBoxText.Size = new System.Drawing.Size(229, 16);
			this._checkBoxText.TabIndex = 1;
			this._checkBoxText.Text = "checkBoxText";
			//
			// CheckBoxControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this._tableLayoutPanel);
			this.Name = "CheckBoxControl";
			this.Size = new System.Drawing.Size(260, 26);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}

	/// <summary>
	/// Provides a data for the <see cref="CheckBoxControl.CheckedChanged"/> event.
	/// </summary>
	public class CheckedChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Creates and initializes a CheckedChangedEventArgs instance with a specified checked value.
		/// </summary>
		/// <param name="isChecked">The checked value to set.</param>
		public CheckedChangedEventArgs(bool isChecked)
		{
			this.IsChecked = isChecked;
		}

		/// <summary>
		/// Gets the current check status.
		/// </summary>
		public bool IsChecked { get; }
	}
}
