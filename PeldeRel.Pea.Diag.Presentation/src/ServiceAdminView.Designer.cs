namespace PeldeRel.Pea.Diag.Presentation
{
    public partial class ServiceAdminView
    {
        private System.ComponentModel.IContainer components;
        private Torderel.Framework.Windows.Forms.WindowSmartPartInfo windowSmartPartInfo1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label labelConfigServerLocal;
        private System.Windows.Forms.Label labelDatabaseLocal;
        private System.Windows.Forms.TextBox textBoxConfigServerLocal;
        private System.Windows.Forms.TextBox textBoxDatabaseLocal;
        private Torderel.Framework.Windows.Controls.ExtendedCollapsiblePanel extendedCollapsiblePanelLocalSettings;
        private System.Windows.Forms.TextBox textBoxServerNameLocal;
        private System.Windows.Forms.Label labelServerNameLocal;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBoxSystemState;
        private System.Windows.Forms.Label labelServerName;
        private System.Windows.Forms.PictureBox pictureBoxServerNameError;
        private System.Windows.Forms.TextBox textBoxCurrentCcs;
        private System.Windows.Forms.TextBox textBoxCurrentDataPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelActiveDatapath;
        private System.Windows.Forms.TextBox textBoxRemoteServer;
        private System.Windows.Forms.ToolTip toolTipFailure;
        private System.Windows.Forms.Label labelLifeTimeState;
        private System.Windows.Forms.PictureBox pictureBoxConfigurationError;
        private Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider infoProvider;
        private System.Windows.Forms.Button buttonTestConnection;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceAdminView));
            this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
            this.windowSmartPartInfo1 = new Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.labelConfigServerLocal = new System.Windows.Forms.Label();
            this.labelDatabaseLocal = new System.Windows.Forms.Label();
            this.textBoxConfigServerLocal = new System.Windows.Forms.TextBox();
            this.textBoxDatabaseLocal = new System.Windows.Forms.TextBox();
            this.extendedCollapsiblePanelLocalSettings = new Torderel.Framework.Windows.Controls.ExtendedCollapsiblePanel(166);
            this.textBoxServerNameLocal = new System.Windows.Forms.TextBox();
            this.labelServerNameLocal = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBoxConfigurationError = new System.Windows.Forms.PictureBox();
            this.labelLifeTimeState = new System.Windows.Forms.Label();
            this.pictureBoxSystemState = new System.Windows.Forms.PictureBox();
            this.labelServerName = new System.Windows.Forms.Label();
            this.pictureBoxServerNameError = new System.Windows.Forms.PictureBox();
            this.textBoxCurrentCcs = new System.Windows.Forms.TextBox();
            this.textBoxCurrentDataPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelActiveDatapath = new System.Windows.Forms.Label();
            this.textBoxRemoteServer = new System.Windows.Forms.TextBox();
            this.toolTipFailure = new System.Windows.Forms.ToolTip(this.components);
            this.buttonTestConnection = new System.Windows.Forms.Button();
            this.extendedCollapsiblePanelLocalSettings.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConfigurationError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSystemState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxServerNameError)).BeginInit();
            this.SuspendLayout();
            // 
            // windowSmartPartInfo1
            // 
            this.windowSmartPartInfo1.AcceptButton = null;
            this.windowSmartPartInfo1.CancelButton = null;
            this.windowSmartPartInfo1.Description = "";
            this.windowSmartPartInfo1.Title = "Serverstatus";
            this.infoProvider.Items.Add(this.windowSmartPartInfo1);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Multiselect = true;
            // 
            // labelConfigServerLocal
            // 
            this.labelConfigServerLocal.AutoSize = true;
            this.labelConfigServerLocal.Location = new System.Drawing.Point(28, 120);
            this.labelConfigServerLocal.Name = "labelConfigServerLocal";
            this.labelConfigServerLocal.Size = new System.Drawing.Size(106, 13);
            this.labelConfigServerLocal.TabIndex = 25;
            this.labelConfigServerLocal.Text = "Konfigurationsserver:";
            // 
            // labelDatabaseLocal
            // 
            this.labelDatabaseLocal.AutoSize = true;
            this.labelDatabaseLocal.Location = new System.Drawing.Point(28, 85);
            this.labelDatabaseLocal.Name = "labelDatabaseLocal";
            this.labelDatabaseLocal.Size = new System.Drawing.Size(63, 13);
            this.labelDatabaseLocal.TabIndex = 30;
            this.labelDatabaseLocal.Text = "Datenbank:";
            // 
            // textBoxConfigServerLocal
            // 
            this.textBoxConfigServerLocal.BackColor = System.Drawing.SystemColors.ControlLight;
            this.textBoxConfigServerLocal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxConfigServerLocal.Location = new System.Drawing.Point(158, 117);
            this.textBoxConfigServerLocal.Name = "textBoxConfigServerLocal";
            this.textBoxConfigServerLocal.ReadOnly = true;
            this.textBoxConfigServerLocal.Size = new System.Drawing.Size(483, 20);
            this.textBoxConfigServerLocal.TabIndex = 27;
            // 
            // textBoxDatabaseLocal
            // 
            this.textBoxDatabaseLocal.BackColor = System.Drawing.SystemColors.ControlLight;
            this.textBoxDatabaseLocal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxDatabaseLocal.Location = new System.Drawing.Point(158, 82);
            this.textBoxDatabaseLocal.Name = "textBoxDatabaseLocal";
            this.textBoxDatabaseLocal.ReadOnly = true;
            this.textBoxDatabaseLocal.Size = new System.Drawing.Size(483, 20);
            this.textBoxDatabaseLocal.TabIndex = 26;
            // 
            // extendedCollapsiblePanelLocalSettings
            // 
            this.extendedCollapsiblePanelLocalSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.extendedCollapsiblePanelLocalSettings.BackColor = System.Drawing.Color.Transparent;
            this.extendedCollapsiblePanelLocalSettings.Caption = "Lokale Einstellungen";
            this.extendedCollapsiblePanelLocalSettings.CaptionGradient.End = System.Drawing.Color.FromArgb(206, 207, 206);
            this.extendedCollapsiblePanelLocalSettings.CaptionGradient.Start = System.Drawing.Color.FromArgb(206, 207, 206);
            this.extendedCollapsiblePanelLocalSettings.Controls.Add(this.textBoxServerNameLocal);
            this.extendedCollapsiblePanelLocalSettings.Controls.Add(this.labelServerNameLocal);
            this.extendedCollapsiblePanelLocalSettings.Controls.Add(this.textBoxDatabaseLocal);
            this.extendedCollapsiblePanelLocalSettings.Controls.Add(this.textBoxConfigServerLocal);
            this.extendedCollapsiblePanelLocalSettings.Controls.Add(this.labelDatabaseLocal);
            this.extendedCollapsiblePanelLocalSettings.Controls.Add(this.labelConfigServerLocal);
            this.extendedCollapsiblePanelLocalSettings.CurveRadius = 1;
            this.extendedCollapsiblePanelLocalSettings.ForeColor = System.Drawing.SystemColors.WindowText;
            this.extendedCollapsiblePanelLocalSettings.ImageItems.ExtendedImageSet = null;
            this.extendedCollapsiblePanelLocalSettings.Location = new System.Drawing.Point(13, 203);
            this.extendedCollapsiblePanelLocalSettings.Name = "extendedCollapsiblePanelLocalSettings";
            this.extendedCollapsiblePanelLocalSettings.PanelGradient.End = System.Drawing.Color.White;
            this.extendedCollapsiblePanelLocalSettings.PanelGradient.Start = System.Drawing.Color.White;
            this.extendedCollapsiblePanelLocalSettings.PanelStyle = Torderel.Framework.Windows.Controls.ExtendedCollapsiblePanelStyle.Default;
            this.extendedCollapsiblePanelLocalSettings.Size = new System.Drawing.Size(682, 166);
            this.extendedCollapsiblePanelLocalSettings.TabIndex = 37;
            this.extendedCollapsiblePanelLocalSettings.TextColors.Background = System.Drawing.SystemColors.ControlText;
            this.extendedCollapsiblePanelLocalSettings.TextColors.Foreground = System.Drawing.SystemColors.ControlText;
            this.extendedCollapsiblePanelLocalSettings.TextHighlightColors.Background = System.Drawing.SystemColors.ControlText;
            this.extendedCollapsiblePanelLocalSettings.TextHighlightColors.Foreground = System.Drawing.SystemColors.ControlText;
            this.extendedCollapsiblePanelLocalSettings.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // textBoxServerNameLocal
            // 
            this.textBoxServerNameLocal.BackColor = System.Drawing.SystemColors.ControlLight;
            this.textBoxServerNameLocal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxServerNameLocal.Location = new System.Drawing.Point(158, 47);
            this.textBoxServerNameLocal.Name = "textBoxServerNameLocal";
            this.textBoxServerNameLocal.ReadOnly = true;
            this.textBoxServerNameLocal.Size = new System.Drawing.Size(483, 20);
            this.textBoxServerNameLocal.TabIndex = 32;
            // 
            // labelServerNameLocal
            // 
            this.labelServerNameLocal.AutoSize = true;
            this.labelServerNameLocal.Location = new System.Drawing.Point(28, 50);
            this.labelServerNameLocal.Name = "labelServerNameLocal";
            this.labelServerNameLocal.Size = new System.Drawing.Size(41, 13);
            this.labelServerNameLocal.TabIndex = 31;
            this.labelServerNameLocal.Text = "Server:";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.buttonTestConnection);
            this.panel1.Controls.Add(this.pictureBoxConfigurationError);
            this.panel1.Controls.Add(this.labelLifeTimeState);
            this.panel1.Controls.Add(this.pictureBoxSystemState);
            this.panel1.Controls.Add(this.labelServerName);
            this.panel1.Controls.Add(this.pictureBoxServerNameError);
            this.panel1.Controls.Add(this.textBoxCurrentCcs);
            this.panel1.Controls.Add(this.textBoxCurrentDataPath);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.labelActiveDatapath);
            this.panel1.Controls.Add(this.textBoxRemoteServer);
            this.panel1.Location = new System.Drawing.Point(13, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(682, 184);
            this.panel1.TabIndex = 38;
            // 
            // pictureBoxConfigurationError
            // 
            this.pictureBoxConfigurationError.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxConfigurationError.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxConfigurationError.Image")));
            this.pictureBoxConfigurationError.Location = new System.Drawing.Point(641, 55);
            this.pictureBoxConfigurationError.Name = "pictureBoxConfigurationError";
            this.pictureBoxConfigurationError.Size = new System.Drawing.Size(23, 35);
            this.pictureBoxConfigurationError.TabIndex = 53;
            this.pictureBoxConfigurationError.TabStop = false;
            this.toolTipFailure.SetToolTip(this.pictureBoxConfigurationError, "Failure");
            this.pictureBoxConfigurationError.Visible = false;
            // 
            // labelLifeTimeState
            // 
            this.labelLifeTimeState.AutoSize = true;
            this.labelLifeTimeState.Location = new System.Drawing.Point(155, 155);
            this.labelLifeTimeState.Name = "labelLifeTimeState";
            this.labelLifeTimeState.Size = new System.Drawing.Size(94, 13);
            this.labelLifeTimeState.TabIndex = 51;
            this.labelLifeTimeState.Text = "labelLifeTimeState";
            this.labelLifeTimeState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxSystemState
            // 
            this.pictureBoxSystemState.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxSystemState.Location = new System.Drawing.Point(133, 154);
            this.pictureBoxSystemState.Name = "pictureBoxSystemState";
            this.pictureBoxSystemState.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxSystemState.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxSystemState.TabIndex = 49;
            this.pictureBoxSystemState.TabStop = false;
            // 
            // labelServerName
            // 
            this.labelServerName.AutoSize = true;
            this.labelServerName.Location = new System.Drawing.Point(27, 16);
            this.labelServerName.Name = "labelServerName";
            this.labelServerName.Size = new System.Drawing.Size(41, 13);
            this.labelServerName.TabIndex = 48;
            this.labelServerName.Text = "Server:";
            // 
            // pictureBoxServerNameError
            // 
            this.pictureBoxServerNameError.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxServerNameError.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxServerNameError.Image")));
            this.pictureBoxServerNameError.Location = new System.Drawing.Point(648, 15);
            this.pictureBoxServerNameError.Name = "pictureBoxServerNameError";
            this.pictureBoxServerNameError.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxServerNameError.TabIndex = 46;
            this.pictureBoxServerNameError.TabStop = false;
            this.pictureBoxServerNameError.Visible = false;
            // 
            // textBoxCurrentCcs
            // 
            this.textBoxCurrentCcs.BackColor = System.Drawing.SystemColors.ControlLight;
            this.textBoxCurrentCcs.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxCurrentCcs.Location = new System.Drawing.Point(157, 79);
            this.textBoxCurrentCcs.Name = "textBoxCurrentCcs";
            this.textBoxCurrentCcs.ReadOnly = true;
            this.textBoxCurrentCcs.Size = new System.Drawing.Size(484, 20);
            this.textBoxCurrentCcs.TabIndex = 42;
            // 
            // textBoxCurrentDataPath
            // 
            this.textBoxCurrentDataPath.BackColor = System.Drawing.SystemColors.ControlLight;
            this.textBoxCurrentDataPath.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxCurrentDataPath.Location = new System.Drawing.Point(157, 46);
            this.textBoxCurrentDataPath.Name = "textBoxCurrentDataPath";
            this.textBoxCurrentDataPath.ReadOnly = true;
            this.textBoxCurrentDataPath.Size = new System.Drawing.Size(484, 20);
            this.textBoxCurrentDataPath.TabIndex = 41;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 82);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 39;
            this.label2.Text = "Konfigurationsserver:";
            // 
            // labelActiveDatapath
            // 
            this.labelActiveDatapath.AutoSize = true;
            this.labelActiveDatapath.Location = new System.Drawing.Point(27, 49);
            this.labelActiveDatapath.Name = "labelActiveDatapath";
            this.labelActiveDatapath.Size = new System.Drawing.Size(63, 13);
            this.labelActiveDatapath.TabIndex = 40;
            this.labelActiveDatapath.Text = "Datenbank:";
            // 
            // textBoxRemoteServer
            // 
            this.textBoxRemoteServer.Location = new System.Drawing.Point(157, 13);
            this.textBoxRemoteServer.Name = "textBoxRemoteServer";
            this.textBoxRemoteServer.Size = new System.Drawing.Size(484, 20);
            this.textBoxRemoteServer.TabIndex = 38;
            // 
            // buttonTestConnection
            // 
            this.buttonTestConnection.Location = new System.Drawing.Point(157, 112);
            this.buttonTestConnection.Name = "buttonTestConnection";
            this.buttonTestConnection.Size = new System.Drawing.Size(138, 23);
            this.buttonTestConnection.TabIndex = 54;
            this.buttonTestConnection.Text = "Verbindung testen";
            this.buttonTestConnection.UseVisualStyleBackColor = true;
            this.buttonTestConnection.Click += new System.EventHandler(this.buttonTestConnection_Click);
            // 
            // ServiceAdminView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.extendedCollapsiblePanelLocalSettings);
            this.Controls.Add(this.panel1);
            this.Name = "ServiceAdminView";
            this.Size = new System.Drawing.Size(698, 551);
            this.extendedCollapsiblePanelLocalSettings.ResumeLayout(false);
            this.extendedCollapsiblePanelLocalSettings.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConfigurationError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSystemState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxServerNameError)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
