/*
 * Windows Forms user control for a report dialog. It shows a severity icon, a remark label, a
 * hosted report-list smart part, an optional resolve hint, and Save and OK buttons beside an
 * auto-open checkbox. The constructor builds the controls and writes window settings into the
 * smart-part info that the host reads through GetSmartPartInfo. The injected
 * ReportDialogController holds the shared state. OnLoad binds to it and loads the icon and
 * checkbox text from its ResourceDataManager, and after that the view follows its PropertyChanged
 * notifications for the remark and hint text. Save passes the checkbox state to the controller,
 * and OK closes the hosting form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Microparts;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.ReportDialog;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.ReportDialog
{
    /// <summary>
    /// ReportDialogView -> visual elements of the report-dialog
    /// </summary>
    [SmartPart("Microparts.ReportDialogView")]
    public sealed class ReportDialogView : UserControl, ISmartPartInfoProvider
    {
        /// <summary>
        /// Backing field for Controller; it is written only by the Controller setter, which also
        /// subscribes to the controller's PropertyChanged event.
        /// </summary>
        private ReportDialogController _controller;
        
        #region UI Designer

        /// <summary>
        /// Lower size limit for the hosting window, applied through windowSmartPartInfo1; the
        /// designer size of 800x480 lies between this limit and DialogMaximumSize.
        /// </summary>
        private static readonly Size DialogMinimumSize = new Size(640, 320);
        /// <summary>
        /// Upper size limit for the hosting window; because MaximizeBox is turned off, the user can
        /// reach this size only by dragging the sizable border.
        /// </summary>
        private static readonly Size DialogMaximumSize = new Size(1200, 800);


        /// <summary>
        /// Initializes a new instance of the <see cref="ReportDialogView"/> class.
        /// </summary>
        public ReportDialogView()
        {
            // Creates every control and windowSmartPartInfo1, so all later steps in the
            // constructor depend on this call running first.
            InitializeComponent();

            // Must follow InitializeComponent, because it assigns buttonOk as the accept button
            // and writes into windowSmartPartInfo1, and both are created there.
            InitializeWindowsSmartPartInfo();

            // Set before OnLoad, because AdjustPicture reads this style to choose the severity
            // icon.
            ReportDialogStyle = MicropartStyle.Information;

            // Runs after InitializeComponent, so the buttons already carry their designer size of
            // 100x23 when they are rescaled.
            ShowDpiAwareImages();
        }


        /// <summary>
        /// Shows DPI aware graphics.
        /// </summary>
        private void ShowDpiAwareImages()
        {
            // show dpi aware images and sizes
            buttonOk.Size = DpiDrawUtil.GetScaledSize(buttonOk.Size);
            // Each button is replaced with the size that DpiDrawUtil.GetScaledSize returns for its
            // designer size; the layout positions are left unchanged.
            buttonSave.Size = DpiDrawUtil.GetScaledSize(buttonSave.Size);
        }

        /// <summary>
        /// Gets or sets the <see cref="MicropartStyle"/>.
        /// </summary>
        private MicropartStyle ReportDialogStyle { get; set; }

        #endregion
        
        /// <summary>
        /// Inits the window smart part info1 with default values.
        /// </summary>
        private void InitializeWindowsSmartPartInfo()
        {
            // Sets buttonOk as the accept button, so pressing Enter in the hosting window triggers
            // OnOkButtonClicked.
            windowSmartPartInfo1.AcceptButton = buttonOk;
            windowSmartPartInfo1.MinimumSize = DialogMinimumSize;
            windowSmartPartInfo1.MaximumSize = DialogMaximumSize;
            windowSmartPartInfo1.MaximizeBox = false;
            windowSmartPartInfo1.MinimizeBox = false;
            // A sizable border, with maximize and minimize turned off, lets the user resize the
            // window only within DialogMinimumSize and DialogMaximumSize.
            windowSmartPartInfo1.BorderStyle = FormBorderStyle.Sizable;
            windowSmartPartInfo1.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Inits the controls.
        /// </summary>
        private void InitializeControls()
        {
            // init text for auto open
            checkBoxAutoOpenHtml.Text = Controller.ResourceDataManager.Get<string>("Torderel_PeldeRel_AppComponents_Microparts_ReportDialog_AutoOpenText", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Text");

            // initial the check-box
            checkBoxAutoOpenHtml.Checked = Controller.ReportListSetupData.HtmlAutoOpen;

            // hint to resolve the parameter-value
            pictureBoxResolveHint.Visible = false;
            // The hint stays hidden until the controller reports a non-empty ResolveHintText
            // through OnReportDialogControllerPropertyChanged.
            labelResolveHint.Visible = false;
        }

        #region ISmartPartInfoProvider Members

        /// <summary>
        /// Gets smart part information object for the specified type of object.
        /// </summary>
        /// <param name="smartPartInfoType">The type of smart part information that is required. It has to be assignable from <see cref="WindowSmartPartInfo"/>.</param>
        /// <returns>A <see cref="WindowSmartPartInfo"/> object containing the infos.</returns>
        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            // Delegates to infoProvider, whose Items list holds windowSmartPartInfo1 (added in
            // InitializeComponent), so the host receives the window settings written in
            // InitializeWindowsSmartPartInfo.
            return infoProvider.GetSmartPartInfo(smartPartInfoType);
        }

        /// <summary>
        /// Part of ISmartPartInfoProvider; it is raised only through FireRefreshSmartPartInfo.
        /// </summary>
        public event EventHandler RefreshSmartPartInfo;

        #endregion

        #region Overrides

        /// <summary>
        /// Overrides OnLoad to initialize some UI elements or registered controller-properties.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Replaces the designer's type-only data source with the live controller instance.
            // Controller is dereferenced from here on, so it must be set before the control loads.
            bindingSourceDialogView.DataSource = Controller;

            // Needs Controller.ResourceDataManager to load the icon, so it runs after the
            // controller has been bound.
            AdjustMicropartStyle();

            // Reads the checkbox text and its initial state from the controller before the Load
            // event is raised.
            InitializeControls();

            // Called last, so handlers of the Load event see fully initialized controls.
            base.OnLoad(e);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.Control and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Any cleanup failure that is not a system exception is recorded rather than thrown,
            // and the finally block always lets the base class release its resources.
            try
            {
                if (disposing)
                {
                    // get rid of images
                    if (pictureSeverity != null)
                    {
                        // Detaches the bitmap obtained from the resource manager before the
                        // picture box itself is disposed.
                        pictureSeverity.Image = null;
                        pictureSeverity.Dispose();
                    }

                    // dispose child-controls
                    if (components != null)
                    {
                        // Disposes the designer container, which holds bindingSourceDialogView.
                        components.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // System exceptions are rethrown without being recorded; every other exception is
                // logged as Fatal and then dropped.
                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }

                // record any other exception
                DmsRecorder.RecordError(Reasons.Fatal, ReportDialogModule.DialogDispose, "Torderel.PeldeRel.AppComponents.TraceCategory.Microparts", ex);
            }
            finally
            {
                // Runs even after an error, so the Control base class always performs its own
                // disposal.
                base.Dispose(disposing);
            }
        }
        #endregion

        #region private functions

        /// <summary>
        /// Adjusts micropart style.
        /// </summary>
        private void AdjustMicropartStyle()
        {
            // The style currently affects only the severity icon.
            AdjustPicture();    
        }

        /// <summary>
        /// Adjusts the picture or icon.
        /// </summary>
        private void AdjustPicture()
        {
            string resourceName;
            // Maps the style to an image resource name. None and any unlisted value use the same
            // icon as Information.
            switch (ReportDialogStyle)
            {
                case MicropartStyle.Information:
                case MicropartStyle.None:
                    resourceName = "SI_Information_32x32";
                    break;
                case MicropartStyle.Warning:
                    resourceName = "SI_Warnung_32x32";
                    break;
                case MicropartStyle.Error:
                    resourceName = "SI_Fehler_32x32";
                    break;
                default:
                    resourceName = "SI_Information_32x32";
                    break;
            }

            // First of all get information-icon -> should always be there  
            Bitmap iconBitmap = Controller.ResourceDataManager.Get<Bitmap>(resourceName, "Torderel.PeldeRel.AppComponents.Microparts.Resources.Image");

            // iconBitmap can now be null
            if (iconBitmap != null)
                pictureSeverity.Image = iconBitmap;
        }

        /// <summary>
        /// Updates the remark and state text.
        /// </summary>
        /// <param name="remarkText">The remark text.</param>
        /// <param name="remarkTextVisible">if set to <c>true</c> the remark text is visible.</param>
        private void UpdateRemarkAndStateText(string remarkText, bool remarkTextVisible)
        {
            // set text 
            labelRemarkAndState.Text = remarkText;

            // adjust visibility of the label
            labelRemarkAndState.Visible = remarkTextVisible;
        }

        /// <summary>
        /// Updates the resolve hint text.
        /// </summary>
        /// <param name="resolveHintText">The resolve hint text.</param>
        private void UpdateResolveHintText(string resolveHintText)
        {
            // Only system exceptions leave this method; any other exception is dropped, and the
            // hint controls keep whatever state they had reached at that point.
            try
            {
                // set text for resolve-hint
                if (!String.IsNullOrEmpty(resolveHintText))
                {
                    // show picture
                    pictureBoxResolveHint.Visible = true;
                    // The picture and the label are always shown or hidden together, so the hint
                    // appears as a single unit.
                    labelResolveHint.Visible = true;

                    // adjust picture
                    pictureBoxResolveHint.Image = Controller.ResourceDataManager.Get<Bitmap>("SI_Warnung_32x32", "Torderel.PeldeRel.AppComponents.Microparts.Resources.Image");
                    // A null or empty hint takes the else branch below, which hides both controls
                    // and clears their image and text.
                    labelResolveHint.Text = resolveHintText;
                }
                else
                {
                    pictureBoxResolveHint.Visible = false;
                    labelResolveHint.Visible = false;

                    // Clearing the image and text means a hidden hint keeps no stale content.
                    pictureBoxResolveHint.Image = null;
                    labelResolveHint.Text = null;
                }
            }
            catch (Exception ex)
            {
                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Fires the refresh smart part information-event.
        /// </summary>
        private void FireRefreshSmartPartInfo()
        {
            // The handler is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a null dereference.
            EventHandler eventHandler = RefreshSmartPartInfo;
            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }
        }
        #endregion

        #region event-handler

        /// <summary>
        /// Handles some property-changes from the core report-dialog-controller.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReportDialogControllerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are matched as strings, so they must match the controller's property
            // names exactly; any other name is ignored.
            switch (e.PropertyName)
            {
                case "RemarkAndStateText":
                case "RemarkAndStatePresent":
                    // A change to either property rereads both, so the label text and its
                    // visibility always match the controller's current values.
                    UpdateRemarkAndStateText(Controller.RemarkAndStateText, Controller.RemarkAndStatePresent);
                    break;

                case "ResolveHintText":
                    // The hint picture and label are shown for a non-empty text and hidden for a
                    // null or empty one.
                    UpdateResolveHintText(Controller.ResolveHintText);
                    break;
                
                default:
                    break;          
            }
        }

        /// <summary>
        /// Closes the dialog (on ok).
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnOkButtonClicked(object sender, EventArgs e)
        {
            // The control is hosted inside a form; closing that form ends the dialog. When the
            // control has no parent form, the click does nothing.
            if(ParentForm != null)
                ParentForm.Close();
        }

        /// <summary>
        /// Opens the save-file dialog.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnButtonSaveClicked(object sender, EventArgs e)
        {
			// Passes the checkbox state at the moment of the click; the controller handles the
			// save itself.
			Controller.SaveReport(checkBoxAutoOpenHtml.Checked);
        }
        #endregion

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Root layout grid with 5 columns of 10, 40, 3, 100% and 10. At a width of 800 the percent
        /// column gets 737, which is 731 after margins, starting at x 56.
        /// </summary>
        private Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel backgroundLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel buttonLayoutPanel;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonOk;
        /// <summary>
        /// Carries the window settings (accept button, size limits, border) that the host reads
        /// through infoProvider.
        /// </summary>
        private Torderel.Framework.Windows.Forms.WindowSmartPartInfo windowSmartPartInfo1;
        /// <summary>
        /// Hosts the smart part named Microparts.ReportListView in the row that takes the remaining
        /// height.
        /// </summary>
        private Torderel.Framework.Windows.Forms.SmartPartPlaceholder gridPlaceholder;
        private System.Windows.Forms.PictureBox pictureSeverity;
        private System.Windows.Forms.Label labelRemarkAndState;
        /// <summary>
        /// Its DataSource is a type at design time and the live controller after OnLoad.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSourceDialogView;
        private Torderel.Framework.Windows.Controls.ExtendedCheckBox checkBoxAutoOpenHtml;
        private System.Windows.Forms.PictureBox pictureBoxResolveHint;
        private System.Windows.Forms.Label labelResolveHint;
        private Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider infoProvider;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.backgroundLayoutPanel = new Torderel.Framework.Windows.Controls.ExtendedTableLayoutPanel();
            this.buttonLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.checkBoxAutoOpenHtml = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
            this.gridPlaceholder = new Torderel.Framework.Windows.Forms.SmartPartPlaceholder();
            this.pictureSeverity = new System.Windows.Forms.PictureBox();
            this.labelRemarkAndState = new System.Windows.Forms.Label();
            this.infoProvider = new Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
            this.windowSmartPartInfo1 = new Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
            this.pictureBoxResolveHint = new System.Windows.Forms.PictureBox();
            this.labelResolveHint = new System.Windows.Forms.Label();
            this.bindingSourceDialogView = new System.Windows.Forms.BindingSource(this.components);
            this.backgroundLayoutPanel.SuspendLayout();
            this.buttonLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSeverity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxResolveHint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDialogView)).BeginInit();
            this.SuspendLayout();
            // 
            // backgroundLayoutPanel
            // 
            this.backgroundLayoutPanel.ColumnCount = 5;
            this.backgroundLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.backgroundLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.backgroundLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.backgroundLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.backgroundLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.backgroundLayoutPanel.Controls.Add(this.buttonLayoutPanel, 3, 7);
            this.backgroundLayoutPanel.Controls.Add(this.gridPlaceholder, 3, 5);
            this.backgroundLayoutPanel.Controls.Add(this.pictureSeverity, 1, 2);
            this.backgroundLayoutPanel.Controls.Add(this.labelRemarkAndState, 3, 1);
            this.backgroundLayoutPanel.Controls.Add(this.pictureBoxResolveHint, 1, 6);
            this.backgroundLayoutPanel.Controls.Add(this.labelResolveHint, 3, 6);
            this.backgroundLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundLayoutPanel.Name = "backgroundLayoutPanel";
            this.backgroundLayoutPanel.RowCount = 9;
            this.backgroundLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.backgroundLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.backgroundLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.backgroundLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.backgroundLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.backgroundLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.backgroundLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.backgroundLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.backgroundLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.backgroundLayoutPanel.Size = new System.Drawing.Size(800, 480);
            this.backgroundLayoutPanel.TabIndex = 0;
            // 
            // buttonLayoutPanel
            // 
            this.buttonLayoutPanel.AutoSize = true;
            this.buttonLayoutPanel.ColumnCount = 5;
            this.buttonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.buttonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.buttonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.buttonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.buttonLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.buttonLayoutPanel.Controls.Add(this.buttonSave, 2, 0);
            this.buttonLayoutPanel.Controls.Add(this.buttonOk, 4, 0);
            this.buttonLayoutPanel.Controls.Add(this.checkBoxAutoOpenHtml, 0, 0);
            this.buttonLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonLayoutPanel.Location = new System.Drawing.Point(56, 438);
            this.buttonLayoutPanel.Name = "buttonLayoutPanel";
            this.buttonLayoutPanel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonLayoutPanel.RowCount = 1;
            this.buttonLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.buttonLayoutPanel.Size = new System.Drawing.Size(731, 29);
            this.buttonLayoutPanel.TabIndex = 0;
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Location = new System.Drawing.Point(517, 3);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(100, 23);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "&Speichern...";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.OnButtonSaveClicked);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(628, 3);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(100, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "&OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.OnOkButtonClicked);
            // 
            // checkBoxAutoOpenHtml
            // 
            this.checkBoxAutoOpenHtml.AutoSize = true;
            this.checkBoxAutoOpenHtml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxAutoOpenHtml.Location = new System.Drawing.Point(3, 3);
            this.checkBoxAutoOpenHtml.Name = "checkBoxAutoOpenHtml";
            this.checkBoxAutoOpenHtml.Size = new System.Drawing.Size(503, 23);
            this.checkBoxAutoOpenHtml.TabIndex = 2;
            this.checkBoxAutoOpenHtml.Text = "&HTML-Dokument nach Speichern automatisch öffnen";
            this.checkBoxAutoOpenHtml.UseVisualStyleBackColor = true;
            // 
            // gridPlaceholder
            // 
            this.gridPlaceholder.BackColor = System.Drawing.Color.Transparent;
            this.gridPlaceholder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPlaceholder.Location = new System.Drawing.Point(56, 31);
            this.gridPlaceholder.Name = "gridPlaceholder";
            this.gridPlaceholder.Size = new System.Drawing.Size(731, 382);
            this.gridPlaceholder.SmartPartName = "Microparts.ReportListView";
            this.gridPlaceholder.TabIndex = 1;
            // 
            // pictureSeverity
            // 
            this.pictureSeverity.Location = new System.Drawing.Point(13, 26);
            this.pictureSeverity.Name = "pictureSeverity";
            this.backgroundLayoutPanel.SetRowSpan(this.pictureSeverity, 4);
            this.pictureSeverity.Size = new System.Drawing.Size(34, 40);
            this.pictureSeverity.TabIndex = 2;
            this.pictureSeverity.TabStop = false;
            // 
            // labelRemarkAndState
            // 
            this.labelRemarkAndState.AutoSize = true;
            this.labelRemarkAndState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRemarkAndState.Location = new System.Drawing.Point(56, 10);
            this.labelRemarkAndState.Name = "labelRemarkAndState";
            this.labelRemarkAndState.Size = new System.Drawing.Size(731, 13);
            this.labelRemarkAndState.TabIndex = 3;
            this.labelRemarkAndState.Visible = false;
            // 
            // windowSmartPartInfo1
            // 
            this.windowSmartPartInfo1.AcceptButton = null;
            this.windowSmartPartInfo1.CancelButton = null;
            this.windowSmartPartInfo1.Description = "";
            this.windowSmartPartInfo1.Title = "{0}";
            this.infoProvider.Items.Add(this.windowSmartPartInfo1);
            // 
            // pictureBoxResolveHint
            // 
            this.pictureBoxResolveHint.Location = new System.Drawing.Point(13, 419);
            this.pictureBoxResolveHint.Name = "pictureBoxResolveHint";
            this.backgroundLayoutPanel.SetRowSpan(this.pictureBoxResolveHint, 3);
            this.pictureBoxResolveHint.Size = new System.Drawing.Size(34, 50);
            this.pictureBoxResolveHint.TabIndex = 4;
            this.pictureBoxResolveHint.TabStop = false;
            // 
            // labelResolveHint
            // 
            this.labelResolveHint.AutoSize = true;
            this.labelResolveHint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelResolveHint.Location = new System.Drawing.Point(56, 419);
            this.labelResolveHint.Margin = new System.Windows.Forms.Padding(3);
            this.labelResolveHint.Name = "labelResolveHint";
            this.labelResolveHint.Size = new System.Drawing.Size(731, 13);
            this.labelResolveHint.TabIndex = 5;
            // 
            // bindingSourceDialogView
            // 
            this.bindingSourceDialogView.DataSource = typeof(ReportDialogController);
            // 
            // ReportDialogView
            // 
            this.Controls.Add(this.backgroundLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ReportDialogView";
            this.Size = new System.Drawing.Size(800, 480);
            this.backgroundLayoutPanel.ResumeLayout(false);
            this.backgroundLayoutPanel.PerformLayout();
            this.buttonLayoutPanel.ResumeLayout(false);
            this.buttonLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSeverity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxResolveHint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDialogView)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The current controller instance is set
        /// </summary>
        [Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
        public ReportDialogController Controller
        {
            set
            {
                // The field is replaced without any check, so a null value simply leaves the view
                // without a controller.
                _controller = value;

                // Only a non-null controller gets the PropertyChanged subscription that drives the
                // remark and hint updates.
                if (_controller != null)
                {
                    // register for property-changes from the ReportDialogController
                    _controller.PropertyChanged += OnReportDialogControllerPropertyChanged;
                }
            }
            // Returns null until a controller has been set; OnLoad and InitializeControls
            // dereference it without a null check.
            get { return _controller; }
        }
        #endregion
    }
}
