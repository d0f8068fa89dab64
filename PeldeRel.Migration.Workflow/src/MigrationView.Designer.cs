namespace PeldeRel.Migration.Workflow
{
	partial class MigrationView
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
			this.windowSmartPartInfo1 = new Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.tableLayoutPanelScroll = new System.Windows.Forms.TableLayoutPanel();
			this.extendedTextBoxRevisionen = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.btImportIndex = new System.Windows.Forms.Button();
			this.btExportIndex = new System.Windows.Forms.Button();
			this.btExportClients = new System.Windows.Forms.Button();
			this.btExportDocuments = new System.Windows.Forms.Button();
			this.extendedTextBoxDokumente = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.extendedTextBoxTime = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this.buttonImportKnigge = new System.Windows.Forms.Button();
			this.btExportDatenqualitaet = new System.Windows.Forms.Button();
			this.btImportDatenqualitaet = new System.Windows.Forms.Button();
			this.tableLayoutPanelOptions = new System.Windows.Forms.TableLayoutPanel();
			this.cbUnternehmen = new System.Windows.Forms.CheckBox();
			this.cbAnnotations = new System.Windows.Forms.CheckBox();
			this.labelUnternehmen = new System.Windows.Forms.Label();
			this.checkBoxCreateTasks = new System.Windows.Forms.CheckBox();
			this.checkBoxDontDeleteMediaFiles = new System.Windows.Forms.CheckBox();
			this.lblTimeout = new System.Windows.Forms.Label();
			this.tbTimeout = new System.Windows.Forms.TextBox();
			this.cbExportRevisions = new System.Windows.Forms.CheckBox();
			this.cbExportFiles = new System.Windows.Forms.CheckBox();
			this.cbArchiv = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbIdArchive = new System.Windows.Forms.TextBox();
			this.cbDeleteIndex = new System.Windows.Forms.CheckBox();
			this.cbClearDeleted = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbCount = new System.Windows.Forms.TextBox();
			this.cbBeleg = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tbIdBeleg = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.tbPaketId = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tbParallelitaet = new System.Windows.Forms.TextBox();
			this.cbDatenqualitaetAndLogbook = new System.Windows.Forms.CheckBox();
			this.cbNachtrafo = new System.Windows.Forms.CheckBox();
			this.checkBoxDontDeleteMediaDataFiles = new System.Windows.Forms.CheckBox();
			this.cbMigrateDocumentsWithBlackmarker = new System.Windows.Forms.CheckBox();
			this.cbKammer = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.tbIdKammer = new System.Windows.Forms.TextBox();
			this.tbUnternehmen = new System.Windows.Forms.TextBox();
			this.buttonResetImportPath = new System.Windows.Forms.Button();
			this.btExportFiles = new System.Windows.Forms.Button();
			this.btExportDeleted = new System.Windows.Forms.Button();
			this.btImportDeleted = new System.Windows.Forms.Button();
			this.buttonOpenLogPath = new System.Windows.Forms.Button();
			this.buttonOpenImportFolder = new System.Windows.Forms.Button();
			this.btImportDocuments = new System.Windows.Forms.Button();
			this.labelSummary = new System.Windows.Forms.Label();
			this.buttonOpenMissingDocList = new System.Windows.Forms.Button();
			this.btSaveSettings = new System.Windows.Forms.Button();
			this.btnExportImportDeltaDocuments = new System.Windows.Forms.Button();
			this.btnExportImportSingleDocument = new System.Windows.Forms.Button();
			this.btnExportImportSingleBeleg = new System.Windows.Forms.Button();
			this.btnExportImportSingleBo = new System.Windows.Forms.Button();
			this.btImportClients = new System.Windows.Forms.Button();
			this.progressBar2 = new System.Windows.Forms.ProgressBar();
			this.btErweitert = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
			this.buttonPause = new System.Windows.Forms.Button();
			this.btnNachtrafo = new System.Windows.Forms.Button();
			this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelHeader = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelScroll.SuspendLayout();
			this.tableLayoutPanelOptions.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			this.tableLayoutPanelMain.SuspendLayout();
			this.tableLayoutPanelHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// windowSmartPartInfo1
			// 
			this.windowSmartPartInfo1.AcceptButton = this.buttonOK;
			this.windowSmartPartInfo1.CancelButton = this.buttonCancel;
			this.windowSmartPartInfo1.Description = "";
			this.windowSmartPartInfo1.MaximizeBox = false;
			this.windowSmartPartInfo1.Modal = true;
			this.windowSmartPartInfo1.ShowIcon = false;
			this.windowSmartPartInfo1.ShowInTaskbar = false;
			this.windowSmartPartInfo1.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.windowSmartPartInfo1.Title = "Migration";
			this.infoProvider.Items.Add(this.windowSmartPartInfo1);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(0, 0);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(0, 0);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.SystemColors.Control;
			this.tableLayoutPanelHeader.SetColumnSpan(this.button1, 3);
			this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button1.Location = new System.Drawing.Point(3, 3);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(757, 34);
			this.button1.TabIndex = 0;
			this.button1.Text = "Migration Starten";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.btStartMigration_Click);
			// 
			// tableLayoutPanelScroll
			// 
			this.tableLayoutPanelScroll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.tableLayoutPanelScroll.AutoScroll = true;
			this.tableLayoutPanelScroll.ColumnCount = 3;
			this.tableLayoutPanelScroll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.66994F));
			this.tableLayoutPanelScroll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 56.13837F));
			this.tableLayoutPanelScroll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.19168F));
			this.tableLayoutPanelScroll.Controls.Add(this.extendedTextBoxRevisionen, 2, 17);
			this.tableLayoutPanelScroll.Controls.Add(this.btImportIndex, 2, 3);
			this.tableLayoutPanelScroll.Controls.Add(this.btExportIndex, 0, 3);
			this.tableLayoutPanelScroll.Controls.Add(this.btExportClients, 0, 4);
			this.tableLayoutPanelScroll.Controls.Add(this.btExportDocuments, 0, 5);
			this.tableLayoutPanelScroll.Controls.Add(this.extendedTextBoxDokumente, 0, 17);
			this.tableLayoutPanelScroll.Controls.Add(this.extendedTextBoxTime, 1, 17);
			this.tableLayoutPanelScroll.Controls.Add(this.buttonImportKnigge, 2, 9);
			this.tableLayoutPanelScroll.Controls.Add(this.btExportDatenqualitaet, 0, 7);
			this.tableLayoutPanelScroll.Controls.Add(this.btImportDatenqualitaet, 2, 7);
			this.tableLayoutPanelScroll.Controls.Add(this.tableLayoutPanelOptions, 1, 3);
			this.tableLayoutPanelScroll.Controls.Add(this.buttonResetImportPath, 0, 16);
			this.tableLayoutPanelScroll.Controls.Add(this.btExportFiles, 0, 6);
			this.tableLayoutPanelScroll.Controls.Add(this.btExportDeleted, 0, 8);
			this.tableLayoutPanelScroll.Controls.Add(this.btImportDeleted, 2, 8);
			this.tableLayoutPanelScroll.Controls.Add(this.buttonOpenLogPath, 1, 15);
			this.tableLayoutPanelScroll.Controls.Add(this.buttonOpenImportFolder, 0, 15);
			this.tableLayoutPanelScroll.Controls.Add(this.btImportDocuments, 2, 6);
			this.tableLayoutPanelScroll.Controls.Add(this.labelSummary, 0, 14);
			this.tableLayoutPanelScroll.Controls.Add(this.buttonOpenMissingDocList, 2, 15);
			this.tableLayoutPanelScroll.Controls.Add(this.btSaveSettings, 0, 9);
			this.tableLayoutPanelScroll.Controls.Add(this.btnExportImportDeltaDocuments, 0, 13);
			this.tableLayoutPanelScroll.Controls.Add(this.btnExportImportSingleDocument, 2, 10);
			this.tableLayoutPanelScroll.Controls.Add(this.btnExportImportSingleBeleg, 2, 11);
			this.tableLayoutPanelScroll.Controls.Add(this.btnExportImportSingleBo, 2, 12);
			this.tableLayoutPanelScroll.Controls.Add(this.btImportClients, 2, 4);
			this.tableLayoutPanelScroll.Location = new System.Drawing.Point(3, 123);
			this.tableLayoutPanelScroll.Name = "tableLayoutPanelScroll";
			this.tableLayoutPanelScroll.RowCount = 20;
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelScroll.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelScroll.Size = new System.Drawing.Size(763, 764);
			this.tableLayoutPanelScroll.TabIndex = 1;
			// 
			// extendedTextBoxRevisionen
			// 
			this.extendedTextBoxRevisionen.Caption = "Revisionen:";
			this.extendedTextBoxRevisionen.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Top;
			this.extendedTextBoxRevisionen.CaptionWidth = 65;
			this.extendedTextBoxRevisionen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedTextBoxRevisionen.Location = new System.Drawing.Point(588, 553);
			this.extendedTextBoxRevisionen.Name = "extendedTextBoxRevisionen";
			this.extendedTextBoxRevisionen.Size = new System.Drawing.Size(172, 22);
			this.extendedTextBoxRevisionen.TabIndex = 18;
			this.extendedTextBoxRevisionen.TabStop = false;
			// 
			// btImportIndex
			// 
			this.btImportIndex.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btImportIndex.Location = new System.Drawing.Point(588, 3);
			this.btImportIndex.Name = "btImportIndex";
			this.btImportIndex.Size = new System.Drawing.Size(172, 34);
			this.btImportIndex.TabIndex = 23;
			this.btImportIndex.Text = "Import Ablagerahmen";
			this.btImportIndex.UseVisualStyleBackColor = true;
			this.btImportIndex.Click += new System.EventHandler(this.btImportIndex_Click);
			// 
			// btExportIndex
			// 
			this.btExportIndex.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btExportIndex.Location = new System.Drawing.Point(3, 3);
			this.btExportIndex.Name = "btExportIndex";
			this.btExportIndex.Size = new System.Drawing.Size(151, 34);
			this.btExportIndex.TabIndex = 4;
			this.btExportIndex.Text = "Export Ablagerahmen";
			this.btExportIndex.UseVisualStyleBackColor = true;
			this.btExportIndex.Click += new System.EventHandler(this.btExportIndex_Click);
			// 
			// btExportClients
			// 
			this.btExportClients.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btExportClients.Location = new System.Drawing.Point(3, 43);
			this.btExportClients.Name = "btExportClients";
			this.btExportClients.Size = new System.Drawing.Size(151, 34);
			this.btExportClients.TabIndex = 5;
			this.btExportClients.Text = "Export Mandanten";
			this.btExportClients.UseVisualStyleBackColor = true;
			this.btExportClients.Click += new System.EventHandler(this.btExportClients_Click);
			// 
			// btExportDocuments
			// 
			this.btExportDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btExportDocuments.Location = new System.Drawing.Point(3, 83);
			this.btExportDocuments.Name = "btExportDocuments";
			this.btExportDocuments.Size = new System.Drawing.Size(151, 34);
			this.btExportDocuments.TabIndex = 6;
			this.btExportDocuments.Text = "Export Dokumente";
			this.btExportDocuments.UseVisualStyleBackColor = true;
			this.btExportDocuments.Click += new System.EventHandler(this.btExportDocuments_Click);
			// 
			// extendedTextBoxDokumente
			// 
			this.extendedTextBoxDokumente.Caption = "Dokumente:";
			this.extendedTextBoxDokumente.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Top;
			this.extendedTextBoxDokumente.CaptionWidth = 65;
			this.extendedTextBoxDokumente.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedTextBoxDokumente.Location = new System.Drawing.Point(3, 553);
			this.extendedTextBoxDokumente.Name = "extendedTextBoxDokumente";
			this.extendedTextBoxDokumente.Size = new System.Drawing.Size(151, 22);
			this.extendedTextBoxDokumente.TabIndex = 16;
			this.extendedTextBoxDokumente.TabStop = false;
			// 
			// extendedTextBoxTime
			// 
			this.extendedTextBoxTime.Caption = "Dokumente/h:";
			this.extendedTextBoxTime.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Top;
			this.extendedTextBoxTime.CaptionWidth = 65;
			this.extendedTextBoxTime.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extendedTextBoxTime.Location = new System.Drawing.Point(160, 553);
			this.extendedTextBoxTime.Name = "extendedTextBoxTime";
			this.extendedTextBoxTime.Size = new System.Drawing.Size(422, 22);
			this.extendedTextBoxTime.TabIndex = 17;
			this.extendedTextBoxTime.TabStop = false;
			// 
			// buttonImportKnigge
			// 
			this.buttonImportKnigge.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonImportKnigge.Location = new System.Drawing.Point(588, 243);
			this.buttonImportKnigge.Name = "buttonImportKnigge";
			this.buttonImportKnigge.Size = new System.Drawing.Size(172, 34);
			this.buttonImportKnigge.TabIndex = 28;
			this.buttonImportKnigge.Text = "Knigge importieren";
			this.buttonImportKnigge.UseVisualStyleBackColor = true;
			this.buttonImportKnigge.Click += new System.EventHandler(this.buttonImportKnigge_Click);
			// 
			// btExportDatenqualitaet
			// 
			this.btExportDatenqualitaet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btExportDatenqualitaet.Location = new System.Drawing.Point(3, 163);
			this.btExportDatenqualitaet.Name = "btExportDatenqualitaet";
			this.btExportDatenqualitaet.Size = new System.Drawing.Size(151, 34);
			this.btExportDatenqualitaet.TabIndex = 8;
			this.btExportDatenqualitaet.Text = "Export Datenqualität";
			this.btExportDatenqualitaet.UseVisualStyleBackColor = true;
			this.btExportDatenqualitaet.Click += new System.EventHandler(this.btExportDatenqualitaet_Click);
			// 
			// btImportDatenqualitaet
			// 
			this.btImportDatenqualitaet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btImportDatenqualitaet.Location = new System.Drawing.Point(588, 163);
			this.btImportDatenqualitaet.Name = "btImportDatenqualitaet";
			this.btImportDatenqualitaet.Size = new System.Drawing.Size(172, 34);
			this.btImportDatenqualitaet.TabIndex = 26;
			this.btImportDatenqualitaet.Text = "Import Datenqualität";
			this.btImportDatenqualitaet.UseVisualStyleBackColor = true;
			this.btImportDatenqualitaet.Click += new System.EventHandler(this.btImportDatenqualitaet_Click);
			// 
			// tableLayoutPanelOptions
			// 
			this.tableLayoutPanelOptions.AutoSize = true;
			this.tableLayoutPanelOptions.ColumnCount = 4;
			this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.06266F));
			this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.06266F));
			this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.06266F));
			this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.81203F));
			this.tableLayoutPanelOptions.Controls.Add(this.cbUnternehmen, 3, 4);
			this.tableLayoutPanelOptions.Controls.Add(this.cbAnnotations, 0, 19);
			this.tableLayoutPanelOptions.Controls.Add(this.labelUnternehmen, 3, 5);
			this.tableLayoutPanelOptions.Controls.Add(this.checkBoxCreateTasks, 0, 18);
			this.tableLayoutPanelOptions.Controls.Add(this.checkBoxDontDeleteMediaFiles, 0, 14);
			this.tableLayoutPanelOptions.Controls.Add(this.lblTimeout, 1, 8);
			this.tableLayoutPanelOptions.Controls.Add(this.tbTimeout, 1, 9);
			this.tableLayoutPanelOptions.Controls.Add(this.cbExportRevisions, 0, 13);
			this.tableLayoutPanelOptions.Controls.Add(this.cbExportFiles, 0, 12);
			this.tableLayoutPanelOptions.Controls.Add(this.cbArchiv, 0, 4);
			this.tableLayoutPanelOptions.Controls.Add(this.label1, 0, 5);
			this.tableLayoutPanelOptions.Controls.Add(this.tbIdArchive, 0, 6);
			this.tableLayoutPanelOptions.Controls.Add(this.cbDeleteIndex, 0, 0);
			this.tableLayoutPanelOptions.Controls.Add(this.cbClearDeleted, 0, 1);
			this.tableLayoutPanelOptions.Controls.Add(this.label2, 1, 10);
			this.tableLayoutPanelOptions.Controls.Add(this.tbCount, 1, 11);
			this.tableLayoutPanelOptions.Controls.Add(this.cbBeleg, 1, 4);
			this.tableLayoutPanelOptions.Controls.Add(this.label4, 1, 5);
			this.tableLayoutPanelOptions.Controls.Add(this.tbIdBeleg, 1, 6);
			this.tableLayoutPanelOptions.Controls.Add(this.label5, 0, 8);
			this.tableLayoutPanelOptions.Controls.Add(this.tbPaketId, 0, 9);
			this.tableLayoutPanelOptions.Controls.Add(this.label3, 0, 10);
			this.tableLayoutPanelOptions.Controls.Add(this.tbParallelitaet, 0, 11);
			this.tableLayoutPanelOptions.Controls.Add(this.cbDatenqualitaetAndLogbook, 0, 15);
			this.tableLayoutPanelOptions.Controls.Add(this.cbNachtrafo, 0, 2);
			this.tableLayoutPanelOptions.Controls.Add(this.checkBoxDontDeleteMediaDataFiles, 0, 17);
			this.tableLayoutPanelOptions.Controls.Add(this.cbMigrateDocumentsWithBlackmarker, 0, 16);
			this.tableLayoutPanelOptions.Controls.Add(this.cbKammer, 2, 4);
			this.tableLayoutPanelOptions.Controls.Add(this.label6, 2, 5);
			this.tableLayoutPanelOptions.Controls.Add(this.tbIdKammer, 2, 6);
			this.tableLayoutPanelOptions.Controls.Add(this.tbUnternehmen, 3, 6);
			this.tableLayoutPanelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelOptions.Location = new System.Drawing.Point(160, 3);
			this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
			this.tableLayoutPanelOptions.RowCount = 21;
			this.tableLayoutPanelScroll.SetRowSpan(this.tableLayoutPanelOptions, 10);
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
			this.tableLayoutPanelOptions.Size = new System.Drawing.Size(422, 400);
			this.tableLayoutPanelOptions.TabIndex = 9;
			// 
			// cbUnternehmen
			// 
			this.cbUnternehmen.AutoSize = true;
			this.cbUnternehmen.Checked = true;
			this.cbUnternehmen.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbUnternehmen.Location = new System.Drawing.Point(318, 82);
			this.cbUnternehmen.Name = "cbUnternehmen";
			this.cbUnternehmen.Size = new System.Drawing.Size(101, 17);
			this.cbUnternehmen.TabIndex = 14;
			this.cbUnternehmen.Text = "I_UNTERNEHMEN";
			this.cbUnternehmen.UseVisualStyleBackColor = true;
			// 
			// cbAnnotations
			// 
			this.cbAnnotations.AutoSize = true;
			this.cbAnnotations.Checked = true;
			this.cbAnnotations.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tableLayoutPanelOptions.SetColumnSpan(this.cbAnnotations, 2);
			this.cbAnnotations.Location = new System.Drawing.Point(3, 385);
			this.cbAnnotations.Name = "cbAnnotations";
			this.cbAnnotations.Size = new System.Drawing.Size(151, 17);
			this.cbAnnotations.TabIndex = 42;
			this.cbAnnotations.Text = "Annotationen übernehmen";
			this.cbAnnotations.UseVisualStyleBackColor = true;
			// 
			// labelUnternehmen
			// 
			this.labelUnternehmen.AutoSize = true;
			this.labelUnternehmen.Location = new System.Drawing.Point(318, 102);
			this.labelUnternehmen.Name = "labelUnternehmen";
			this.labelUnternehmen.Size = new System.Drawing.Size(69, 13);
			this.labelUnternehmen.TabIndex = 26;
			this.labelUnternehmen.Text = "Akt. ID Unter";
			// 
			// checkBoxCreateTasks
			// 
			this.checkBoxCreateTasks.AutoSize = true;
			this.tableLayoutPanelOptions.SetColumnSpan(this.checkBoxCreateTasks, 2);
			this.checkBoxCreateTasks.Location = new System.Drawing.Point(3, 362);
			this.checkBoxCreateTasks.Name = "checkBoxCreateTasks";
			this.checkBoxCreateTasks.Size = new System.Drawing.Size(113, 17);
			this.checkBoxCreateTasks.TabIndex = 41;
			this.checkBoxCreateTasks.Text = "Aufgaben anlegen";
			this.checkBoxCreateTasks.UseVisualStyleBackColor = true;
			// 
			// checkBoxDontDeleteMediaFiles
			// 
			this.checkBoxDontDeleteMediaFiles.AutoSize = true;
			this.checkBoxDontDeleteMediaFiles.Checked = true;
			this.checkBoxDontDeleteMediaFiles.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tableLayoutPanelOptions.SetColumnSpan(this.checkBoxDontDeleteMediaFiles, 2);
			this.checkBoxDontDeleteMediaFiles.Location = new System.Drawing.Point(3, 270);
			this.checkBoxDontDeleteMediaFiles.Name = "checkBoxDontDeleteMediaFiles";
			this.checkBoxDontDeleteMediaFiles.Size = new System.Drawing.Size(166, 17);
			this.checkBoxDontDeleteMediaFiles.TabIndex = 22;
			this.checkBoxDontDeleteMediaFiles.Text = "Exportierte Files nicht löschen";
			this.checkBoxDontDeleteMediaFiles.UseVisualStyleBackColor = true;
			// 
			// lblTimeout
			// 
			this.lblTimeout.AutoSize = true;
			this.lblTimeout.Location = new System.Drawing.Point(108, 144);
			this.lblTimeout.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.lblTimeout.Name = "lblTimeout";
			this.lblTimeout.Size = new System.Drawing.Size(45, 13);
			this.lblTimeout.TabIndex = 32;
			this.lblTimeout.Text = "Timeout";
			// 
			// tbTimeout
			// 
			this.tbTimeout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbTimeout.Location = new System.Drawing.Point(108, 160);
			this.tbTimeout.Name = "tbTimeout";
			this.tbTimeout.Size = new System.Drawing.Size(99, 20);
			this.tbTimeout.TabIndex = 17;
			this.tbTimeout.Text = "1";
			// 
			// cbExportRevisions
			// 
			this.cbExportRevisions.AutoSize = true;
			this.cbExportRevisions.Checked = true;
			this.cbExportRevisions.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tableLayoutPanelOptions.SetColumnSpan(this.cbExportRevisions, 2);
			this.cbExportRevisions.Location = new System.Drawing.Point(3, 247);
			this.cbExportRevisions.Name = "cbExportRevisions";
			this.cbExportRevisions.Size = new System.Drawing.Size(134, 17);
			this.cbExportRevisions.TabIndex = 21;
			this.cbExportRevisions.Text = "Revisionen exportieren";
			this.cbExportRevisions.UseVisualStyleBackColor = true;
			// 
			// cbExportFiles
			// 
			this.cbExportFiles.AutoSize = true;
			this.cbExportFiles.Checked = true;
			this.cbExportFiles.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tableLayoutPanelOptions.SetColumnSpan(this.cbExportFiles, 2);
			this.cbExportFiles.Location = new System.Drawing.Point(3, 225);
			this.cbExportFiles.Name = "cbExportFiles";
			this.cbExportFiles.Size = new System.Drawing.Size(136, 16);
			this.cbExportFiles.TabIndex = 20;
			this.cbExportFiles.Text = "Dokumente exportieren";
			this.cbExportFiles.UseVisualStyleBackColor = true;
			// 
			// cbArchiv
			// 
			this.cbArchiv.AutoSize = true;
			this.cbArchiv.Checked = true;
			this.cbArchiv.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbArchiv.Location = new System.Drawing.Point(3, 82);
			this.cbArchiv.Name = "cbArchiv";
			this.cbArchiv.Size = new System.Drawing.Size(75, 17);
			this.cbArchiv.TabIndex = 12;
			this.cbArchiv.Text = "I_ARCHIV";
			this.cbArchiv.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Location = new System.Drawing.Point(3, 102);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(99, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Akt. ID Archive";
			// 
			// tbIdArchive
			// 
			this.tbIdArchive.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbIdArchive.Location = new System.Drawing.Point(3, 118);
			this.tbIdArchive.Name = "tbIdArchive";
			this.tbIdArchive.Size = new System.Drawing.Size(99, 20);
			this.tbIdArchive.TabIndex = 13;
			this.tbIdArchive.Text = "1";
			// 
			// cbDeleteIndex
			// 
			this.cbDeleteIndex.AutoSize = true;
			this.cbDeleteIndex.Checked = true;
			this.cbDeleteIndex.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tableLayoutPanelOptions.SetColumnSpan(this.cbDeleteIndex, 2);
			this.cbDeleteIndex.Location = new System.Drawing.Point(3, 3);
			this.cbDeleteIndex.Name = "cbDeleteIndex";
			this.cbDeleteIndex.Size = new System.Drawing.Size(204, 17);
			this.cbDeleteIndex.TabIndex = 10;
			this.cbDeleteIndex.Text = "Ablagerahmen leeren (für Bereich Mandant)";
			this.cbDeleteIndex.UseVisualStyleBackColor = true;
			// 
			// cbClearDeleted
			// 
			this.cbClearDeleted.AutoSize = true;
			this.tableLayoutPanelOptions.SetColumnSpan(this.cbClearDeleted, 2);
			this.cbClearDeleted.Location = new System.Drawing.Point(3, 26);
			this.cbClearDeleted.Name = "cbClearDeleted";
			this.cbClearDeleted.Size = new System.Drawing.Size(118, 17);
			this.cbClearDeleted.TabIndex = 11;
			this.cbClearDeleted.Text = "Löschtabelle leeren";
			this.cbClearDeleted.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(108, 183);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Block Größe";
			// 
			// tbCount
			// 
			this.tbCount.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbCount.Location = new System.Drawing.Point(108, 199);
			this.tbCount.Name = "tbCount";
			this.tbCount.Size = new System.Drawing.Size(99, 20);
			this.tbCount.TabIndex = 19;
			this.tbCount.Text = "1000";
			// 
			// cbBeleg
			// 
			this.cbBeleg.AutoSize = true;
			this.cbBeleg.Checked = true;
			this.cbBeleg.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbBeleg.Location = new System.Drawing.Point(108, 82);
			this.cbBeleg.Name = "cbBeleg";
			this.cbBeleg.Size = new System.Drawing.Size(70, 17);
			this.cbBeleg.TabIndex = 14;
			this.cbBeleg.Text = "I_BELEG";
			this.cbBeleg.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(108, 102);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(70, 13);
			this.label4.TabIndex = 26;
			this.label4.Text = "Akt. ID Beleg";
			// 
			// tbIdBeleg
			// 
			this.tbIdBeleg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbIdBeleg.Location = new System.Drawing.Point(108, 118);
			this.tbIdBeleg.Name = "tbIdBeleg";
			this.tbIdBeleg.Size = new System.Drawing.Size(99, 20);
			this.tbIdBeleg.TabIndex = 15;
			this.tbIdBeleg.Text = "1";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(3, 144);
			this.label5.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(71, 13);
			this.label5.TabIndex = 29;
			this.label5.Text = "Akt. ID Paket";
			// 
			// tbPaketId
			// 
			this.tbPaketId.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbPaketId.Location = new System.Drawing.Point(3, 160);
			this.tbPaketId.Name = "tbPaketId";
			this.tbPaketId.Size = new System.Drawing.Size(99, 20);
			this.tbPaketId.TabIndex = 16;
			this.tbPaketId.Text = "1";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 183);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 13);
			this.label3.TabIndex = 28;
			this.label3.Text = "Parallelität";
			// 
			// tbParallelitaet
			// 
			this.tbParallelitaet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbParallelitaet.Location = new System.Drawing.Point(3, 199);
			this.tbParallelitaet.Name = "tbParallelitaet";
			this.tbParallelitaet.Size = new System.Drawing.Size(99, 20);
			this.tbParallelitaet.TabIndex = 18;
			this.tbParallelitaet.Text = "1";
			// 
			// cbDatenqualitaetAndLogbook
			// 
			this.cbDatenqualitaetAndLogbook.AutoSize = true;
			this.tableLayoutPanelOptions.SetColumnSpan(this.cbDatenqualitaetAndLogbook, 2);
			this.cbDatenqualitaetAndLogbook.Location = new System.Drawing.Point(3, 293);
			this.cbDatenqualitaetAndLogbook.Name = "cbDatenqualitaetAndLogbook";
			this.cbDatenqualitaetAndLogbook.Size = new System.Drawing.Size(183, 17);
			this.cbDatenqualitaetAndLogbook.TabIndex = 33;
			this.cbDatenqualitaetAndLogbook.Text = "Datenqualitätsdaten übernehmen";
			this.cbDatenqualitaetAndLogbook.UseVisualStyleBackColor = true;
			// 
			// cbNachtrafo
			// 
			this.cbNachtrafo.AutoSize = true;
			this.tableLayoutPanelOptions.SetColumnSpan(this.cbNachtrafo, 2);
			this.cbNachtrafo.Location = new System.Drawing.Point(3, 49);
			this.cbNachtrafo.Name = "cbNachtrafo";
			this.cbNachtrafo.Size = new System.Drawing.Size(114, 17);
			this.cbNachtrafo.TabIndex = 34;
			this.cbNachtrafo.Text = "Nachtrafo machen";
			this.cbNachtrafo.UseVisualStyleBackColor = true;
			// 
			// checkBoxDontDeleteMediaDataFiles
			// 
			this.checkBoxDontDeleteMediaDataFiles.AutoSize = true;
			this.tableLayoutPanelOptions.SetColumnSpan(this.checkBoxDontDeleteMediaDataFiles, 2);
			this.checkBoxDontDeleteMediaDataFiles.Location = new System.Drawing.Point(3, 339);
			this.checkBoxDontDeleteMediaDataFiles.Name = "checkBoxDontDeleteMediaDataFiles";
			this.checkBoxDontDeleteMediaDataFiles.Size = new System.Drawing.Size(177, 17);
			this.checkBoxDontDeleteMediaDataFiles.TabIndex = 40;
			this.checkBoxDontDeleteMediaDataFiles.Text = "Letzte exp. Files autom. löschen";
			this.checkBoxDontDeleteMediaDataFiles.UseVisualStyleBackColor = true;
			// 
			// cbMigrateDocumentsWithBlackmarker
			// 
			this.cbMigrateDocumentsWithBlackmarker.AutoSize = true;
			this.tableLayoutPanelOptions.SetColumnSpan(this.cbMigrateDocumentsWithBlackmarker, 2);
			this.cbMigrateDocumentsWithBlackmarker.Location = new System.Drawing.Point(3, 316);
			this.cbMigrateDocumentsWithBlackmarker.Name = "cbMigrateDocumentsWithBlackmarker";
			this.cbMigrateDocumentsWithBlackmarker.Size = new System.Drawing.Size(161, 17);
			this.cbMigrateDocumentsWithBlackmarker.TabIndex = 39;
			this.cbMigrateDocumentsWithBlackmarker.Text = "Geschwärzte Doks migrieren";
			this.cbMigrateDocumentsWithBlackmarker.UseVisualStyleBackColor = true;
			// 
			// cbKammer
			// 
			this.cbKammer.AutoSize = true;
			this.cbKammer.Checked = true;
			this.cbKammer.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbKammer.Location = new System.Drawing.Point(213, 82);
			this.cbKammer.Name = "cbKammer";
			this.cbKammer.Size = new System.Drawing.Size(82, 17);
			this.cbKammer.TabIndex = 14;
			this.cbKammer.Text = "I_KAMMER";
			this.cbKammer.UseVisualStyleBackColor = true;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(213, 102);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(81, 13);
			this.label6.TabIndex = 26;
			this.label6.Text = "Akt. ID Kammer";
			// 
			// tbIdKammer
			// 
			this.tbIdKammer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbIdKammer.Location = new System.Drawing.Point(213, 118);
			this.tbIdKammer.Name = "tbIdKammer";
			this.tbIdKammer.Size = new System.Drawing.Size(99, 20);
			this.tbIdKammer.TabIndex = 15;
			this.tbIdKammer.Text = "1";
			// 
			// tbUnternehmen
			// 
			this.tbUnternehmen.Location = new System.Drawing.Point(318, 118);
			this.tbUnternehmen.Name = "tbUnternehmen";
			this.tbUnternehmen.Size = new System.Drawing.Size(83, 20);
			this.tbUnternehmen.TabIndex = 43;
			this.tbUnternehmen.Text = "1";
			// 
			// buttonResetImportPath
			// 
			this.tableLayoutPanelScroll.SetColumnSpan(this.buttonResetImportPath, 3);
			this.buttonResetImportPath.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonResetImportPath.Location = new System.Drawing.Point(3, 523);
			this.buttonResetImportPath.Name = "buttonResetImportPath";
			this.buttonResetImportPath.Size = new System.Drawing.Size(757, 24);
			this.buttonResetImportPath.TabIndex = 31;
			this.buttonResetImportPath.Text = "Zurücksetzen";
			this.buttonResetImportPath.UseVisualStyleBackColor = true;
			this.buttonResetImportPath.Click += new System.EventHandler(this.buttonResetImportPath_Click);
			// 
			// btExportFiles
			// 
			this.btExportFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btExportFiles.Location = new System.Drawing.Point(3, 123);
			this.btExportFiles.Name = "btExportFiles";
			this.btExportFiles.Size = new System.Drawing.Size(151, 34);
			this.btExportFiles.TabIndex = 7;
			this.btExportFiles.Text = "Export Files";
			this.btExportFiles.UseVisualStyleBackColor = true;
			this.btExportFiles.Click += new System.EventHandler(this.btExportFiles_Click);
			// 
			// btExportDeleted
			// 
			this.btExportDeleted.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btExportDeleted.Location = new System.Drawing.Point(3, 203);
			this.btExportDeleted.Name = "btExportDeleted";
			this.btExportDeleted.Size = new System.Drawing.Size(151, 34);
			this.btExportDeleted.TabIndex = 9;
			this.btExportDeleted.Text = "Export Löschtabelle";
			this.btExportDeleted.UseVisualStyleBackColor = true;
			this.btExportDeleted.Click += new System.EventHandler(this.btExportDeleted_Click);
			// 
			// btImportDeleted
			// 
			this.btImportDeleted.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btImportDeleted.Location = new System.Drawing.Point(588, 203);
			this.btImportDeleted.Name = "btImportDeleted";
			this.btImportDeleted.Size = new System.Drawing.Size(172, 34);
			this.btImportDeleted.TabIndex = 27;
			this.btImportDeleted.Text = "Import Löschtabelle";
			this.btImportDeleted.UseVisualStyleBackColor = true;
			this.btImportDeleted.Click += new System.EventHandler(this.btImportDeleted_Click);
			// 
			// buttonOpenLogPath
			// 
			this.buttonOpenLogPath.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonOpenLogPath.Location = new System.Drawing.Point(160, 483);
			this.buttonOpenLogPath.Name = "buttonOpenLogPath";
			this.buttonOpenLogPath.Size = new System.Drawing.Size(422, 34);
			this.buttonOpenLogPath.TabIndex = 30;
			this.buttonOpenLogPath.Text = "Log-Order öffnen";
			this.buttonOpenLogPath.UseVisualStyleBackColor = true;
			this.buttonOpenLogPath.Click += new System.EventHandler(this.ButtonOpenLogPath_Click);
			// 
			// buttonOpenImportFolder
			// 
			this.buttonOpenImportFolder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonOpenImportFolder.Location = new System.Drawing.Point(3, 483);
			this.buttonOpenImportFolder.Name = "buttonOpenImportFolder";
			this.buttonOpenImportFolder.Size = new System.Drawing.Size(151, 34);
			this.buttonOpenImportFolder.TabIndex = 29;
			this.buttonOpenImportFolder.Text = "Import-Ordner öffnen";
			this.buttonOpenImportFolder.UseVisualStyleBackColor = true;
			this.buttonOpenImportFolder.Click += new System.EventHandler(this.ButtonOpenImportFolder_Click);
			// 
			// btImportDocuments
			// 
			this.btImportDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btImportDocuments.Location = new System.Drawing.Point(588, 123);
			this.btImportDocuments.Name = "btImportDocuments";
			this.btImportDocuments.Size = new System.Drawing.Size(172, 34);
			this.btImportDocuments.TabIndex = 25;
			this.btImportDocuments.Text = "Import Dokumente";
			this.btImportDocuments.UseVisualStyleBackColor = true;
			this.btImportDocuments.Click += new System.EventHandler(this.btImportDocuments_Click);
			// 
			// labelSummary
			// 
			this.labelSummary.AutoSize = true;
			this.tableLayoutPanelScroll.SetColumnSpan(this.labelSummary, 3);
			this.labelSummary.Location = new System.Drawing.Point(3, 440);
			this.labelSummary.Name = "labelSummary";
			this.labelSummary.Size = new System.Drawing.Size(35, 13);
			this.labelSummary.TabIndex = 30;
			this.labelSummary.Text = "label6";
			// 
			// buttonOpenMissingDocList
			// 
			this.buttonOpenMissingDocList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonOpenMissingDocList.Location = new System.Drawing.Point(588, 483);
			this.buttonOpenMissingDocList.Name = "buttonOpenMissingDocList";
			this.buttonOpenMissingDocList.Size = new System.Drawing.Size(172, 34);
			this.buttonOpenMissingDocList.TabIndex = 37;
			this.buttonOpenMissingDocList.Text = "Show MissingDocsList";
			this.buttonOpenMissingDocList.UseVisualStyleBackColor = true;
			this.buttonOpenMissingDocList.Click += new System.EventHandler(this.btShowMissingDocsList_Click);
			// 
			// btSaveSettings
			// 
			this.btSaveSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btSaveSettings.Location = new System.Drawing.Point(3, 243);
			this.btSaveSettings.Name = "btSaveSettings";
			this.btSaveSettings.Size = new System.Drawing.Size(151, 34);
			this.btSaveSettings.TabIndex = 38;
			this.btSaveSettings.Text = "Einstellungen speichern";
			this.btSaveSettings.UseVisualStyleBackColor = true;
			this.btSaveSettings.Click += new System.EventHandler(this.BtSaveSettings_Click);
			// 
			// btnExportImportDeltaDocuments
			// 
			this.tableLayoutPanelScroll.SetColumnSpan(this.btnExportImportDeltaDocuments, 3);
			this.btnExportImportDeltaDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnExportImportDeltaDocuments.Location = new System.Drawing.Point(3, 409);
			this.btnExportImportDeltaDocuments.Name = "btnExportImportDeltaDocuments";
			this.btnExportImportDeltaDocuments.Size = new System.Drawing.Size(757, 28);
			this.btnExportImportDeltaDocuments.TabIndex = 33;
			this.btnExportImportDeltaDocuments.Text = "DeltaMigration Dokumente";
			this.btnExportImportDeltaDocuments.UseVisualStyleBackColor = true;
			this.btnExportImportDeltaDocuments.Click += new System.EventHandler(this.BtnExportImportDeltaDocumentsOnClick);
			// 
			// btnExportImportSingleDocument
			// 
			this.btnExportImportSingleDocument.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnExportImportSingleDocument.Location = new System.Drawing.Point(588, 283);
			this.btnExportImportSingleDocument.Name = "btnExportImportSingleDocument";
			this.btnExportImportSingleDocument.Size = new System.Drawing.Size(172, 34);
			this.btnExportImportSingleDocument.TabIndex = 33;
			this.btnExportImportSingleDocument.Text = "Einzelnes Dokument Imp/Exp";
			this.btnExportImportSingleDocument.UseVisualStyleBackColor = true;
			this.btnExportImportSingleDocument.Click += new System.EventHandler(this.btnExportImportSingleDocument_Click);
			// 
			// btnExportImportSingleBeleg
			// 
			this.btnExportImportSingleBeleg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnExportImportSingleBeleg.Location = new System.Drawing.Point(588, 323);
			this.btnExportImportSingleBeleg.Name = "btnExportImportSingleBeleg";
			this.btnExportImportSingleBeleg.Size = new System.Drawing.Size(172, 34);
			this.btnExportImportSingleBeleg.TabIndex = 34;
			this.btnExportImportSingleBeleg.Text = "Einzelnen Beleg Imp/Exp";
			this.btnExportImportSingleBeleg.UseVisualStyleBackColor = true;
			this.btnExportImportSingleBeleg.Click += new System.EventHandler(this.btnExportImportSingleBeleg_Click);
			// 
			// btnExportImportSingleBo
			// 
			this.btnExportImportSingleBo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnExportImportSingleBo.Location = new System.Drawing.Point(588, 363);
			this.btnExportImportSingleBo.Name = "btnExportImportSingleBo";
			this.btnExportImportSingleBo.Size = new System.Drawing.Size(172, 40);
			this.btnExportImportSingleBo.TabIndex = 34;
			this.btnExportImportSingleBo.Text = "Einzelnes BO Dok Imp/Exp";
			this.btnExportImportSingleBo.UseVisualStyleBackColor = true;
			this.btnExportImportSingleBo.Click += new System.EventHandler(this.btnExportImportSingleBo_Click);
			// 
			// btImportClients
			// 
			this.btImportClients.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btImportClients.Location = new System.Drawing.Point(588, 43);
			this.btImportClients.Name = "btImportClients";
			this.btImportClients.Size = new System.Drawing.Size(172, 34);
			this.btImportClients.TabIndex = 24;
			this.btImportClients.Text = "Import Mandanten";
			this.btImportClients.UseVisualStyleBackColor = true;
			this.btImportClients.Click += new System.EventHandler(this.btImportClients_Click);
			// 
			// progressBar2
			// 
			this.tableLayoutPanelHeader.SetColumnSpan(this.progressBar2, 3);
			this.progressBar2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressBar2.Location = new System.Drawing.Point(3, 63);
			this.progressBar2.Name = "progressBar2";
			this.progressBar2.Size = new System.Drawing.Size(757, 14);
			this.progressBar2.TabIndex = 39;
			// 
			// btErweitert
			// 
			this.btErweitert.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btErweitert.Location = new System.Drawing.Point(511, 83);
			this.btErweitert.Name = "btErweitert";
			this.btErweitert.Size = new System.Drawing.Size(249, 28);
			this.btErweitert.TabIndex = 3;
			this.btErweitert.Text = "Erweitert    v";
			this.btErweitert.UseVisualStyleBackColor = true;
			this.btErweitert.Click += new System.EventHandler(this.btErweitert_Click);
			// 
			// progressBar1
			// 
			this.tableLayoutPanelHeader.SetColumnSpan(this.progressBar1, 3);
			this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressBar1.ForeColor = System.Drawing.Color.LawnGreen;
			this.progressBar1.Location = new System.Drawing.Point(3, 43);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(757, 14);
			this.progressBar1.TabIndex = 1;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel5});
			this.statusStrip1.Location = new System.Drawing.Point(0, 890);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(769, 30);
			this.statusStrip1.TabIndex = 12;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(150, 25);
			this.toolStripStatusLabel1.Spring = true;
			this.toolStripStatusLabel1.Text = "Dauer:";
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(150, 25);
			this.toolStripStatusLabel2.Spring = true;
			this.toolStripStatusLabel2.Text = "Dauer Export:";
			// 
			// toolStripStatusLabel3
			// 
			this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
			this.toolStripStatusLabel3.Size = new System.Drawing.Size(150, 25);
			this.toolStripStatusLabel3.Spring = true;
			this.toolStripStatusLabel3.Text = "Dauer Import:";
			// 
			// toolStripStatusLabel4
			// 
			this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
			this.toolStripStatusLabel4.Size = new System.Drawing.Size(150, 25);
			this.toolStripStatusLabel4.Spring = true;
			this.toolStripStatusLabel4.Text = "Export/Import";
			// 
			// toolStripStatusLabel5
			// 
			this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
			this.toolStripStatusLabel5.Size = new System.Drawing.Size(150, 25);
			this.toolStripStatusLabel5.Spring = true;
			this.toolStripStatusLabel5.Text = "Prozesse:";
			// 
			// buttonPause
			// 
			this.buttonPause.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonPause.Location = new System.Drawing.Point(257, 83);
			this.buttonPause.Name = "buttonPause";
			this.buttonPause.Size = new System.Drawing.Size(248, 28);
			this.buttonPause.TabIndex = 2;
			this.buttonPause.Text = "Pausieren";
			this.buttonPause.UseVisualStyleBackColor = true;
			this.buttonPause.Click += new System.EventHandler(this.btPause_Click);
			// 
			// btnNachtrafo
			// 
			this.btnNachtrafo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnNachtrafo.Location = new System.Drawing.Point(3, 83);
			this.btnNachtrafo.Name = "btnNachtrafo";
			this.btnNachtrafo.Size = new System.Drawing.Size(248, 28);
			this.btnNachtrafo.TabIndex = 35;
			this.btnNachtrafo.Text = "Nachtrafo";
			this.btnNachtrafo.UseVisualStyleBackColor = true;
			this.btnNachtrafo.Click += new System.EventHandler(this.btnNachtrafo_Click);
			// 
			// tableLayoutPanelMain
			// 
			this.tableLayoutPanelMain.ColumnCount = 1;
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelScroll, 0, 1);
			this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelHeader, 0, 0);
			this.tableLayoutPanelMain.Controls.Add(this.statusStrip1, 0, 2);
			this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.RowCount = 3;
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelMain.Size = new System.Drawing.Size(769, 920);
			this.tableLayoutPanelMain.TabIndex = 2;
			// 
			// tableLayoutPanelHeader
			// 
			this.tableLayoutPanelHeader.ColumnCount = 3;
			this.tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanelHeader.Controls.Add(this.button1, 0, 0);
			this.tableLayoutPanelHeader.Controls.Add(this.progressBar1, 0, 1);
			this.tableLayoutPanelHeader.Controls.Add(this.btnNachtrafo, 0, 3);
			this.tableLayoutPanelHeader.Controls.Add(this.buttonPause, 1, 3);
			this.tableLayoutPanelHeader.Controls.Add(this.btErweitert, 2, 3);
			this.tableLayoutPanelHeader.Controls.Add(this.progressBar2, 0, 2);
			this.tableLayoutPanelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelHeader.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanelHeader.Name = "tableLayoutPanelHeader";
			this.tableLayoutPanelHeader.RowCount = 4;
			this.tableLayoutPanelHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanelHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelHeader.Size = new System.Drawing.Size(763, 114);
			this.tableLayoutPanelHeader.TabIndex = 2;
			// 
			// MigrationView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanelMain);
			this.Name = "MigrationView";
			this.Size = new System.Drawing.Size(769, 920);
			this.Leave += new System.EventHandler(this.MigrationView_Leave);
			this.tableLayoutPanelScroll.ResumeLayout(false);
			this.tableLayoutPanelScroll.PerformLayout();
			this.tableLayoutPanelOptions.ResumeLayout(false);
			this.tableLayoutPanelOptions.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.tableLayoutPanelMain.PerformLayout();
			this.tableLayoutPanelHeader.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider infoProvider;
		private Torderel.Framework.Windows.Forms.WindowSmartPartInfo windowSmartPartInfo1;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelScroll;
		private System.Windows.Forms.Button btImportIndex;
		private System.Windows.Forms.Button btImportClients;
		private System.Windows.Forms.Button btImportDocuments;
		private System.Windows.Forms.Button btExportIndex;
		private System.Windows.Forms.Button btExportClients;
		private System.Windows.Forms.Button btExportDocuments;
		private Torderel.Framework.Windows.Controls.ExtendedTextBox extendedTextBoxDokumente;
		private Torderel.Framework.Windows.Controls.ExtendedTextBox extendedTextBoxRevisionen;
		private Torderel.Framework.Windows.Controls.ExtendedTextBox extendedTextBoxTime;
		private System.Windows.Forms.Button btErweitert;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button btExportFiles;
		private System.Windows.Forms.CheckBox cbDeleteIndex;
		private System.Windows.Forms.CheckBox cbExportFiles;
		private System.Windows.Forms.TextBox tbIdArchive;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOptions;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbCount;
		private System.Windows.Forms.TextBox tbParallelitaet;
		private System.Windows.Forms.CheckBox cbExportRevisions;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel5;
		private System.Windows.Forms.CheckBox cbBeleg;
		private System.Windows.Forms.CheckBox cbArchiv;
		private System.Windows.Forms.Button buttonImportKnigge;
		private System.Windows.Forms.BindingSource bindingSource;
		private System.Windows.Forms.Button btExportDeleted;
		private System.Windows.Forms.Button btImportDeleted;
		private System.Windows.Forms.CheckBox cbClearDeleted;
		private System.Windows.Forms.Button btExportDatenqualitaet;
		private System.Windows.Forms.Button btImportDatenqualitaet;
		private System.Windows.Forms.TextBox tbIdBeleg;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button buttonPause;
		private System.Windows.Forms.TextBox tbPaketId;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button buttonOpenImportFolder;
		private System.Windows.Forms.Button buttonResetImportPath;
		private System.Windows.Forms.Button buttonOpenLogPath;
		private System.Windows.Forms.Label lblTimeout;
		private System.Windows.Forms.TextBox tbTimeout;
		private System.Windows.Forms.Label labelSummary;
		private System.Windows.Forms.CheckBox checkBoxDontDeleteMediaFiles;
		private System.Windows.Forms.CheckBox cbDatenqualitaetAndLogbook;
		private System.Windows.Forms.Button btnExportImportSingleDocument;
		private System.Windows.Forms.Button btnExportImportDeltaDocuments;
		private System.Windows.Forms.Button btnExportImportSingleBeleg;
		private System.Windows.Forms.Button btnNachtrafo;
		private System.Windows.Forms.CheckBox cbNachtrafo;
		private System.Windows.Forms.Button buttonOpenMissingDocList;
		private System.Windows.Forms.CheckBox cbMigrateDocumentsWithBlackmarker;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHeader;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
		private System.Windows.Forms.Button btSaveSettings;
		private System.Windows.Forms.CheckBox checkBoxDontDeleteMediaDataFiles;
		private System.Windows.Forms.CheckBox checkBoxCreateTasks;
		private System.Windows.Forms.ProgressBar progressBar2;
		private System.Windows.Forms.CheckBox cbAnnotations;
		private System.Windows.Forms.CheckBox cbKammer;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox tbIdKammer;
		private System.Windows.Forms.Button btnExportImportSingleBo;
		private System.Windows.Forms.CheckBox cbUnternehmen;
		private System.Windows.Forms.Label labelUnternehmen;
		private System.Windows.Forms.TextBox tbUnternehmen;
	}
}
