using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using PeldeRel.Extensions.Scanning.Processing;
using PeldeRel.Extensions.Scanning.Processing.Interface;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.WorkItemModel;
using Microsoft.Win32;
using ArgumentNullException = System.ArgumentNullException;
using Binding = System.Windows.Forms.Binding;
using Exception = System.Exception;
using TabPage = System.Windows.Forms.TabPage;

namespace PeldeRel.Extensions.Scanning.Presentation
{
    public partial class Scaneinstellung : Form
    {
        private const string RegScanUserSettings = @"Software\DATEVeG\Components\K0005102\Versions\1.0\Settings";
        private const string RegValueScanSource = @"ScanSource";
        private const string RegValueScanSettings = @"Scan";
        private const string RegValueScanSettingsDefaultValue = @"0000000";

        private IResourceDataManager resourceDataManager;

        public Torderel.Framework.ResourceDataModel.IResourceDataManager ResourceDataManager
        {
            get { return this.resourceDataManager; }
            set { this.resourceDataManager = value; }
        }

        private bool twainOpened;

        public bool TwainOpened
        {
            get { return twainOpened; }
            set 
            { 
                this.twainOpened = value;
                this.bindingSourceScanning.ResetBindings(false);
            }
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Scaneinstellung));
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.tblButtons = new System.Windows.Forms.TableLayoutPanel();
            this.cmdAbbrechen = new System.Windows.Forms.Button();
            this.cmdHilfe = new System.Windows.Forms.Button();
            this.cmdStandard = new System.Windows.Forms.Button();
            this.bindingSourceScanning = new System.Windows.Forms.BindingSource(this.components);
            this.cmdOK = new System.Windows.Forms.Button();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.tblControls = new System.Windows.Forms.TableLayoutPanel();
            this.chkDialog = new System.Windows.Forms.CheckBox();
            this.chkMultiTiff = new System.Windows.Forms.CheckBox();
            this.chkDoppelseitig = new System.Windows.Forms.CheckBox();
            this.lblScanner = new System.Windows.Forms.Label();
            this.txtScanner = new System.Windows.Forms.TextBox();
            this.cmdScannerAuswahl = new System.Windows.Forms.Button();
            this.pnlScantyp = new System.Windows.Forms.Panel();
            this.grpScantyp = new System.Windows.Forms.GroupBox();
            this.tblScantyp = new System.Windows.Forms.TableLayoutPanel();
            this.optFlachbett = new System.Windows.Forms.RadioButton();
            this.optEinzug = new System.Windows.Forms.RadioButton();
            this.pnlBildmodus = new System.Windows.Forms.Panel();
            this.grpBildmodus = new System.Windows.Forms.GroupBox();
            this.tblBildmodus = new System.Windows.Forms.TableLayoutPanel();
            this.optSchwarzWeiss = new System.Windows.Forms.RadioButton();
            this.optFarbe = new System.Windows.Forms.RadioButton();
            this.pnlDpi = new System.Windows.Forms.Panel();
            this.grpDpi = new System.Windows.Forms.GroupBox();
            this.tblDpi = new System.Windows.Forms.TableLayoutPanel();
            this.optFein = new System.Windows.Forms.RadioButton();
            this.optNormal = new System.Windows.Forms.RadioButton();
            this.pnlFormat = new System.Windows.Forms.Panel();
            this.grpFormat = new System.Windows.Forms.GroupBox();
            this.tblFormat = new System.Windows.Forms.TableLayoutPanel();
            this.optPdf = new System.Windows.Forms.RadioButton();
            this.optTiff = new System.Windows.Forms.RadioButton();
            this.pnlButtons.SuspendLayout();
            this.tblButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceScanning)).BeginInit();
            this.pnlControls.SuspendLayout();
            this.tblControls.SuspendLayout();
            this.pnlScantyp.SuspendLayout();
            this.grpScantyp.SuspendLayout();
            this.tblScantyp.SuspendLayout();
            this.pnlBildmodus.SuspendLayout();
            this.grpBildmodus.SuspendLayout();
            this.tblBildmodus.SuspendLayout();
            this.pnlDpi.SuspendLayout();
            this.grpDpi.SuspendLayout();
            this.tblDpi.SuspendLayout();
            this.pnlFormat.SuspendLayout();
            this.grpFormat.SuspendLayout();
            this.tblFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.tblButtons);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            // 
            // tblButtons
            // 
            resources.ApplyResources(this.tblButtons, "tblButtons");
            this.tblButtons.Controls.Add(this.cmdAbbrechen, 7, 2);
            this.tblButtons.Controls.Add(this.cmdHilfe, 1, 2);
            this.tblButtons.Controls.Add(this.cmdStandard, 3, 2);
            this.tblButtons.Controls.Add(this.cmdOK, 5, 2);
            this.tblButtons.Name = "tblButtons";
            // 
            // cmdAbbrechen
            // 
            this.cmdAbbrechen.AutoEllipsis = true;
            this.cmdAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cmdAbbrechen, "cmdAbbrechen");
            this.cmdAbbrechen.Name = "cmdAbbrechen";
            this.cmdAbbrechen.Click += new System.EventHandler(this.CmdAbbrechenClick);
            // 
            // cmdHilfe
            // 
            resources.ApplyResources(this.cmdHilfe, "cmdHilfe");
            this.cmdHilfe.Name = "cmdHilfe";
            this.cmdHilfe.Click += new System.EventHandler(this.CmdHilfeClick);
            // 
            // cmdStandard
            // 
            this.cmdStandard.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceScanning, "TwainOpened", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.cmdStandard, "cmdStandard");
            this.cmdStandard.Name = "cmdStandard";
            this.cmdStandard.Click += new System.EventHandler(this.CmdStandardClick);
            // 
            // bindingSourceScanning
            // 
            this.bindingSourceScanning.DataSource = typeof(Scaneinstellung);
            // 
            // cmdOK
            // 
            this.cmdOK.AutoEllipsis = true;
            this.cmdOK.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSourceScanning, "TwainOpened", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Click += new System.EventHandler(this.CmdOkClick);
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.tblControls);
            resources.ApplyResources(this.pnlControls, "pnlControls");
            this.pnlControls.Name = "pnlControls";
            // 
            // tblControls
            // 
            resources.ApplyResources(this.tblControls, "tblControls");
            this.tblControls.Controls.Add(this.chkDialog, 2, 17);
            this.tblControls.Controls.Add(this.chkMultiTiff, 2, 15);
            this.tblControls.Controls.Add(this.chkDoppelseitig, 2, 13);
            this.tblControls.Controls.Add(this.lblScanner, 2, 1);
            this.tblControls.Controls.Add(this.txtScanner, 4, 1);
            this.tblControls.Controls.Add(this.cmdScannerAuswahl, 6, 1);
            this.tblControls.Controls.Add(this.pnlScantyp, 2, 3);
            this.tblControls.Controls.Add(this.pnlBildmodus, 2, 5);
            this.tblControls.Controls.Add(this.pnlDpi, 2, 9);
            this.tblControls.Controls.Add(this.pnlFormat, 2, 11);
            this.tblControls.Name = "tblControls";
            // 
            // chkDialog
            // 
            resources.ApplyResources(this.chkDialog, "chkDialog");
            this.tblControls.SetColumnSpan(this.chkDialog, 5);
            this.chkDialog.Name = "chkDialog";
            // 
            // chkMultiTiff
            // 
            resources.ApplyResources(this.chkMultiTiff, "chkMultiTiff");
            this.tblControls.SetColumnSpan(this.chkMultiTiff, 5);
            this.chkMultiTiff.Name = "chkMultiTiff";
            // 
            // chkDoppelseitig
            // 
            resources.ApplyResources(this.chkDoppelseitig, "chkDoppelseitig");
            this.tblControls.SetColumnSpan(this.chkDoppelseitig, 5);
            this.chkDoppelseitig.Name = "chkDoppelseitig";
            // 
            // lblScanner
            // 
            resources.ApplyResources(this.lblScanner, "lblScanner");
            this.lblScanner.Name = "lblScanner";
            this.lblScanner.UseCompatibleTextRendering = true;
            // 
            // txtScanner
            // 
            resources.ApplyResources(this.txtScanner, "txtScanner");
            this.txtScanner.Name = "txtScanner";
            this.txtScanner.ReadOnly = true;
            // 
            // cmdScannerAuswahl
            // 
            resources.ApplyResources(this.cmdScannerAuswahl, "cmdScannerAuswahl");
            this.cmdScannerAuswahl.Name = "cmdScannerAuswahl";
            this.cmdScannerAuswahl.Click += new System.EventHandler(this.CmdScannerAuswahlClick);
            // 
            // pnlScantyp
            // 
            this.tblControls.SetColumnSpan(this.pnlScantyp, 5);
            this.pnlScantyp.Controls.Add(this.grpScantyp);
            resources.ApplyResources(this.pnlScantyp, "pnlScantyp");
            this.pnlScantyp.Name = "pnlScantyp";
            // 
            // grpScantyp
            // 
            this.grpScantyp.Controls.Add(this.tblScantyp);
            resources.ApplyResources(this.grpScantyp, "grpScantyp");
            this.grpScantyp.Name = "grpScantyp";
            this.grpScantyp.TabStop = false;
            // 
            // tblScantyp
            // 
            resources.ApplyResources(this.tblScantyp, "tblScantyp");
            this.tblScantyp.Controls.Add(this.optFlachbett, 3, 1);
            this.tblScantyp.Controls.Add(this.optEinzug, 1, 1);
            this.tblScantyp.Name = "tblScantyp";
            // 
            // optFlachbett
            // 
            resources.ApplyResources(this.optFlachbett, "optFlachbett");
            this.optFlachbett.Name = "optFlachbett";
            // 
            // optEinzug
            // 
            this.optEinzug.Checked = true;
            resources.ApplyResources(this.optEinzug, "optEinzug");
            this.optEinzug.Name = "optEinzug";
            this.optEinzug.TabStop = true;
            // 
            // pnlBildmodus
            // 
            this.tblControls.SetColumnSpan(this.pnlBildmodus, 5);
            this.pnlBildmodus.Controls.Add(this.grpBildmodus);
            resources.ApplyResources(this.pnlBildmodus, "pnlBildmodus");
            this.pnlBildmodus.Name = "pnlBildmodus";
            // 
            // grpBildmodus
            // 
            this.grpBildmodus.Controls.Add(this.tblBildmodus);
            resources.ApplyResources(this.grpBildmodus, "grpBildmodus");
            this.grpBildmodus.Name = "grpBildmodus";
            this.grpBildmodus.TabStop = false;
            // 
            // tblBildmodus
            // 
            resources.ApplyResources(this.tblBildmodus, "tblBildmodus");
            this.tblBildmodus.Controls.Add(this.optSchwarzWeiss, 1, 1);
            this.tblBildmodus.Controls.Add(this.optFarbe, 3, 1);
            this.tblBildmodus.Name = "tblBildmodus";
            // 
            // optSchwarzWeiss
            // 
            this.optSchwarzWeiss.Checked = true;
            resources.ApplyResources(this.optSchwarzWeiss, "optSchwarzWeiss");
            this.optSchwarzWeiss.Name = "optSchwarzWeiss";
            this.optSchwarzWeiss.TabStop = true;
            // 
            // optFarbe
            // 
            resources.ApplyResources(this.optFarbe, "optFarbe");
            this.optFarbe.Name = "optFarbe";
            // 
            // pnlDpi
            // 
            this.tblControls.SetColumnSpan(this.pnlDpi, 5);
            this.pnlDpi.Controls.Add(this.grpDpi);
            resources.ApplyResources(this.pnlDpi, "pnlDpi");
            this.pnlDpi.Name = "pnlDpi";
            // 
            // grpDpi
            // 
            this.grpDpi.Controls.Add(this.tblDpi);
            resources.ApplyResources(this.grpDpi, "grpDpi");
            this.grpDpi.Name = "grpDpi";
            this.grpDpi.TabStop = false;
            // 
            // tblDpi
            // 
            resources.ApplyResources(this.tblDpi, "tblDpi");
            this.tblDpi.Controls.Add(this.optFein, 3, 1);
            this.tblDpi.Controls.Add(this.optNormal, 1, 1);
            this.tblDpi.Name = "tblDpi";
            // 
            // optFein
            // 
            resources.ApplyResources(this.optFein, "optFein");
            this.optFein.Name = "optFein";
            // 
            // optNormal
            // 
            this.optNormal.Checked = true;
            resources.ApplyResources(this.optNormal, "optNormal");
            this.optNormal.Name = "optNormal";
            this.optNormal.TabStop = true;
            // 
            // pnlFormat
            // 
            this.tblControls.SetColumnSpan(this.pnlFormat, 5);
            this.pnlFormat.Controls.Add(this.grpFormat);
            resources.ApplyResources(this.pnlFormat, "pnlFormat");
            this.pnlFormat.Name = "pnlFormat";
            // 
            // grpFormat
            // 
            resources.ApplyResources(this.grpFormat, "grpFormat");
            this.grpFormat.Controls.Add(this.tblFormat);
            this.grpFormat.Name = "grpFormat";
            this.grpFormat.TabStop = false;
            // 
            // tblFormat
            // 
            resources.ApplyResources(this.tblFormat, "tblFormat");
            this.tblFormat.Controls.Add(this.optPdf, 3, 1);
            this.tblFormat.Controls.Add(this.optTiff, 1, 1);
            this.tblFormat.Name = "tblFormat";
            // 
            // optPdf
            // 
            resources.ApplyResources(this.optPdf, "optPdf");
            this.optPdf.Name = "optPdf";
            this.optPdf.CheckedChanged += new System.EventHandler(this.optPdf_CheckedChanged);
            // 
            // optTiff
            // 
            this.optTiff.Checked = true;
            resources.ApplyResources(this.optTiff, "optTiff");
            this.optTiff.Name = "optTiff";
            this.optTiff.TabStop = true;
            this.optTiff.CheckedChanged += new System.EventHandler(this.optTiff_CheckedChanged);
            // 
            // Scaneinstellung
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdAbbrechen;
            this.Controls.Add(this.pnlControls);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Scaneinstellung";
            this.ShowInTaskbar = false;
            this.Closed += new System.EventHandler(this.ScaneinstellungClosed);
            this.Load += new System.EventHandler(this.ScaneinstellungLoad);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Scaneinstellung_KeyDown);
            this.pnlButtons.ResumeLayout(false);
            this.tblButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceScanning)).EndInit();
            this.pnlControls.ResumeLayout(false);
            this.tblControls.ResumeLayout(false);
            this.tblControls.PerformLayout();
            this.pnlScantyp.ResumeLayout(false);
            this.grpScantyp.ResumeLayout(false);
            this.tblScantyp.ResumeLayout(false);
            this.pnlBildmodus.ResumeLayout(false);
            this.grpBildmodus.ResumeLayout(false);
            this.tblBildmodus.ResumeLayout(false);
            this.pnlDpi.ResumeLayout(false);
            this.grpDpi.ResumeLayout(false);
            this.tblDpi.ResumeLayout(false);
            this.tblDpi.PerformLayout();
            this.pnlFormat.ResumeLayout(false);
            this.pnlFormat.PerformLayout();
            this.grpFormat.ResumeLayout(false);
            this.tblFormat.ResumeLayout(false);
            this.tblFormat.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource bindingSourceScanning;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.TableLayoutPanel tblButtons;
        private System.Windows.Forms.Button cmdAbbrechen;
        private System.Windows.Forms.Button cmdHilfe;
        private System.Windows.Forms.Button cmdStandard;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Panel pnlControls;
        private System.Windows.Forms.TableLayoutPanel tblControls;
        private System.Windows.Forms.CheckBox chkDialog;
        private System.Windows.Forms.CheckBox chkMultiTiff;
        private System.Windows.Forms.CheckBox chkDoppelseitig;
        private System.Windows.Forms.Label lblScanner;
        private System.Windows.Forms.TextBox txtScanner;
        private System.Windows.Forms.Panel pnlScantyp;
        private System.Windows.Forms.Panel pnlBildmodus;
        private System.Windows.Forms.Panel pnlDpi;
        private System.Windows.Forms.Panel pnlFormat;
        private System.Windows.Forms.Button cmdScannerAuswahl;
        private System.Windows.Forms.GroupBox grpScantyp;
        private System.Windows.Forms.TableLayoutPanel tblScantyp;
        private System.Windows.Forms.RadioButton optFlachbett;
        private System.Windows.Forms.RadioButton optEinzug;
        private System.Windows.Forms.GroupBox grpBildmodus;
        private System.Windows.Forms.TableLayoutPanel tblBildmodus;
        private System.Windows.Forms.RadioButton optSchwarzWeiss;
        private System.Windows.Forms.RadioButton optFarbe;
        private System.Windows.Forms.GroupBox grpDpi;
        private System.Windows.Forms.TableLayoutPanel tblDpi;
        private System.Windows.Forms.RadioButton optFein;
        private System.Windows.Forms.RadioButton optNormal;
        private System.Windows.Forms.GroupBox grpFormat;
        private System.Windows.Forms.TableLayoutPanel tblFormat;
        private System.Windows.Forms.RadioButton optPdf;
        private System.Windows.Forms.RadioButton optTiff;
    }
}
