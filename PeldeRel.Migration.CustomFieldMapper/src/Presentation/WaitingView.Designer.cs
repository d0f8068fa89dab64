namespace PeldeRel.Migration.CustomFieldMapper.Presentation
{
    partial class WaitingView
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
            _pictureBoxClock = new System.Windows.Forms.PictureBox();
            _tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
            _labelWaiting = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)_pictureBoxClock).BeginInit();
            _tableLayoutPanelOuter.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pictureBoxClock
            // 
            _pictureBoxClock.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            _pictureBoxClock.Location = new System.Drawing.Point(87, 53);
            _pictureBoxClock.Name = "_pictureBoxClock";
            _pictureBoxClock.Size = new System.Drawing.Size(32, 32);
            _pictureBoxClock.TabIndex = 0;
            _pictureBoxClock.TabStop = false;
            // 
            // _tableLayoutPanelOuter
            // 
            _tableLayoutPanelOuter.ColumnCount = 1;
            _tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tableLayoutPanelOuter.Controls.Add(_pictureBoxClock, 0, 0);
            _tableLayoutPanelOuter.Controls.Add(_labelWaiting, 0, 1);
            _tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            _tableLayoutPanelOuter.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
            _tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            _tableLayoutPanelOuter.RowCount = 2;
            _tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableLayoutPanelOuter.Size = new System.Drawing.Size(207, 177);
            _tableLayoutPanelOuter.TabIndex = 1;
            // 
            // _labelWaiting
            // 
            _labelWaiting.Anchor = System.Windows.Forms.AnchorStyles.Top;
            _labelWaiting.AutoSize = true;
            _labelWaiting.Location = new System.Drawing.Point(72, 98);
            _labelWaiting.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            _labelWaiting.Name = "_labelWaiting";
            _labelWaiting.Size = new System.Drawing.Size(62, 17);
            _labelWaiting.TabIndex = 1;
            _labelWaiting.Text = "Warten..";
            _labelWaiting.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            _labelWaiting.UseMnemonic = false;
            // 
            // WaitingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(_tableLayoutPanelOuter);
            this.Name = "WaitingView";
            this.Size = new System.Drawing.Size(207, 177);
            ((System.ComponentModel.ISupportInitialize)_pictureBoxClock).EndInit();
            _tableLayoutPanelOuter.ResumeLayout(false);
            _tableLayoutPanelOuter.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox _pictureBoxClock;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
        private System.Windows.Forms.Label _labelWaiting;
    }
}
