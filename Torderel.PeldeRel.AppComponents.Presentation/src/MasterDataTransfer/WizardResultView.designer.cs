namespace Torderel.PeldeRel.AppComponents.Presentation.MasterDataTransfer
{
    using System.Windows.Forms;

    partial class WizardResultView
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support – do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TableLayoutPanelResult = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.LabelCompaniesAndStructures = new System.Windows.Forms.Label();
            this.LabelClients = new System.Windows.Forms.Label();
            this.LabelPfb = new System.Windows.Forms.Label();
            this.LabelOrders = new System.Windows.Forms.Label();
            this.LabelCaseFiles = new System.Windows.Forms.Label();
            this.LabelCompaniesAndStructuresResultAmount = new System.Windows.Forms.Label();
            this.LabelClientsResultAmount = new System.Windows.Forms.Label();
            this.LabelPfbResultAmount = new System.Windows.Forms.Label();
            this.LabelOrdersResultAmount = new System.Windows.Forms.Label();
            this.LabelCaseFilesResultAmount = new System.Windows.Forms.Label();
            this.PictureBoxResultPfb = new System.Windows.Forms.PictureBox();
            this.PictureBoxResultCompaniesAndStructures = new System.Windows.Forms.PictureBox();
            this.PictureBoxResultClients = new System.Windows.Forms.PictureBox();
            this.PictureBoxResultOrders = new System.Windows.Forms.PictureBox();
            this.PictureBoxResultCaseFiles = new System.Windows.Forms.PictureBox();
            this.LabelInfoText = new Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel();
            this.LabelGuidIdAssignment = new System.Windows.Forms.Label();
            this.PictureBoxResultGuidIdAssignment = new System.Windows.Forms.PictureBox();
            this.PictureBoxLogMessage = new System.Windows.Forms.PictureBox();
            this.LabelCompaniesAndStructuresResultOf = new System.Windows.Forms.Label();
            this.LabelCompaniesAndStructuresResultTotal = new System.Windows.Forms.Label();
            this.LabelClientsResultOf = new System.Windows.Forms.Label();
            this.LabelClientsResultTotal = new System.Windows.Forms.Label();
            this.LabelPfbResultOf = new System.Windows.Forms.Label();
            this.LabelPfbResultTotal = new System.Windows.Forms.Label();
            this.LabelOrdersResultOf = new System.Windows.Forms.Label();
            this.LabelOrdersResultTotal = new System.Windows.Forms.Label();
            this.LabelCaseFilesResultOf = new System.Windows.Forms.Label();
            this.LabelCaseFilesResultTotal = new System.Windows.Forms.Label();
            this.LabelCompaniesAndStructuresMessage = new System.Windows.Forms.Label();
            this.LabelClientsMessage = new System.Windows.Forms.Label();
            this.LabelPfbMessage = new System.Windows.Forms.Label();
            this.LabelOrdersMessage = new System.Windows.Forms.Label();
            this.LabelCaseFilesMessage = new System.Windows.Forms.Label();
            this.LinkLabelLogMessage = new System.Windows.Forms.LinkLabel();
            this.TableLayoutPanelResultView = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.TableLayoutPanelLogMessage = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.TableLayoutPanelResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxResultPfb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxResultCompaniesAndStructures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxResultClients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxResultOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxResultCaseFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxResultGuidIdAssignment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxLogMessage)).BeginInit();
            this.TableLayoutPanelResultView.SuspendLayout();
            this.TableLayoutPanelLogMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableLayoutPanelResult
            // 
            this.TableLayoutPanelResult.ColumnCount = 12;
            this.TableLayoutPanelResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLayoutPanelResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLayoutPanelResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanelResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.TableLayoutPanelResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanelResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.TableLayoutPanelResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanelResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.TableLayoutPanelResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanelResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TableLayoutPanelResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.TableLayoutPanelResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLayoutPanelResult.Controls.Add(this.LabelCompaniesAndStructures, 2, 3);
            this.TableLayoutPanelResult.Controls.Add(this.LabelClients, 2, 4);
            this.TableLayoutPanelResult.Controls.Add(this.LabelPfb, 2, 5);
            this.TableLayoutPanelResult.Controls.Add(this.LabelOrders, 2, 6);
            this.TableLayoutPanelResult.Controls.Add(this.LabelCaseFiles, 2, 7);
            this.TableLayoutPanelResult.Controls.Add(this.LabelCompaniesAndStructuresResultAmount, 4, 3);
            this.TableLayoutPanelResult.Controls.Add(this.LabelClientsResultAmount, 4, 4);
            this.TableLayoutPanelResult.Controls.Add(this.LabelPfbResultAmount, 4, 5);
            this.TableLayoutPanelResult.Controls.Add(this.LabelOrdersResultAmount, 4, 6);
            this.TableLayoutPanelResult.Controls.Add(this.LabelCaseFilesResultAmount, 4, 7);
            this.TableLayoutPanelResult.Controls.Add(this.PictureBoxResultPfb, 1, 5);
            this.TableLayoutPanelResult.Controls.Add(this.PictureBoxResultCompaniesAndStructures, 1, 3);
            this.TableLayoutPanelResult.Controls.Add(this.PictureBoxResultClients, 1, 4);
            this.TableLayoutPanelResult.Controls.Add(this.PictureBoxResultOrders, 1, 6);
            this.TableLayoutPanelResult.Controls.Add(this.PictureBoxResultCaseFiles, 1, 7);
            this.TableLayoutPanelResult.Controls.Add(this.LabelInfoText, 0, 0);
            this.TableLayoutPanelResult.Controls.Add(this.LabelGuidIdAssignment, 2, 2);
            this.TableLayoutPanelResult.Controls.Add(this.PictureBoxResultGuidIdAssignment, 1, 2);
            this.TableLayoutPanelResult.Controls.Add(this.LabelCompaniesAndStructuresResultOf, 6, 3);
            this.TableLayoutPanelResult.Controls.Add(this.LabelCompaniesAndStructuresResultTotal, 8, 3);
            this.TableLayoutPanelResult.Controls.Add(this.LabelClientsResultOf, 6, 4);
            this.TableLayoutPanelResult.Controls.Add(this.LabelClientsResultTotal, 8, 4);
            this.TableLayoutPanelResult.Controls.Add(this.LabelPfbResultOf, 6, 5);
            this.TableLayoutPanelResult.Controls.Add(this.LabelPfbResultTotal, 8, 5);
            this.TableLayoutPanelResult.Controls.Add(this.LabelOrdersResultOf, 6, 6);
            this.TableLayoutPanelResult.Controls.Add(this.LabelOrdersResultTotal, 8, 6);
            this.TableLayoutPanelResult.Controls.Add(this.LabelCaseFilesResultOf, 6, 7);
            this.TableLayoutPanelResult.Controls.Add(this.LabelCaseFilesResultTotal, 8, 7);
            this.TableLayoutPanelResult.Controls.Add(this.LabelCompaniesAndStructuresMessage, 3, 3);
            this.TableLayoutPanelResult.Controls.Add(this.LabelClientsMessage, 3, 4);
            this.TableLayoutPanelResult.Controls.Add(this.LabelPfbMessage, 3, 5);
            this.TableLayoutPanelResult.Controls.Add(this.LabelOrdersMessage, 3, 6);
            this.TableLayoutPanelResult.Controls.Add(this.LabelCaseFilesMessage, 3, 7);
            this.TableLayoutPanelResult.Location = new System.Drawing.Point(0, 0);
            this.TableLayoutPanelResult.Margin = new System.Windows.Forms.Padding(0);
            this.TableLayoutPanelResult.Name = "TableLayoutPanelResult";
            this.TableLayoutPanelResult.RowCount = 9;
            this.TableLayoutPanelResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.TableLayoutPanelResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.TableLayoutPanelResult.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelResult.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelResult.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelResult.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelResult.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelResult.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutPanelResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanelResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableLayoutPanelResult.Size = new System.Drawing.Size(800, 500);
            this.TableLayoutPanelResult.TabIndex = 0;
            // 
            // LabelCompaniesAndStructures
            // 
            this.LabelCompaniesAndStructures.AutoSize = true;
            this.LabelCompaniesAndStructures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelCompaniesAndStructures.Location = new System.Drawing.Point(47, 110);
            this.LabelCompaniesAndStructures.Margin = new System.Windows.Forms.Padding(3);
            this.LabelCompaniesAndStructures.Name = "LabelCompaniesAndStructures";
            this.LabelCompaniesAndStructures.Size = new System.Drawing.Size(698, 16);
            this.LabelCompaniesAndStructures.TabIndex = 0;
            // 
            // LabelClients
            // 
            this.LabelClients.AutoSize = true;
            this.LabelClients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelClients.Location = new System.Drawing.Point(47, 132);
            this.LabelClients.Margin = new System.Windows.Forms.Padding(3);
            this.LabelClients.Name = "LabelClients";
            this.LabelClients.Size = new System.Drawing.Size(698, 16);
            this.LabelClients.TabIndex = 1;
            // 
            // LabelPfb
            // 
            this.LabelPfb.AutoSize = true;
            this.LabelPfb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelPfb.Location = new System.Drawing.Point(47, 154);
            this.LabelPfb.Margin = new System.Windows.Forms.Padding(3);
            this.LabelPfb.Name = "LabelPfb";
            this.LabelPfb.Size = new System.Drawing.Size(698, 16);
            this.LabelPfb.TabIndex = 2;
            // 
            // LabelOrders
            // 
            this.LabelOrders.AutoSize = true;
            this.LabelOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelOrders.Location = new System.Drawing.Point(47, 176);
            this.LabelOrders.Margin = new System.Windows.Forms.Padding(3);
            this.LabelOrders.Name = "LabelOrders";
            this.LabelOrders.Size = new System.Drawing.Size(698, 16);
            this.LabelOrders.TabIndex = 3;
            // 
            // LabelCaseFiles
            // 
            this.LabelCaseFiles.AutoSize = true;
            this.LabelCaseFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelCaseFiles.Location = new System.Drawing.Point(47, 198);
            this.LabelCaseFiles.Margin = new System.Windows.Forms.Padding(3);
            this.LabelCaseFiles.Name = "LabelCaseFiles";
            this.LabelCaseFiles.Size = new System.Drawing.Size(698, 16);
            this.LabelCaseFiles.TabIndex = 4;
            // 
            // LabelCompaniesAndStructuresResultAmount
            // 
            this.LabelCompaniesAndStructuresResultAmount.AutoSize = true;
            this.LabelCompaniesAndStructuresResultAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelCompaniesAndStructuresResultAmount.Location = new System.Drawing.Point(771, 110);
            this.LabelCompaniesAndStructuresResultAmount.Margin = new System.Windows.Forms.Padding(3);
            this.LabelCompaniesAndStructuresResultAmount.Name = "LabelCompaniesAndStructuresResultAmount";
            this.LabelCompaniesAndStructuresResultAmount.Size = new System.Drawing.Size(4, 16);
            this.LabelCompaniesAndStructuresResultAmount.TabIndex = 5;
            this.LabelCompaniesAndStructuresResultAmount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LabelClientsResultAmount
            // 
            this.LabelClientsResultAmount.AutoSize = true;
            this.LabelClientsResultAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelClientsResultAmount.Location = new System.Drawing.Point(771, 132);
            this.LabelClientsResultAmount.Margin = new System.Windows.Forms.Padding(3);
            this.LabelClientsResultAmount.Name = "LabelClientsResultAmount";
            this.LabelClientsResultAmount.Size = new System.Drawing.Size(4, 16);
            this.LabelClientsResultAmount.TabIndex = 6;
            this.LabelClientsResultAmount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LabelPfbResultAmount
            // 
            this.LabelPfbResultAmount.AutoSize = true;
            this.LabelPfbResultAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelPfbResultAmount.Location = new System.Drawing.Point(771, 154);
            this.LabelPfbResultAmount.Margin = new System.Windows.Forms.Padding(3);
            this.LabelPfbResultAmount.Name = "LabelPfbResultAmount";
            this.LabelPfbResultAmount.Size = new System.Drawing.Size(4, 16);
            this.LabelPfbResultAmount.TabIndex = 7;
            this.LabelPfbResultAmount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LabelOrdersResultAmount
            // 
            this.LabelOrdersResultAmount.AutoSize = true;
            this.LabelOrdersResultAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelOrdersResultAmount.Location = new System.Drawing.Point(771, 176);
            this.LabelOrdersResultAmount.Margin = new System.Windows.Forms.Padding(3);
            this.LabelOrdersResultAmount.Name = "LabelOrdersResultAmount";
            this.LabelOrdersResultAmount.Size = new System.Drawing.Size(4, 16);
            this.LabelOrdersResultAmount.TabIndex = 8;
            this.LabelOrdersResultAmount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LabelCaseFilesResultAmount
            // 
            this.LabelCaseFilesResultAmount.AutoSize = true;
            this.LabelCaseFilesResultAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelCaseFilesResultAmount.Location = new System.Drawing.Point(771, 198);
            this.LabelCaseFilesResultAmount.Margin = new System.Windows.Forms.Padding(3);
            this.LabelCaseFilesResultAmount.Name = "LabelCaseFilesResultAmount";
            this.LabelCaseFilesResultAmount.Size = new System.Drawing.Size(4, 16);
            this.LabelCaseFilesResultAmount.TabIndex = 9;
            this.LabelCaseFilesResultAmount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // PictureBoxResultPfb
            // 
            this.PictureBoxResultPfb.Dock = System.Windows.Forms.DockStyle.Top;
            this.PictureBoxResultPfb.ErrorImage = null;
            this.PictureBoxResultPfb.InitialImage = null;
            this.PictureBoxResultPfb.Location = new System.Drawing.Point(25, 154);
            this.PictureBoxResultPfb.Name = "PictureBoxResultPfb";
            this.PictureBoxResultPfb.Size = new System.Drawing.Size(16, 16);
            this.PictureBoxResultPfb.TabIndex = 11;
            this.PictureBoxResultPfb.TabStop = false;
            // 
            // PictureBoxResultCompaniesAndStructures
            // 
            this.PictureBoxResultCompaniesAndStructures.Dock = System.Windows.Forms.DockStyle.Top;
            this.PictureBoxResultCompaniesAndStructures.ErrorImage = null;
            this.PictureBoxResultCompaniesAndStructures.InitialImage = null;
            this.PictureBoxResultCompaniesAndStructures.Location = new System.Drawing.Point(25, 110);
            this.PictureBoxResultCompaniesAndStructures.Name = "PictureBoxResultCompaniesAndStructures";
            this.PictureBoxResultCompaniesAndStructures.Size = new System.Drawing.Size(16, 16);
            this.PictureBoxResultCompaniesAndStructures.TabIndex = 12;
            this.PictureBoxResultCompaniesAndStructures.TabStop = false;
            // 
            // PictureBoxResultClients
            // 
            this.PictureBoxResultClients.Dock = System.Windows.Forms.DockStyle.Top;
            this.PictureBoxResultClients.ErrorImage = null;
            this.PictureBoxResultClients.InitialImage = null;
            this.PictureBoxResultClients.Location = new System.Drawing.Point(25, 132);
            this.PictureBoxResultClients.Name = "PictureBoxResultClients";
            this.PictureBoxResultClients.Size = new System.Drawing.Size(16, 16);
            this.PictureBoxResultClients.TabIndex = 13;
            this.PictureBoxResultClients.TabStop = false;
            // 
            // PictureBoxResultOrders
            // 
            this.PictureBoxResultOrders.Dock = System.Windows.Forms.DockStyle.Top;
            this.PictureBoxResultOrders.ErrorImage = null;
            this.PictureBoxResultOrders.InitialImage = null;
            this.PictureBoxResultOrders.Location = new System.Drawing.Point(25, 176);
            this.PictureBoxResultOrders.Name = "PictureBoxResultOrders";
            this.PictureBoxResultOrders.Size = new System.Drawing.Size(16, 16);
            this.PictureBoxResultOrders.TabIndex = 14;
            this.PictureBoxResultOrders.TabStop = false;
            // 
            // PictureBoxResultCaseFiles
            // 
            this.PictureBoxResultCaseFiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.PictureBoxResultCaseFiles.ErrorImage = null;
            this.PictureBoxResultCaseFiles.InitialImage = null;
            this.PictureBoxResultCaseFiles.Location = new System.Drawing.Point(25, 198);
            this.PictureBoxResultCaseFiles.Name = "PictureBoxResultCaseFiles";
            this.PictureBoxResultCaseFiles.Size = new System.Drawing.Size(16, 16);
            this.PictureBoxResultCaseFiles.TabIndex = 15;
            this.PictureBoxResultCaseFiles.TabStop = false;
            // 
            // LabelInfoText
            // 
            this.LabelInfoText.AutoSize = true;
            this.LabelInfoText.BackColor = System.Drawing.Color.Transparent;
            this.TableLayoutPanelResult.SetColumnSpan(this.LabelInfoText, 12);
            this.LabelInfoText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelInfoText.ForeColor = System.Drawing.Color.Black;
            this.LabelInfoText.Location = new System.Drawing.Point(0, 0);
            this.LabelInfoText.Margin = new System.Windows.Forms.Padding(0);
            this.LabelInfoText.Name = "LabelInfoText";
            this.LabelInfoText.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
            this.LabelInfoText.RenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.LabelInfoText.Size = new System.Drawing.Size(800, 70);
            this.LabelInfoText.TabIndex = 16;
            this.LabelInfoText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelGuidIdAssignment
            // 
            this.LabelGuidIdAssignment.AutoSize = true;
            this.TableLayoutPanelResult.SetColumnSpan(this.LabelGuidIdAssignment, 9);
            this.LabelGuidIdAssignment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelGuidIdAssignment.Location = new System.Drawing.Point(47, 88);
            this.LabelGuidIdAssignment.Margin = new System.Windows.Forms.Padding(3);
            this.LabelGuidIdAssignment.Name = "LabelGuidIdAssignment";
            this.LabelGuidIdAssignment.Size = new System.Drawing.Size(728, 16);
            this.LabelGuidIdAssignment.TabIndex = 17;
            // 
            // PictureBoxResultGuidIdAssignment
            // 
            this.PictureBoxResultGuidIdAssignment.Dock = System.Windows.Forms.DockStyle.Top;
            this.PictureBoxResultGuidIdAssignment.ErrorImage = null;
            this.PictureBoxResultGuidIdAssignment.InitialImage = null;
            this.PictureBoxResultGuidIdAssignment.Location = new System.Drawing.Point(25, 88);
            this.PictureBoxResultGuidIdAssignment.Name = "PictureBoxResultGuidIdAssignment";
            this.PictureBoxResultGuidIdAssignment.Size = new System.Drawing.Size(16, 16);
            this.PictureBoxResultGuidIdAssignment.TabIndex = 18;
            this.PictureBoxResultGuidIdAssignment.TabStop = false;
            // 
            // PictureBoxLogMessage
            // 
            this.PictureBoxLogMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.PictureBoxLogMessage.ErrorImage = null;
            this.PictureBoxLogMessage.InitialImage = null;
            this.PictureBoxLogMessage.Location = new System.Drawing.Point(25, 3);
            this.PictureBoxLogMessage.Name = "PictureBoxLogMessage";
            this.PictureBoxLogMessage.Size = new System.Drawing.Size(16, 16);
            this.PictureBoxLogMessage.TabIndex = 19;
            this.PictureBoxLogMessage.TabStop = false;
            // 
            // LabelCompaniesAndStructuresResultOf
            // 
            this.LabelCompaniesAndStructuresResultOf.AutoSize = true;
            this.LabelCompaniesAndStructuresResultOf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelCompaniesAndStructuresResultOf.Location = new System.Drawing.Point(781, 110);
            this.LabelCompaniesAndStructuresResultOf.Margin = new System.Windows.Forms.Padding(3);
            this.LabelCompaniesAndStructuresResultOf.Name = "LabelCompaniesAndStructuresResultOf";
            this.LabelCompaniesAndStructuresResultOf.Size = new System.Drawing.Size(16, 16);
            this.LabelCompaniesAndStructuresResultOf.TabIndex = 21;
            this.LabelCompaniesAndStructuresResultOf.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LabelCompaniesAndStructuresResultTotal
            // 
            this.LabelCompaniesAndStructuresResultTotal.AutoSize = true;
            this.LabelCompaniesAndStructuresResultTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelCompaniesAndStructuresResultTotal.Location = new System.Drawing.Point(3, 132);
            this.LabelCompaniesAndStructuresResultTotal.Margin = new System.Windows.Forms.Padding(3);
            this.LabelCompaniesAndStructuresResultTotal.Name = "LabelCompaniesAndStructuresResultTotal";
            this.LabelCompaniesAndStructuresResultTotal.Size = new System.Drawing.Size(16, 16);
            this.LabelCompaniesAndStructuresResultTotal.TabIndex = 22;
            this.LabelCompaniesAndStructuresResultTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LabelClientsResultOf
            // 
            this.LabelClientsResultOf.AutoSize = true;
            this.LabelClientsResultOf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelClientsResultOf.Location = new System.Drawing.Point(781, 132);
            this.LabelClientsResultOf.Margin = new System.Windows.Forms.Padding(3);
            this.LabelClientsResultOf.Name = "LabelClientsResultOf";
            this.LabelClientsResultOf.Size = new System.Drawing.Size(16, 16);
            this.LabelClientsResultOf.TabIndex = 23;
            this.LabelClientsResultOf.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LabelClientsResultTotal
            // 
            this.LabelClientsResultTotal.AutoSize = true;
            this.LabelClientsResultTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelClientsResultTotal.Location = new System.Drawing.Point(3, 154);
            this.LabelClientsResultTotal.Margin = new System.Windows.Forms.Padding(3);
            this.LabelClientsResultTotal.Name = "LabelClientsResultTotal";
            this.LabelClientsResultTotal.Size = new System.Drawing.Size(16, 16);
            this.LabelClientsResultTotal.TabIndex = 24;
            this.LabelClientsResultTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LabelPfbResultOf
            // 
            this.LabelPfbResultOf.AutoSize = true;
            this.LabelPfbResultOf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelPfbResultOf.Location = new System.Drawing.Point(781, 154);
            this.LabelPfbResultOf.Margin = new System.Windows.Forms.Padding(3);
            this.LabelPfbResultOf.Name = "LabelPfbResultOf";
            this.LabelPfbResultOf.Size = new System.Drawing.Size(16, 16);
            this.LabelPfbResultOf.TabIndex = 25;
            this.LabelPfbResultOf.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LabelPfbResultTotal
            // 
            this.LabelPfbResultTotal.AutoSize = true;
            this.LabelPfbResultTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelPfbResultTotal.Location = new System.Drawing.Point(3, 176);
            this.LabelPfbResultTotal.Margin = new System.Windows.Forms.Padding(3);
            this.LabelPfbResultTotal.Name = "LabelPfbResultTotal";
            this.LabelPfbResultTotal.Size = new System.Drawing.Size(16, 16);
            this.LabelPfbResultTotal.TabIndex = 26;
            // 
            // LabelOrdersResultOf
            // 
            this.LabelOrdersResultOf.AutoSize = true;
            this.LabelOrdersResultOf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelOrdersResultOf.Location = new System.Drawing.Point(781, 176);
            this.LabelOrdersResultOf.Margin = new System.Windows.Forms.Padding(3);
            this.LabelOrdersResultOf.Name = "LabelOrdersResultOf";
            this.LabelOrdersResultOf.Size = new System.Drawing.Size(16, 16);
            this.LabelOrdersResultOf.TabIndex = 27;
            this.LabelOrdersResultOf.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LabelOrdersResultTotal
            // 
            this.LabelOrdersResultTotal.AutoSize = true;
            this.LabelOrdersResultTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelOrdersResultTotal.Location = new System.Drawing.Point(3, 198);
            this.LabelOrdersResultTotal.Margin = new System.Windows.Forms.Padding(3);
            this.LabelOrdersResultTotal.Name = "LabelOrdersResultTotal";
            this.LabelOrdersResultTotal.Size = new System.Drawing.Size(16, 16);
            this.LabelOrdersResultTotal.TabIndex = 28;
            this.LabelOrdersResultTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LabelCaseFilesResultOf
            // 
            this.LabelCaseFilesResultOf.AutoSize = true;
            this.LabelCaseFilesResultOf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelCaseFilesResultOf.Location = new System.Drawing.Point(781, 198);
            this.LabelCaseFilesResultOf.Margin = new System.Windows.Forms.Padding(3);
            this.LabelCaseFilesResultOf.Name = "LabelCaseFilesResultOf";
            this.LabelCaseFilesResultOf.Size = new System.Drawing.Size(16, 16);
            this.LabelCaseFilesResultOf.TabIndex = 29;
            this.LabelCaseFilesResultOf.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LabelCaseFilesResultTotal
            // 
            this.LabelCaseFilesResultTotal.AutoSize = true;
            this.LabelCaseFilesResultTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelCaseFilesResultTotal.Location = new System.Drawing.Point(3, 220);
            this.LabelCaseFilesResultTotal.Margin = new System.Windows.Forms.Padding(3);
            this.LabelCaseFilesResultTotal.Name = "LabelCaseFilesResultTotal";
            this.LabelCaseFilesResultTotal.Size = new System.Drawing.Size(16, 277);
            this.LabelCaseFilesResultTotal.TabIndex = 30;
            this.LabelCaseFilesResultTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LabelCompaniesAndStructuresMessage
            // 
            this.LabelCompaniesAndStructuresMessage.AutoSize = true;
            this.TableLayoutPanelResult.SetColumnSpan(this.LabelCompaniesAndStructuresMessage, 7);
            this.LabelCompaniesAndStructuresMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelCompaniesAndStructuresMessage.Location = new System.Drawing.Point(751, 110);
            this.LabelCompaniesAndStructuresMessage.Margin = new System.Windows.Forms.Padding(3);
            this.LabelCompaniesAndStructuresMessage.Name = "LabelCompaniesAndStructuresMessage";
            this.LabelCompaniesAndStructuresMessage.Size = new System.Drawing.Size(14, 16);
            this.LabelCompaniesAndStructuresMessage.TabIndex = 31;
            // 
            // LabelClientsMessage
            // 
            this.LabelClientsMessage.AutoSize = true;
            this.TableLayoutPanelResult.SetColumnSpan(this.LabelClientsMessage, 7);
            this.LabelClientsMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelClientsMessage.Location = new System.Drawing.Point(751, 132);
            this.LabelClientsMessage.Margin = new System.Windows.Forms.Padding(3);
            this.LabelClientsMessage.Name = "LabelClientsMessage";
            this.LabelClientsMessage.Size = new System.Drawing.Size(14, 16);
            this.LabelClientsMessage.TabIndex = 32;
            // 
            // LabelPfbMessage
            // 
            this.LabelPfbMessage.AutoSize = true;
            this.TableLayoutPanelResult.SetColumnSpan(this.LabelPfbMessage, 7);
            this.LabelPfbMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelPfbMessage.Location = new System.Drawing.Point(751, 154);
            this.LabelPfbMessage.Margin = new System.Windows.Forms.Padding(3);
            this.LabelPfbMessage.Name = "LabelPfbMessage";
            this.LabelPfbMessage.Size = new System.Drawing.Size(14, 16);
            this.LabelPfbMessage.TabIndex = 33;
            // 
            // LabelOrdersMessage
            // 
            this.LabelOrdersMessage.AutoSize = true;
            this.TableLayoutPanelResult.SetColumnSpan(this.LabelOrdersMessage, 7);
            this.LabelOrdersMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelOrdersMessage.Location = new System.Drawing.Point(751, 176);
            this.LabelOrdersMessage.Margin = new System.Windows.Forms.Padding(3);
            this.LabelOrdersMessage.Name = "LabelOrdersMessage";
            this.LabelOrdersMessage.Size = new System.Drawing.Size(14, 16);
            this.LabelOrdersMessage.TabIndex = 34;
            // 
            // LabelCaseFilesMessage
            // 
            this.LabelCaseFilesMessage.AutoSize = true;
            this.TableLayoutPanelResult.SetColumnSpan(this.LabelCaseFilesMessage, 7);
            this.LabelCaseFilesMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelCaseFilesMessage.Location = new System.Drawing.Point(751, 198);
            this.LabelCaseFilesMessage.Margin = new System.Windows.Forms.Padding(3);
            this.LabelCaseFilesMessage.Name = "LabelCaseFilesMessage";
            this.LabelCaseFilesMessage.Size = new System.Drawing.Size(14, 16);
            this.LabelCaseFilesMessage.TabIndex = 35;
            // 
            // LinkLabelLogMessage
            // 
            this.LinkLabelLogMessage.AutoSize = true;
            this.LinkLabelLogMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LinkLabelLogMessage.Location = new System.Drawing.Point(47, 3);
            this.LinkLabelLogMessage.Margin = new System.Windows.Forms.Padding(3);
            this.LinkLabelLogMessage.Name = "LinkLabelLogMessage";
            this.LinkLabelLogMessage.Size = new System.Drawing.Size(728, 94);
            this.LinkLabelLogMessage.TabIndex = 36;
            this.LinkLabelLogMessage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLogFileLinkClicked);
            // 
            // TableLayoutPanelResultView
            // 
            this.TableLayoutPanelResultView.ColumnCount = 1;
            this.TableLayoutPanelResultView.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanelResultView.Controls.Add(this.TableLayoutPanelResult, 0, 0);
            this.TableLayoutPanelResultView.Controls.Add(this.TableLayoutPanelLogMessage, 0, 1);
            this.TableLayoutPanelResultView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanelResultView.Location = new System.Drawing.Point(0, 0);
            this.TableLayoutPanelResultView.Margin = new System.Windows.Forms.Padding(0);
            this.TableLayoutPanelResultView.Name = "TableLayoutPanelResultView";
            this.TableLayoutPanelResultView.RowCount = 2;
            this.TableLayoutPanelResultView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanelResultView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.TableLayoutPanelResultView.Size = new System.Drawing.Size(800, 600);
            this.TableLayoutPanelResultView.TabIndex = 37;
            // 
            // TableLayoutPanelLogMessage
            // 
            this.TableLayoutPanelLogMessage.ColumnCount = 4;
            this.TableLayoutPanelLogMessage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLayoutPanelLogMessage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLayoutPanelLogMessage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanelLogMessage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLayoutPanelLogMessage.Controls.Add(this.PictureBoxLogMessage, 1, 0);
            this.TableLayoutPanelLogMessage.Controls.Add(this.LinkLabelLogMessage, 2, 0);
            this.TableLayoutPanelLogMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanelLogMessage.Location = new System.Drawing.Point(0, 500);
            this.TableLayoutPanelLogMessage.Margin = new System.Windows.Forms.Padding(0);
            this.TableLayoutPanelLogMessage.Name = "TableLayoutPanelLogMessage";
            this.TableLayoutPanelLogMessage.RowCount = 1;
            this.TableLayoutPanelLogMessage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanelLogMessage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableLayoutPanelLogMessage.Size = new System.Drawing.Size(800, 100);
            this.TableLayoutPanelLogMessage.TabIndex = 1;
            // 
            // WizardResultView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TableLayoutPanelResultView);
            this.Name = "WizardResultView";
            this.Size = new System.Drawing.Size(800, 600);
            this.TableLayoutPanelResult.ResumeLayout(false);
            this.TableLayoutPanelResult.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxResultPfb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxResultCompaniesAndStructures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxResultClients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxResultOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxResultCaseFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxResultGuidIdAssignment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxLogMessage)).EndInit();
            this.TableLayoutPanelResultView.ResumeLayout(false);
            this.TableLayoutPanelLogMessage.ResumeLayout(false);
            this.TableLayoutPanelLogMessage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region ControlDeclaration

        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel TableLayoutPanelResult;
        private System.Windows.Forms.Label LabelCompaniesAndStructures;
        private System.Windows.Forms.Label LabelClients;
        private System.Windows.Forms.Label LabelPfb;
        private System.Windows.Forms.Label LabelOrders;
        private System.Windows.Forms.Label LabelCaseFiles;
        private System.Windows.Forms.Label LabelCompaniesAndStructuresResultAmount;
        private System.Windows.Forms.Label LabelClientsResultAmount;
        private System.Windows.Forms.Label LabelPfbResultAmount;
        private System.Windows.Forms.Label LabelOrdersResultAmount;
        private System.Windows.Forms.Label LabelCaseFilesResultAmount;
        private System.Windows.Forms.PictureBox PictureBoxResultPfb;
        private System.Windows.Forms.PictureBox PictureBoxResultCompaniesAndStructures;
        private System.Windows.Forms.PictureBox PictureBoxResultClients;
        private System.Windows.Forms.PictureBox PictureBoxResultOrders;
        private System.Windows.Forms.PictureBox PictureBoxResultCaseFiles;
        private Torderel.Framework.Windows.Forms.Visualizers.TransparentLabel LabelInfoText;
        private System.Windows.Forms.Label LabelGuidIdAssignment;
        private System.Windows.Forms.PictureBox PictureBoxResultGuidIdAssignment;
        private System.Windows.Forms.PictureBox PictureBoxLogMessage;
        private System.Windows.Forms.Label LabelCompaniesAndStructuresResultOf;
        private System.Windows.Forms.Label LabelCompaniesAndStructuresResultTotal;
        private System.Windows.Forms.Label LabelClientsResultOf;
        private System.Windows.Forms.Label LabelClientsResultTotal;
        private System.Windows.Forms.Label LabelPfbResultOf;
        private System.Windows.Forms.Label LabelPfbResultTotal;
        private System.Windows.Forms.Label LabelOrdersResultOf;
        private System.Windows.Forms.Label LabelOrdersResultTotal;
        private System.Windows.Forms.Label LabelCaseFilesResultOf;
        private System.Windows.Forms.Label LabelCaseFilesResultTotal;
        private System.Windows.Forms.Label LabelCompaniesAndStructuresMessage;
        private System.Windows.Forms.Label LabelClientsMessage;
        private System.Windows.Forms.Label LabelPfbMessage;
        private System.Windows.Forms.Label LabelOrdersMessage;
        private System.Windows.Forms.Label LabelCaseFilesMessage;
        private System.Windows.Forms.LinkLabel LinkLabelLogMessage;
        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel TableLayoutPanelResultView;
        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel TableLayoutPanelLogMessage;

        #endregion
    }
}
