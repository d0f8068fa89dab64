namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Presentation
{
    partial class WaitingView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this._pictureBoxClock = new System.Windows.Forms.PictureBox();
            this._tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
            this._labelWaiting = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxClock)).BeginInit();
            this._tableLayoutPanelOuter.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pictureBoxClock
            // 
            this._pictureBoxClock.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._pictureBoxClock.Location = new System.Drawing.Point(87, 53);
            this._pictureBoxClock.Name = "_pictureBoxClock";
            this._pictureBoxClock.Size = new System.Drawing.Size(32, 32);
            this._pictureBoxClock.TabIndex = 0;
            this._pictureBoxClock.TabStop = false;
            // 
            // _tableLayoutPanelOuter
            // 
            this._tableLayoutPanelOuter.ColumnCount = 1;
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanelOuter.Controls.Add(this._pictureBoxClock, 0, 0);
            this._tableLayoutPanelOuter.Controls.Add(this._labelWaiting, 0, 1);
            this._tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelOuter.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelOuter.Name = "_tableLayoutPanelOuter";
            this._tableLayoutPanelOuter.RowCount = 2;
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanelOuter.Size = new System.Drawing.Size(207, 177);
            this._tableLayoutPanelOuter.TabIndex = 1;
            // 
            // _labelWaiting
            // 
            this._labelWaiting.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this._labelWaiting.AutoSize = true;
            this._labelWaiting.Location = new System.Drawing.Point(72, 98);
            this._labelWaiting.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this._labelWaiting.Name = "_labelWaiting";
            this._labelWaiting.Size = new System.Drawing.Size(62, 17);
            this._labelWaiting.TabIndex = 1;
            this._labelWaiting.Text = "Warten..";
            this._labelWaiting.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this._labelWaiting.UseMnemonic = false;
            // 
            // WaitingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanelOuter);
            this.Name = "WaitingView";
            this.Size = new System.Drawing.Size(207, 177);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxClock)).EndInit();
            this._tableLayoutPanelOuter.ResumeLayout(false);
            this._tableLayoutPanelOuter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox _pictureBoxClock;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOuter;
        private System.Windows.Forms.Label _labelWaiting;
    }
}
