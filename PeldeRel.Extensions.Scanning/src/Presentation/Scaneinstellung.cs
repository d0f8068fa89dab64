/*
 * Runs a modal scan-settings form. On load it opens the scan source last stored for the user,
 * shows its name and sets the option controls from a per-user registry string; OK turns the
 * controls into ScanProperties and hands them to IScanProcessing.Acquire. The options are kept as
 * one string of seven '0'/'1' flags in this order: feeder/flatbed, black-and-white/colour,
 * normal/fine, duplex, multi-page, driver dialog, TIFF/PDF. GetCurrentScanOptionsSettings builds
 * that string, ReadScanSettings pads it and InitScanDialog decodes it. TwainOpened holds the open
 * state, and because its setter resets the binding source, the OK and defaults buttons are enabled
 * or disabled with it. The source is closed when the form closes.
 */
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
        /// <summary>
        /// Namespace passed with every resourceDataManager lookup in this form.
        /// </summary>
        private const string ResourceNamespace = "PeldeRel.Extensions.Scanning";

        /// <summary>
        /// Caption for error boxes; ScaneinstellungLoad replaces it with the localized resource
        /// text, so errors raised earlier use this literal.
        /// </summary>
        private string exceptionTitle = "Scannen";
        /// <summary>
        /// Target directory for scans, copied into ScanProperties.Path on OK; it stays empty unless
        /// the caller sets Path before showing the form.
        /// </summary>
        private string path = string.Empty;

        public Scaneinstellung(
            WorkItem workItem, 
            IScanProcessing scanProcessing, 
            IResourceDataManager resourceDataManager, 
            string configPathLocal,
            string progPathHelp)
        {
            // Must be assigned before InitDialog, because InitDialog guards this field rather than
            // a parameter and would throw on a null field.
            this.resourceDataManager = resourceDataManager;
            this.TorderelHelpFacade = new HelpFacade(progPathHelp);

            // All argument checks, control creation and the hand-over to scanProcessing happen in
            // InitDialog; errors after the guards are traced and shown rather than thrown to the
            // caller.
            this.InitDialog(workItem, scanProcessing, configPathLocal);
        }

        void InitDialog(WorkItem workItem, IScanProcessing scanProcessing, string configPathLocal)
        {
            Torderel.Framework.Diagnostics.Guard.ArgumentNotNull(workItem, nameof (workItem));
            Torderel.Framework.Diagnostics.Guard.ArgumentNotNull(scanProcessing, nameof (scanProcessing));
            Torderel.Framework.Diagnostics.Guard.ArgumentNotNull(resourceDataManager, nameof (resourceDataManager));
            // An empty configPathLocal is rejected here as well, although the dialog does not read
            // it afterwards.
            Torderel.Framework.Diagnostics.Guard.ArgumentNotNullOrEmptyString(configPathLocal, nameof (configPathLocal));

            // Controls must exist before the try block, which reads this.Handle and rebinds
            // bindingSourceScanning.
            InitializeComponent();
            try
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::Scaneinstellung()");

                this.ScanProcessing = scanProcessing;
                this.ResourceDataManager = resourceDataManager;
                // Reading Handle forces the window handle to be created now, so the scan component
                // gets a parent window before Load runs.
                this.ScanProcessing.Handle = this.Handle.ToInt32();

                // The designer points the binding source at the type only; pointing it at this
                // instance makes the Enabled bindings of cmdOK and cmdStandard read the live
                // TwainOpened value.
                this.bindingSourceScanning.DataSource = this;
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                ExceptionInfo.ShowException(this.exceptionTitle, ex);
            }
            finally
            {
                Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::Scaneinstellung()");
            }
        }

        HelpFacade TorderelHelpFacade { get; }

        /// <summary>
        /// Set by the caller before ShowDialog; FillScanPropertiesFromDialog validates it only
        /// indirectly, through the ScanProperties.Path setter.
        /// </summary>
        public string Path
        {
            get => this.path;
            set => this.path = value;
        }

        IScanProcessing ScanProcessing { get; set; }

        /// <summary>
        /// Invoked, when acquring scan images had been stoped by ScanProcessing.
        /// </summary>
        private void AcquireCanceled()
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::AcquireCanceld");
            // Reverses the disabling done in CmdOkClick so the user can change settings and try
            // again.
            this.cmdOK.Enabled = true;
            this.cmdHilfe.Enabled = true;
            this.cmdStandard.Enabled = true;
            this.cmdScannerAuswahl.Enabled = true;
            this.pnlControls.Enabled = true;
            Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::OnAcquireCanceled");
        }

        private void AcquireFinished()
        {
            try
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::AcquireFinished");
                // Settings are stored only once a document has actually been scanned, so a
                // cancelled or failed scan leaves the stored choices as they were.
                this.WriteScanOptions();

                // Setting DialogResult on a modal form closes it, and the caller receives OK.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                ExceptionInfo.ShowException(this.exceptionTitle, ex);
            }
            finally
            {
                Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::AcquireFinished");
            }
        }

        /// <summary>
        /// Load the scan dialog.
        /// </summary>
        /// <param name="sender">Object of the sender</param>
        /// <param name="e">Events data</param>
        void ScaneinstellungLoad(object sender, EventArgs e)
        {
            try
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::Scaneinstellung_Load");
                // From here on, error boxes use the localized caption.
                this.exceptionTitle = this.resourceDataManager.Get<string>("ScanExceptionTitle", ResourceNamespace);

                ShowDpiAwareImages();

                try
                {
                    if (this.ScanProcessing != null)
                    {
                        // Empty when nothing has been stored yet; that empty name is passed to
                        // Open as it is.
                        var currentSource = this.ReadScanOptionsCurrentScanSource();
                        // The setter resets the bindings, so OK and the defaults button are
                        // enabled only when Open reports success.
                        this.TwainOpened = this.ScanProcessing.Open(currentSource);
                    }
                    else
                    {
                        this.TwainOpened = false;
                    }
                }
                catch
                {
                    // If Open throws, TwainOpened keeps its previous value (false on first load),
                    // so OK and defaults stay disabled and the controls keep their designer
                    // defaults.
                    var message = this.resourceDataManager.Get<string>("TwainNotOpenable", ResourceNamespace);
                    var title = this.resourceDataManager.Get<string>("ScanningDriver", ResourceNamespace);
                    MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (this.TwainOpened)
                {
                    if (this.ScanProcessing != null)
                    {
                        // GetScanSourceName puts in a "no scanner selected" text when
                        // CurrentSource is null, so the text box is never left empty for a null
                        // source.
                        this.txtScanner.Text = this.GetScanSourceName(this.ScanProcessing.CurrentSource);
                        // Saves the opened source's name so the next session opens the same
                        // scanner.
                        this.WriteScanOptionsCurrentScanSource();
                    }

                    // A source that opened but has a blank name ends the dialog after the message
                    // instead of showing unusable settings.
                    if (this.txtScanner.Text.Trim().Length == 0)
                    {
                        MessageBox.Show(this.resourceDataManager.Get<string>("ScannerAvailable", ResourceNamespace));
                        this.Close();
                    }
                    else
                    {
                        // Only this path sets the option controls from the stored string; in the
                        // other branches they keep their designer defaults.
                        this.InitScanDialog();
                    }
                }
                else
                {
                    string eswurdekeinscannerausgewaehlt = this.resourceDataManager.Get<string>("EsWurdeKeinScannerAusgewählt", ResourceNamespace);
                    string scanningDriver = this.resourceDataManager.Get<string>("ScanningDriver", ResourceNamespace);
                    MessageBox.Show(this, eswurdekeinscannerausgewaehlt ,scanningDriver, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // With no sources installed, selecting a scanner is pointless, so the
                    // selection button is switched off; otherwise the user can still pick one.
                    if (this.ScanProcessing != null && this.ScanProcessing.SourcesCount == 0)
                    {
                        this.txtScanner.Text = this.resourceDataManager.Get<string>("ScannerAvailable", ResourceNamespace);
                        this.cmdScannerAuswahl.Enabled = false;
                    }
                    else
                    {
                        this.txtScanner.Text = this.resourceDataManager.Get<string>("NoScanningDriverSelected", ResourceNamespace);
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                ExceptionInfo.ShowException(this.exceptionTitle, ex);
            }
            finally
            {
                Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::Scaneinstellung_Load");
            }
        }

        /// <summary>
        /// Replaces the designer images of the scanner-selection and help buttons with 16x16 images
        /// scaled for the current DPI; if scaling returns null the designer image is kept.
        /// </summary>
        void ShowDpiAwareImages()
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::ShowDpiAwareImages");

            var iconImageSource = Properties.Resource.FI_Auswahldialog_ImageIcon;
            var iconImage = Torderel.Framework.Windows.Forms.DpiDrawUtil.GetScaledImageFromIcon(iconImageSource, new Size(16, 16));
            if (iconImage != null)
            {
                this.cmdScannerAuswahl.Image = iconImage;
            }

            var helpIconImageSource = Properties.Resource.FI_Hilfe_ImageIcon;
            var helpImageImage = Torderel.Framework.Windows.Forms.DpiDrawUtil.GetScaledImageFromIcon(helpIconImageSource, new Size(16, 16));
            if (helpImageImage != null)
            {
                this.cmdHilfe.Image = helpImageImage;
            }

            Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::ShowDpiAwareImages");
        }

        /// <summary>
        /// Runs on every close, including Cancel and a closed window, so the source opened in Load
        /// or SelectScanner is always handed back to ScanProcessing.Close.
        /// </summary>
        void ScaneinstellungClosed(object sender, EventArgs e)
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::ScaneinstellungClosed");
            if (this.ScanProcessing != null)
            {
                // close the datasource (release ScanProcessing.Source)
                this.ScanProcessing.Close();
            }

            Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::ScaneinstellungClosed");
        }

        /// <summary>
        /// The button's own DialogResult already set OK before this handler runs; the finally block
        /// below keeps OK when a document was scanned and otherwise resets it to None, so the form stays open.
        /// </summary>
        void CmdOkClick(object sender, EventArgs e)
        {
            try
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::cmdOK_Click");
                // Locked first so a second click cannot start another acquisition while this one
                // runs.
                this.cmdOK.Enabled = false;
                this.cmdHilfe.Enabled = false;
                this.cmdStandard.Enabled = false;
                this.cmdScannerAuswahl.Enabled = false;

                ScanProperties scanProperties;
                if (!this.FillScanPropertiesFromDialog(out scanProperties))
                {
                    // Leaving here still runs the finally block, so with no scanned document the
                    // controls are re-enabled and the form stays open.
                    return;
                }

                // Anweisung zum Scannen.
                this.pnlControls.Enabled = false;

                if (this.ScanProcessing != null)
                {
                    // The result is read from ScanProcessing.ScanResult in finally as soon as
                    // Acquire returns.
                    this.ScanProcessing.Acquire(scanProperties);
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, "Exception: " + ex.Message);
                ExceptionInfo.ShowException(this.exceptionTitle, ex);
            }
            finally
            {
                // HasDocumentScanned alone decides the outcome: true stores the settings and
                // returns OK, anything else, including an exception or a missing ScanProcessing,
                // re-enables the controls and keeps the form open.
                if (this.ScanProcessing != null && this.ScanProcessing.ScanResult.HasDocumentScanned)
                {
                   this.AcquireFinished();
                }
                else
                {
                    this.AcquireCanceled();
                    this.DialogResult = DialogResult.None;
                }
                Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::cmdOK_Click");
            }
        }

        /// <summary>
        /// Maps each control group onto ScanProperties and returns false only when the
        /// ScanProperties.Path setter rejects Path with one of the listed exceptions, after the
        /// user has been told why.
        /// </summary>
        bool FillScanPropertiesFromDialog(out ScanProperties scanProperties)
        {
            scanProperties = new ScanProperties();

            // Set scandirectory
            try
            {
                // The ScanProperties.Path setter may throw; that is how an unusable directory is
                // detected.
                scanProperties.Path = this.Path;
            }
            catch (Exception ex)
            {
                // Only the listed path and IO errors become a user message; any other exception is
                // rethrown to CmdOkClick, which traces and shows it.
                if (ex is System.ArgumentNullException
                    || ex is System.Security.SecurityException
                    || ex is System.ArgumentException
                    || ex is System.IO.PathTooLongException
                    || ex is System.IO.IOException
                    || ex is System.UnauthorizedAccessException
                    || ex is System.IO.DirectoryNotFoundException
                    || ex is System.NotSupportedException)
                {
                    Tracer.Error(Namespace.TraceCategory, ex);
                    string message = this.resourceDataManager.Get<string>("PathInvalid", ResourceNamespace);
                    string caption = this.resourceDataManager.Get<string>("ScanTitle", ResourceNamespace);
                    // The resource text is formatted with the path as {0} and the exception
                    // message as {1}; the result is both traced and shown.
                    string outTrace = string.Format(message, this.Path, ex.Message);
                    Tracer.Error(Namespace.TraceCategory, outTrace);
                    MessageBox.Show(this, outTrace, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                else
                {
                    throw;
                }
            }

            scanProperties.FeederEnabled = this.optEinzug.Checked;
            // The black-and-white option maps to PixelType.Grayscale, every other choice to Color.
            scanProperties.PixelType = this.optSchwarzWeiss.Checked ? PixelType.BW : PixelType.RGB;
            // If neither resolution option is checked, ResolutionTyp keeps whatever ScanProperties
            // starts with; the same holds for FormatTyp below.
            if (this.optNormal.Checked)
            {
                scanProperties.ResolutionTyp = ResolutionTyp.Normal;
            }
            else if (this.optFein.Checked)
            {
                scanProperties.ResolutionTyp = ResolutionTyp.Fine;
            }

            if (this.optTiff.Checked)
            {
                scanProperties.FormatTyp = FormatTyp.TIFF;
            }
            else if (this.optPdf.Checked)
            {
                scanProperties.FormatTyp = FormatTyp.PDF;
            }

            scanProperties.DuplexEnabled = this.chkDoppelseitig.Checked;
            scanProperties.MultiTiff = this.chkMultiTiff.Checked;
            // The checkbox asks for the driver dialog to be shown, so the property is its inverse:
            // checked gives HideSetupDialog false.
            scanProperties.HideSetupDialog = !this.chkDialog.Checked;
            return true;
        }

        void CmdScannerAuswahlClick(object sender, EventArgs e)
        {
            try
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::cmdScannerAuswahl_Click");
                this.SelectScanner();
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                ExceptionInfo.ShowException(this.exceptionTitle, ex);
            }
            finally
            {
                Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::cmdScannerAuswahl_Click");
            }
        }

        void CmdAbbrechenClick(object sender, EventArgs e)
        {
            Tracer.Verbose(Namespace.TraceCategory, "Scaneinstellung::cmdAbbrechen_Click");
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Restores defaults by writing the all-zero settings string and reloading the controls
        /// from the registry, so the stored value and the controls are updated together: feeder (if
        /// supported), black-and-white, normal, no duplex, single page, no driver dialog, TIFF.
        /// </summary>
        void CmdStandardClick(object sender, EventArgs e)
        {
            try
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::cmdStandard_Click");
                this.WriteScanSettings(RegValueScanSettingsDefaultValue);
                this.InitScanDialog();
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                ExceptionInfo.ShowException(this.exceptionTitle, ex);
            }
            finally
            {
                Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::cmdStandard_Click");
            }
        }

        void CmdHilfeClick(object sender, EventArgs e)
        {
            this.ShowHelpWindow();
        }

        /// <summary>
        /// KeyPreview is set on the form, so F1 reaches this handler whichever control has the
        /// focus.
        /// </summary>
        void Scaneinstellung_KeyDown(object sender, KeyEventArgs e)
        {
            if (e?.KeyCode == Keys.F1)
            {
                this.ShowHelpWindow();
            }
        }

        void ShowHelpWindow()
        {
            try
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::ShowHelpWindow");
                // Opens a fixed help topic through the HelpFacade built from progPathHelp in the
                // constructor.
                this.TorderelHelpFacade.OpenLink(1035346);
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                ExceptionInfo.ShowException(this.exceptionTitle, ex);
            }
            finally
            {
                Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::ShowHelpWindow");
            }
        }

        /// <summary>
        /// Decodes the stored seven-flag string into the controls and enables options by what the
        /// current source supports; it is called after a source opens, after a new scanner is
        /// chosen and after defaults are restored.
        /// </summary>
        void InitScanDialog()
        {
            try
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::initScanDialog");

                // ReadScanSettings pads to seven characters, so the Substring calls below always
                // have a character to read.
                string scan = this.ReadScanSettings();
                // Without ScanProcessing, or with a source that has no feeder, the feeder option
                // is disabled.
                if (this.ScanProcessing != null && this.ScanProcessing.FeederSupported)
                {
                    this.optEinzug.Enabled = true;
                }
                else
                {
                    this.optEinzug.Enabled = false;
                }

                // Flag 0: "0" asks for the feeder, but falls back to flatbed when the feeder is
                // disabled; any other character means flatbed.
                if (scan.Substring(0, 1) == "0")
                {
                    if (this.optEinzug.Enabled)
                    {
                        this.optEinzug.Checked = true;
                    }
                    else
                    {
                        this.optFlachbett.Checked = true;
                    }
                }
                else
                {
                    this.optFlachbett.Checked = true;
                }

                this.optFarbe.Enabled = true;
                // Flag 1: "0" is black-and-white, anything else colour.
                if (scan.Substring(1, 1) == "0")
                {
                    this.optSchwarzWeiss.Checked = true;
                }
                else
                {
                    this.optFarbe.Checked = true;
                }

                // Flag 2: only "1" selects fine; "0" or any other character gives normal.
                switch (scan.Substring(2, 1))
                {
                    case "0":
                        this.optNormal.Checked = true;
                        break;
                    case "1":
                        this.optFein.Checked = true;
                        break;
                    default:
                        this.optNormal.Checked = true;
                        break;
                }
                // When the source reports no duplex, the checkbox is disabled and keeps its
                // current Checked state instead of taking flag 3.
                if (this.ScanProcessing != null && !this.ScanProcessing.DuplexAvailable)
                {
                    this.chkDoppelseitig.Enabled = false;
                }
                else
                {
                    this.chkDoppelseitig.Enabled = true;
                    if (scan.Substring(3, 1) == "0")
                    {
                        this.chkDoppelseitig.Checked = false;
                    }
                    else
                    {
                        this.chkDoppelseitig.Checked = true;
                    }
                }

                // Flag 4 (multi-page) and flag 5 (driver dialog) are "0" for unchecked and
                // anything else for checked.
                if (scan.Substring(4, 1) == "0")
                {
                    this.chkMultiTiff.Checked = false;
                }
                else
                {
                    this.chkMultiTiff.Checked = true;
                }

                if (scan.Substring(5, 1) == "0")
                {
                    this.chkDialog.Checked = false;
                }
                else
                {
                    this.chkDialog.Checked = true;
                }

                // Flag 6: only "1" selects PDF; every other value falls back to TIFF.
                switch (scan.Substring(6, 1))
                {
                    case "0":
                        this.optTiff.Checked = true;
                        break;
                    case "1":
                        this.optPdf.Checked = true;
                        break;
                    default:
                        this.optTiff.Checked = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                ExceptionInfo.ShowException(this.exceptionTitle, ex);
            }
            finally
            {
                Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::initScanDialog");
            }
        }

        void WriteScanOptions()
        {
            try
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::WriteScanOptions");

                // Einstellungen des Scanners merken, um sie für den nächsten Aufruf wiederherstellen zu können
                string strRegKey = this.GetCurrentScanOptionsSettings();
                // Example: flatbed, colour, fine, no duplex, multi-page, no driver dialog and PDF
                // are stored as "1110101".
                this.WriteScanSettings(strRegKey);
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                ExceptionInfo.ShowException(this.exceptionTitle, ex);
            }
            finally
            {
                Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::WriteScanOptions");
            }
        }

        /// <summary>
        /// Builds the settings string in the flag order that InitScanDialog reads back, one
        /// character per control group, always '0' or '1'.
        /// </summary>
        string GetCurrentScanOptionsSettings()
        {
            Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::GetCurrentScanOptionsSettings");

            string strRegKey = "";
            if (this.optEinzug.Checked)
            {
                strRegKey += "0";
            }
            else
            {
                strRegKey += "1";
            }

            if (this.optSchwarzWeiss.Checked)
            {
                strRegKey += "0";
            }
            else
            {
                strRegKey += "1";
            }

            if (this.optNormal.Checked)
            {
                strRegKey += "0";
            }
            else
            {
                strRegKey += "1";
            }

            if (!this.chkDoppelseitig.Checked)
            {
                strRegKey += "0";
            }
            else
            {
                strRegKey += "1";
            }

            if (!this.chkMultiTiff.Checked)
            {
                strRegKey += "0";
            }
            else
            {
                strRegKey += "1";
            }

            if (!this.chkDialog.Checked)
            {
                strRegKey += "0";
            }
            else
            {
                strRegKey += "1";
            }

            // If neither format option is checked, the string ends after six characters;
            // ReadScanSettings later pads it with "0", which reads as TIFF.
            if (this.optTiff.Checked)
            {
                strRegKey += "0";
            }
            else if (this.optPdf.Checked)
            {
                strRegKey += "1";
            }

            Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::GetCurrentScanOptionsSettings:" + strRegKey);
            return strRegKey;
        }


        /// <summary>
        /// Stores the current source's name (or an empty string when there is none) as the
        /// ScanSource value in the user's settings key, which ReadScanOptionsCurrentScanSource
        /// reads on the next load.
        /// </summary>
        void WriteScanOptionsCurrentScanSource()
        {
            try
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::WriteScanOptionsCurrentScanSource");

                string currentScanSourceName = (this.ScanProcessing != null && this.ScanProcessing.CurrentSource != null)
                    ? this.ScanProcessing.CurrentSource.Name
                    : string.Empty;

                // Opened for writing; if the key is missing it is created and then opened again,
                // and nothing is written if it still cannot be opened.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(RegScanUserSettings, true);
                if (key == null)
                {
                    Registry.CurrentUser.CreateSubKey(RegScanUserSettings)?.Close();
                    key = Registry.CurrentUser.OpenSubKey(RegScanUserSettings, true);
                }

                using (key)
                {
                    if (key != null)
                    {
                        key.SetValue(RegValueScanSource, currentScanSourceName);
                        key.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                ExceptionInfo.ShowException(this.exceptionTitle, ex);
            }
            finally
            {
                Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::WriteScanOptionsCurrentScanSource");
            }
        }

        /// <summary>
        /// Returns the stored source name, or an empty string when the key or the value is missing
        /// or reading fails; a missing key is created along the way.
        /// </summary>
        string ReadScanOptionsCurrentScanSource()
        {
            string source = String.Empty;

            try
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::ReadScanOptionsCurrentScanSource");
                RegistryKey key = Registry.CurrentUser.OpenSubKey(RegScanUserSettings, true);
                if (key == null)
                {
                    Registry.CurrentUser.CreateSubKey(RegScanUserSettings)?.Close();
                    key = Registry.CurrentUser.OpenSubKey(RegScanUserSettings, true);
                }

                using (key)
                {
                    if (key != null)
                    {
                        // A missing value gives null, and source stays empty.
                        object oSource = key.GetValue(RegValueScanSource);
                        if (oSource != null)
                        {
                            source = oSource.ToString();
                        }

                        key.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                ExceptionInfo.ShowException(this.exceptionTitle, ex);
            }
            finally
            {
                Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::ReadScanOptionsCurrentScanSource: " + source);
            }

            return source;
        }

        /// <summary>
        /// Liest den Scaneinstellungsschlüssel aus der Registrierung aus.
        /// </summary>
        string ReadScanSettings()
        {
            // Starts from the default so every failure, including an exception, still returns a
            // usable seven-character string.
            string strRegKey = RegValueScanSettingsDefaultValue;

            try
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::ReadScanSettings");
                RegistryKey key = Registry.CurrentUser.OpenSubKey(RegScanUserSettings, true);
                if (key == null)
                {
                    Registry.CurrentUser.CreateSubKey(RegScanUserSettings)?.Close();
                    key = Registry.CurrentUser.OpenSubKey(RegScanUserSettings, true);
                }

                using (key)
                {
                    if (key != null)
                    {
                        object oRegKey = key.GetValue(RegValueScanSettings);
                        if (oRegKey == null)
                        {
                            // On first use the default is written into the registry so the value
                            // exists from then on.
                            key.SetValue(RegValueScanSettings, RegValueScanSettingsDefaultValue);
                        }
                        else
                        {
                            // The stored value is used as a string; only its first seven characters
                            // are read by InitScanDialog, and longer values are not shortened.
                            strRegKey = (string)oRegKey;
                        }

                        key.Close();
                    }
                }

                if (string.IsNullOrEmpty(strRegKey))
                {
                    strRegKey = RegValueScanSettingsDefaultValue;
                }

                // Short values are padded with "0" to the default's length; for example, a stored
                // "101" becomes "1010000", which makes the missing options their defaults.
                if (strRegKey.Length < RegValueScanSettingsDefaultValue.Length)
                {
                    do
                    {
                        strRegKey += "0";
                    } while (strRegKey.Length < RegValueScanSettingsDefaultValue.Length);
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                ExceptionInfo.ShowException(this.exceptionTitle, ex);
            }
            finally
            {
                Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::ReadScanSettings: " + strRegKey);
            }

            return strRegKey;
        }

        /// <summary>
        /// Writes the given flag string unchanged as the Scan value; callers pass either
        /// GetCurrentScanOptionsSettings output or the default.
        /// </summary>
        void WriteScanSettings(string strRegKey)
        {
            try
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::WriteScanSettings: " + strRegKey);
                RegistryKey key = Registry.CurrentUser.OpenSubKey(RegScanUserSettings, true);
                if (key == null)
                {
                    Registry.CurrentUser.CreateSubKey(RegScanUserSettings)?.Close();
                    key = Registry.CurrentUser.OpenSubKey(RegScanUserSettings, true);
                }

                using (key)
                {
                    if (key != null)
                    {
                        key.SetValue(RegValueScanSettings, strRegKey);
                        key.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                ExceptionInfo.ShowException(this.exceptionTitle, ex);
            }
            finally
            {
                Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::WriteScanSettings");
            }
        }

        void SelectScanner()
        {
            try
            {
                Tracer.Verbose(Namespace.TraceCategory, "--> Scaneinstellung::SelectScanner");
                // The current choices are stored first, because InitScanDialog below reloads the
                // controls from the registry after the new source opens.
                this.WriteScanOptions();

                try
                {
                    // SelectSource returns whether a source is now open; the setter updates the OK
                    // and defaults buttons through the bindings.
                    this.TwainOpened = this.ScanProcessing.SelectSource();
                }
                catch
                {
                    var message = this.resourceDataManager.Get<string>("TwainNotOpenable", ResourceNamespace);
                    var title = this.resourceDataManager.Get<string>("ScanningDriver", ResourceNamespace);
                    MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (this.TwainOpened)
                {
                    this.txtScanner.Text = this.GetScanSourceName(this.ScanProcessing.CurrentSource);
                    this.WriteScanOptionsCurrentScanSource();
                    // Reloading sets the controls from the stored choices while taking the new
                    // source's feeder and duplex support into account.
                    this.InitScanDialog();
                }
                else
                {
                    // On cancel or failure only the text changes; the settings controls keep their
                    // values while OK and defaults are disabled.
                    this.txtScanner.Text = this.resourceDataManager.Get<string>("EsWurdeKeinScannerAusgewählt", ResourceNamespace);
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
                ExceptionInfo.ShowException(this.exceptionTitle, ex);
            }
            finally
            {
                Tracer.Verbose(Namespace.TraceCategory, "<-- Scaneinstellung::SelectScanner");
            }
        }

        void optPdf_CheckedChanged(object sender, EventArgs e)
        {
        }

        void optTiff_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the source's name, or the localized "no scanner selected" text when scanSource
        /// is null.
        /// </summary>
        string GetScanSourceName(ScanSource scanSource)
        {
            return scanSource != null ? scanSource.Name : this.resourceDataManager.Get<string>("EsWurdeKeinScannerAusgewählt", ResourceNamespace);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the reference is dropped here; the source itself is released through
                // ScanProcessing.Close in ScaneinstellungClosed.
                this.ScanProcessing = null;
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
