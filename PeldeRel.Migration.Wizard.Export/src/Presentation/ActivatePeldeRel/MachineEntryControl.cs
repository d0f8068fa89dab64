/*
 * Shows one row with a state icon, a text label and an optional button, where Image and Text pass
 * straight through to the picture box and the label. The button is visible only while ButtonText
 * is non-empty. A click raises ButtonClicked with whatever ButtonEventArgs holds at that moment,
 * which is null if it was never assigned.
 */
using System;
using System.ComponentModel;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;

namespace PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRel
{
    public class MachineEntryControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.PictureBox _pictureBoxState;
        private XmlLabel _xmlLabelState;
        private HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonIgnore;

        public System.Drawing.Image Image
        {
            get { return _pictureBoxState.Image; }
            set { _pictureBoxState.Image = value; }
        }

        /// <summary>
        /// These attributes expose the overridden Text in the designer and for data binding, while
        /// its value is kept in the label.
        /// </summary>
        [Browsable(true)]
        [Bindable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return _xmlLabelState.Text; }
            set { _xmlLabelState.Text = value; }
        }

        public string ButtonText
        {
            get { return _roundedButtonIgnore.Text; }
            set
            {
                _roundedButtonIgnore.Text = value;
                // Visibility is recomputed on every set, so assigning null or an empty string
                // hides the button.
                UpdateButtonVisibleState();
            }
        }

        public ActionClickedEventArgs ButtonEventArgs { get; set; }

        public MachineEntryControl()
        {
            InitializeComponent();
            // Clears the designer's placeholder caption so the button starts hidden until a caller
            // supplies ButtonText.
            _roundedButtonIgnore.Text = string.Empty;
            UpdateButtonVisibleState();

            _roundedButtonIgnore.Click += OnButtonIgnoreClick;
        }

        public event EventHandler<ActionClickedEventArgs> ButtonClicked;

        private void FireButtonClicked()
        {
            // The null-conditional call means a click with no subscribers does nothing.
            ButtonClicked?.Invoke(this, ButtonEventArgs);
        }

        #region Protected, private, ...

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooks the handler attached in the constructor before the child components are
                // released.
                _roundedButtonIgnore.Click -= OnButtonIgnoreClick;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void UpdateButtonVisibleState()
        {
            _roundedButtonIgnore.Visible = !string.IsNullOrEmpty(ButtonText);
        }

        private void OnButtonIgnoreClick(object sender, EventArgs e)
        {
            FireButtonClicked();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._pictureBoxState = new System.Windows.Forms.PictureBox();
            this._xmlLabelState = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
            this._roundedButtonIgnore = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
            this._tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxState)).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.AutoSize = true;
            this._tableLayoutPanel.ColumnCount = 3;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanel.Controls.Add(this._pictureBoxState, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._xmlLabelState, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._roundedButtonIgnore, 2, 0);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 1;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanel.Size = new System.Drawing.Size(300, 30);
            this._tableLayoutPanel.TabIndex = 0;
            // 
            // _pictureBoxState
            // 
            this._pictureBoxState.Location = new System.Drawing.Point(3, 9);
            this._pictureBoxState.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this._pictureBoxState.Name = "_pictureBoxState";
            this._pictureBoxState.Size = new System.Drawing.Size(16, 16);
            this._pictureBoxState.TabIndex = 0;
            this._pictureBoxState.TabStop = false;
            // 
            // _xmlLabelState
            // 
            this._xmlLabelState.AutoSize = true;
            this._xmlLabelState.Location = new System.Drawing.Point(25, 9);
            this._xmlLabelState.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this._xmlLabelState.MultiLineEnabled = true;
            this._xmlLabelState.Name = "_xmlLabelState";
            this._xmlLabelState.Size = new System.Drawing.Size(135, 16);
            this._xmlLabelState.TabIndex = 1;
            this._xmlLabelState.TabStop = false;
            this._xmlLabelState.Text = "xmlLabel1";
            this._xmlLabelState.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // _roundedButtonIgnore
            // 
            this._roundedButtonIgnore.Location = new System.Drawing.Point(166, 1);
            this._roundedButtonIgnore.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this._roundedButtonIgnore.MinimumSize = new System.Drawing.Size(131, 28);
            this._roundedButtonIgnore.Name = "_roundedButtonIgnore";
            this._roundedButtonIgnore.Size = new System.Drawing.Size(131, 28);
            this._roundedButtonIgnore.TabIndex = 2;
            this._roundedButtonIgnore.Text = "Ignorieren";
            // 
            // MachineEntryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "MachineEntryControl";
            this.Size = new System.Drawing.Size(300, 30);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxState)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
