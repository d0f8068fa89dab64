namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Presentation
{
    partial class ResultView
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._headline = new Torderel.Framework.Windows.Controls.Headline2();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblMigratedSenders = new System.Windows.Forms.Label();
            this.countSenderMigrated = new System.Windows.Forms.Label();
            this.lblUpdatedUsers = new System.Windows.Forms.Label();
            this.countUsersChecked = new System.Windows.Forms.Label();
            this._buttonClose = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this._headline, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._buttonClose, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(251, 100);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // _headline
            // 
            this._headline.AutoSize = true;
            this._headline.Dock = System.Windows.Forms.DockStyle.Fill;
            this._headline.Location = new System.Drawing.Point(3, 0);
            this._headline.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this._headline.Name = "_headline";
            this._headline.OwnerWorkItem = null;
            this._headline.Size = new System.Drawing.Size(245, 17);
            this._headline.TabIndex = 2;
            this._headline.Text = "HeadlineTop";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.lblMigratedSenders, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.countSenderMigrated, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblUpdatedUsers, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.countUsersChecked, 1, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 25);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(245, 40);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // lblMigratedSenders
            // 
            this.lblMigratedSenders.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblMigratedSenders.AutoSize = true;
            this.lblMigratedSenders.Location = new System.Drawing.Point(3, 1);
            this.lblMigratedSenders.Name = "lblMigratedSenders";
            this.lblMigratedSenders.Size = new System.Drawing.Size(132, 17);
            this.lblMigratedSenders.TabIndex = 0;
            this.lblMigratedSenders.Text = "Migrierte Absender:";
            // 
            // countSenderMigrated
            // 
            this.countSenderMigrated.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.countSenderMigrated.AutoSize = true;
            this.countSenderMigrated.Location = new System.Drawing.Point(159, 1);
            this.countSenderMigrated.Name = "countSenderMigrated";
            this.countSenderMigrated.Size = new System.Drawing.Size(16, 17);
            this.countSenderMigrated.TabIndex = 1;
            this.countSenderMigrated.Text = "0";
            // 
            // lblUpdatedUsers
            // 
            this.lblUpdatedUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblUpdatedUsers.AutoSize = true;
            this.lblUpdatedUsers.Location = new System.Drawing.Point(3, 21);
            this.lblUpdatedUsers.Name = "lblUpdatedUsers";
            this.lblUpdatedUsers.Size = new System.Drawing.Size(150, 17);
            this.lblUpdatedUsers.TabIndex = 2;
            this.lblUpdatedUsers.Text = "Aktualisierte Benutzer:";
            // 
            // countUsersChecked
            // 
            this.countUsersChecked.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.countUsersChecked.AutoSize = true;
            this.countUsersChecked.Location = new System.Drawing.Point(159, 21);
            this.countUsersChecked.Name = "countUsersChecked";
            this.countUsersChecked.Size = new System.Drawing.Size(16, 17);
            this.countUsersChecked.TabIndex = 3;
            this.countUsersChecked.Text = "0";
            // 
            // _buttonClose
            // 
            this._buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonClose.AutoSize = true;
            this._buttonClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._buttonClose.Location = new System.Drawing.Point(195, 71);
            this._buttonClose.Name = "_buttonClose";
            this._buttonClose.Size = new System.Drawing.Size(53, 26);
            this._buttonClose.TabIndex = 4;
            this._buttonClose.Text = "Close";
            this._buttonClose.UseVisualStyleBackColor = true;
            // 
            // ResultView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ResultView";
            this.Size = new System.Drawing.Size(251, 100);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Torderel.Framework.Windows.Controls.Headline2 _headline;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblMigratedSenders;
        private System.Windows.Forms.Label countSenderMigrated;
        private System.Windows.Forms.Label lblUpdatedUsers;
        private System.Windows.Forms.Label countUsersChecked;
        private System.Windows.Forms.Button _buttonClose;
    }
}
