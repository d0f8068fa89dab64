using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;

namespace PeldeRel.Migration.CustomFieldMapper.Presentation
{
    partial class ErrorView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
            _panelTop = new System.Windows.Forms.Panel();
            _pictureBoxError = new System.Windows.Forms.PictureBox();
            _labelError = new System.Windows.Forms.Label();
            _roundedButtonShowException = new RoundedButton();
            _tableLayoutPanelOuter.SuspendLayout();
            _panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_pictureBoxError).BeginInit();
            this.SuspendLayout();
            // 
            // _tableLayoutPanelOuter
            // 
            _tableLayoutPanelOuter.ColumnCount = 1;
            _tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tableLayoutPanelOuter.Controls.Add(_roundedButtonShowException, 0, 1);
            _tableLayoutPanelOuter.Controls.Add(_panelTop, 0, 0);
            _tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            _tableLayoutPanelOuter.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
            _tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            _tableLayoutPanelOuter.RowCount = 2;
            _tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tableLayoutPanelOuter.Size = new System.Drawing.Size(650, 360);
            _tableLayoutPanelOuter.TabIndex = 3;
            // 
            // _panelTop
            // 
            _panelTop.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            _panelTop.AutoSize = true;
            _panelTop.Controls.Add(_pictureBoxError);
            _panelTop.Controls.Add(_labelError);
            _panelTop.Location = new System.Drawing.Point(279, 132);
            _panelTop.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            _panelTop.Name = "_panelTop";
            _panelTop.Size = new System.Drawing.Size(92, 38);
            _panelTop.TabIndex = 22;
            // 
            // _pictureBoxError
            // 
            _pictureBoxError.Location = new System.Drawing.Point(3, 3);
            _pictureBoxError.Name = "_pictureBoxError";
            _pictureBoxError.Size = new System.Drawing.Size(32, 32);
            _pictureBoxError.TabIndex = 21;
            _pictureBoxError.TabStop = false;
            // 
            // _labelError
            // 
            _labelError.AutoSize = true;
            _labelError.Location = new System.Drawing.Point(41, 3);
            _labelError.Margin = new System.Windows.Forms.Padding(3);
            _labelError.MaximumSize = new System.Drawing.Size(450, 0);
            _labelError.Name = "_labelError";
            _labelError.Size = new System.Drawing.Size(48, 17);
            _labelError.TabIndex = 20;
            _labelError.Text = "Fehler";
            _labelError.UseMnemonic = false;
            // 
            // _roundedButtonShowException
            // 
            _roundedButtonShowException.Anchor = System.Windows.Forms.AnchorStyles.Top;
            _roundedButtonShowException.AutoSize = true;
            _roundedButtonShowException.Location = new System.Drawing.Point(257, 190);
            _roundedButtonShowException.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            _roundedButtonShowException.MinimumSize = new System.Drawing.Size(135, 25);
            _roundedButtonShowException.Name = "_roundedButtonShowException";
            _roundedButtonShowException.Size = new System.Drawing.Size(135, 25);
            _roundedButtonShowException.TabIndex = 23;
            _roundedButtonShowException.Text = "Fehler anzeigen";
            // 
            // ErrorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(_tableLayoutPanelOuter);
            this.Name = "ErrorView";
            this.Size = new System.Drawing.Size(650, 360);
            _tableLayoutPanelOuter.ResumeLayout(false);
            _tableLayoutPanelOuter.PerformLayout();
            _panelTop.ResumeLayout(false);
            _panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_pictureBoxError).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
        private System.Windows.Forms.Panel _panelTop;
        private System.Windows.Forms.PictureBox _pictureBoxError;
        private System.Windows.Forms.Label _labelError;
        private RoundedButton _roundedButtonShowException;
    }
}
