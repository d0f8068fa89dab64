/*
 * Shows a modal expert-settings dialog whose controls are all driven by the controller's view
 * model. The controller is injected after construction, so every data binding and button handler
 * is wired in OnLoad rather than in the constructor. OnLoad first publishes the dialog title
 * through the window smart-part info and raises RefreshSmartPartInfo, then binds each label, text
 * box and check box to a view-model property, and finally routes the five buttons to controller
 * handlers. The view holds no settings state of its own: values live in the view model, and
 * actions such as saving, resetting or restoring are left to the controller.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.OpCodes;
using Torderel.Framework.Extensions;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;

#endregion

namespace PeldeRel.Migration.Wizard.Presentation.MigrationExpertConfiguration
{
	/// <summary>
	/// Registers the view under this smart-part name so the framework can find it and show it in a
	/// window described by GetSmartPartInfo.
	/// </summary>
	[SmartPart("PeldeRel.Migration.Wizard.Presentation.MigrationExpertConfigurationView")]
	public class MigrationExpertConfigurationView : UserControl, ISmartPartInfoProvider
	{
		/// <summary>
		/// The object builder creates a new controller for each view and sets it here; it must be
		/// set before OnLoad, which dereferences Controller.ViewModel with no null check.
		/// </summary>
		[CreateNew]
		public MigrationExpertConfigurationController Controller { get; set; }

		public MigrationExpertConfigurationView()
		{
			// Only builds the control tree; Controller cannot be set until the constructor has
			// returned, so nothing here may touch it.
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			// The recording scope wraps the whole load, including binding setup, as one user
			// event, and the using block closes it even if a binding throws.
			using (DmsRecorder.RecordScope(Reasons.UserEvent, MigrationExpertConfigurationViewModule.OnLoad, string.Empty))
			{
				// Raises the Load event before any binding exists, so Load subscribers see the
				// designer defaults, not view-model values.
				base.OnLoad(e);
				// The title is set before the bindings so the host window can show it as soon as
				// the control loads.
				SetTitle();
				_roundedButtonSetConfiguration.DataBindings.Add("Text", Controller.ViewModel, "SetConfigurationText");
				_roundedButtonResetConfiguration.DataBindings.Add("Text", Controller.ViewModel, "ResetConfigurationText");
				_roundedButtonCancel.DataBindings.Add("Text", Controller.ViewModel, "CancelText");
				_roundedButtonRestoreLogs.DataBindings.Add("Text", Controller.ViewModel, "RestoreLogsText");
				_roundedButtonRestoreMigrationSettings.DataBindings.Add("Text", Controller.ViewModel, "RestoreMigrationSettingsText");
				_labelBlockSize.DataBindings.Add("Text", Controller.ViewModel, "BlockSizeText");
				// These bindings name the view-model properties as plain strings, so renaming
				// BlockSize, DiskSpaceFactorMedias or Timeout compiles cleanly and fails only when
				// the binding runs.
				_textBoxBlockSize.DataBindings.Add("Text", Controller.ViewModel, "BlockSize");
				_xmlLabelDiskSpaceFactorMedias.DataBindings.Add("Text", Controller.ViewModel, "DiskSpaceFactorMediasText");
				_textBoxDiskSpaceFactorMedias.DataBindings.Add("Text", Controller.ViewModel, "DiskSpaceFactorMedias");
				_xmlLabelTimeout.DataBindings.Add("Text", Controller.ViewModel, "TimeoutText");
				_textBoxTimeout.DataBindings.Add("Text", Controller.ViewModel, "Timeout");
				// With nameof, a property rename breaks the build instead of the dialog; with the
				// default update mode, a change reaches the view model when the control validates,
				// not on every click.
				_checkBoxAnnotations.DataBindings.Add("Checked", Controller.ViewModel, nameof(Controller.ViewModel.MigrateAnnotations));
				_checkBoxRevisions.DataBindings.Add("Checked", Controller.ViewModel, nameof(Controller.ViewModel.MigrateRevisions));
				// Each of these check boxes gets two bindings, one for its caption and one for its
				// state, while the annotation, revision and media boxes keep the captions set by
				// the designer.
				_checkBoxActivateWithoutMissingDocuments.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.ActivateWithoutMissingDocumentsCheckText));
				_checkBoxActivateWithoutMissingDocuments.DataBindings.Add("Checked", Controller.ViewModel, nameof(Controller.ViewModel.ActivateWithoutMissingDocumentsCheckValue));
				// A ticked media check box means the media inspection is skipped, so Checked maps
				// directly to SkipMediaInspection.
				_checkBoxMediaCheck.DataBindings.Add("Checked", Controller.ViewModel, nameof(Controller.ViewModel.SkipMediaInspection));
				_checkBoxDeactivateInspectionAnwalt.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateInspectionAnwaltText));
				_checkBoxDeactivateInspectionAnwalt.DataBindings.Add("Checked", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateInspectionAnwalt));
				_extendedCheckBoxAreaMappingExpertMode.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.IsAreaMappingExpertModeActiveText));
				_extendedCheckBoxAreaMappingExpertMode.DataBindings.Add("Checked", Controller.ViewModel, nameof(Controller.ViewModel.IsAreaMappingExpertModeActive));
				_checkBoxIgnoreErrors.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.IgnoreErrorsText));
				_checkBoxIgnoreErrors.DataBindings.Add("Checked", Controller.ViewModel, nameof(Controller.ViewModel.IgnoreErrors));
				_checkBoxSkipAnalyseGroups.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.SkipAnalyseGroupsText));
				_checkBoxSkipAnalyseGroups.DataBindings.Add("Checked", Controller.ViewModel, nameof(Controller.ViewModel.SkipAnalyseGroups));
				_checkBoxDeactivateMissingAclRightsInspection.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateMissingAclRightsInspectionText));
				_checkBoxDeactivateMissingAclRightsInspection.DataBindings.Add("Checked", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateMissingAclRightsInspection));
				_checkBoxDeactivateMailRetrieveServiceInspection.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateMailRetrieveServiceInspectionText));
				_checkBoxDeactivateMailRetrieveServiceInspection.DataBindings.Add("Checked", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateMailRetrieveServiceInspection));
				_checkBoxDeactivateDiskSpaceInspection.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateDiskSpaceInspectionText));
				_checkBoxDeactivateDiskSpaceInspection.DataBindings.Add("Checked", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateDiskSpaceInspection));
				_checkBoxDeactivateHasDocumentsWithAktenInspection.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateHasDocumentsWithAktenInspectionText));
				_checkBoxDeactivateHasDocumentsWithAktenInspection.DataBindings.Add("Checked", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateHasDocumentsWithAktenInspection));
				_checkBoxDeactivateAreasDmsClassicInspection.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateAreasDmsClassicInspectionText));
				_checkBoxDeactivateAreasDmsClassicInspection.DataBindings.Add("Checked", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateAreasDmsClassicInspection));
				_checkBoxDeactivateAreasDmsClassicCountInspection.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateAreasDmsClassicCountInspectionText));
				_checkBoxDeactivateAreasDmsClassicCountInspection.DataBindings.Add("Checked", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateAreasDmsClassicCountInspection));
				_checkBoxDeactivateCheckAclRightsInspection.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateCheckAclRightsInspectionText));
				_checkBoxDeactivateCheckAclRightsInspection.DataBindings.Add("Checked", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateCheckAclRightsInspection));
				_checkBoxDeactivateDocuAclInspection.DataBindings.Add("Text", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateDocuAclInspectionText));
				_checkBoxDeactivateDocuAclInspection.DataBindings.Add("Checked", Controller.ViewModel, nameof(Controller.ViewModel.DeactivateDocuAclInspection));
				// Handlers are attached after the bindings, so a click can only reach the
				// controller once every control is connected to the view model.
				_roundedButtonSetConfiguration.Click += Controller.OnSetConfigurationClicked;
				_roundedButtonResetConfiguration.Click += Controller.OnResetConfigurationClicked;
				_roundedButtonRestoreLogs.Click += Controller.OnRestoreLogsClicked;
				_roundedButtonRestoreMigrationSettings.Click += Controller.OnRestoreMigrationSettingsClicked;
				// Cancel is also the window's CancelButton in the designer setup, so the Escape
				// key reaches the same controller handler.
				_roundedButtonCancel.Click += Controller.OnCloseClicked;
			}
		}

		/// <summary>
		/// Ignores the requested type and always returns the single window info built by the
		/// designer, which makes the window modal, centred on its parent and without a maximize
		/// box.
		/// </summary>
		public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
		{
			return _windowSmartPartInfo;
		}

		/// <summary>
		/// Raised only by SetTitle, so the host reads the new title again.
		/// </summary>
		public event EventHandler RefreshSmartPartInfo;

		private void SetTitle()
		{
			// The title is copied once and is not bound, so later changes to DialogTitle do not
			// reach the window.
			_windowSmartPartInfo.Title = Controller.ViewModel.DialogTitle;
			// The null-conditional call makes this a no-op when no host has subscribed yet.
			RefreshSmartPartInfo?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Only the designer container is disposed here; the child controls are disposed by the
		/// base UserControl.
		/// </summary>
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
			this._windowSmartPartInfo = new Torderel.Framework.Windows.Forms.WindowSmartPartInfo();
			this._roundedButtonCancel = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._tableLayoutPanelInner = new System.Windows.Forms.TableLayoutPanel();
			this._textBoxBlockSize = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this._labelBlockSize = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._xmlLabelDiskSpaceFactorMedias = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._textBoxDiskSpaceFactorMedias = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this._xmlLabelTimeout = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._textBoxTimeout = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this._roundedButtonRestoreLogs = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
			this._roundedButtonRestoreMigrationSettings = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
			this._checkBoxAnnotations = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._checkBoxRevisions = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._checkBoxActivateWithoutMissingDocuments = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._checkBoxMediaCheck = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._checkBoxDeactivateInspectionAnwalt = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._extendedCheckBoxAreaMappingExpertMode = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._checkBoxIgnoreErrors = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._checkBoxSkipAnalyseGroups = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._checkBoxDeactivateMissingAclRightsInspection = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._checkBoxDeactivateMailRetrieveServiceInspection = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._checkBoxDeactivateDiskSpaceInspection = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._checkBoxDeactivateHasDocumentsWithAktenInspection = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._checkBoxDeactivateAreasDmsClassicInspection = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._checkBoxDeactivateAreasDmsClassicCountInspection = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._checkBoxDeactivateCheckAclRightsInspection = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._checkBoxDeactivateDocuAclInspection = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this._tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
			this._roundedButtonSetConfiguration = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
			this._roundedButtonResetConfiguration = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
			this._tableLayoutPanel.SuspendLayout();
			this._tableLayoutPanelInner.SuspendLayout();
			this._tableLayoutPanelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// _windowSmartPartInfo
			// 
			this._windowSmartPartInfo.AcceptButton = null;
			this._windowSmartPartInfo.CancelButton = this._roundedButtonCancel;
			this._windowSmartPartInfo.Description = "";
			this._windowSmartPartInfo.MaximizeBox = false;
			this._windowSmartPartInfo.Modal = true;
			this._windowSmartPartInfo.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this._windowSmartPartInfo.Title = "";
			// 
			// _roundedButtonCancel
			// 
			this._roundedButtonCancel.AutoSize = true;
			this._roundedButtonCancel.Location = new System.Drawing.Point(3, 3);
			this._roundedButtonCancel.MinimumSize = new System.Drawing.Size(80, 25);
			this._roundedButtonCancel.Name = "_roundedButtonCancel";
			this._roundedButtonCancel.Size = new System.Drawing.Size(80, 25);
			this._roundedButtonCancel.TabIndex = 2;
			this._roundedButtonCancel.Text = "Text";
			// 
			// _tableLayoutPanel
			// 
			this._tableLayoutPanel.AutoSize = true;
			this._tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._tableLayoutPanel.ColumnCount = 1;
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelInner, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelButtons, 0, 1);
			this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanel.Location = new System.Drawing.Point(20, 18);
			this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			this._tableLayoutPanel.RowCount = 2;
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this._tableLayoutPanel.Size = new System.Drawing.Size(510, 594);
			this._tableLayoutPanel.TabIndex = 1;
			// 
			// _tableLayoutPanelInner
			// 
			this._tableLayoutPanelInner.AutoSize = true;
			this._tableLayoutPanelInner.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._tableLayoutPanelInner.ColumnCount = 2;
			this._tableLayoutPanelInner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelInner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanelInner.Controls.Add(this._textBoxBlockSize, 1, 0);
			this._tableLayoutPanelInner.Controls.Add(this._labelBlockSize, 0, 0);
			this._tableLayoutPanelInner.Controls.Add(this._xmlLabelDiskSpaceFactorMedias, 0, 1);
			this._tableLayoutPanelInner.Controls.Add(this._textBoxDiskSpaceFactorMedias, 1, 1);
			this._tableLayoutPanelInner.Controls.Add(this._xmlLabelTimeout, 0, 2);
			this._tableLayoutPanelInner.Controls.Add(this._textBoxTimeout, 1, 2);
			this._tableLayoutPanelInner.Controls.Add(this._roundedButtonRestoreLogs, 0, 3);
			this._tableLayoutPanelInner.Controls.Add(this._roundedButtonRestoreMigrationSettings, 0, 4);
			this._tableLayoutPanelInner.Controls.Add(this._checkBoxAnnotations, 0, 5);
			this._tableLayoutPanelInner.Controls.Add(this._checkBoxRevisions, 0, 6);
			this._tableLayoutPanelInner.Controls.Add(this._checkBoxActivateWithoutMissingDocuments, 0, 7);
			this._tableLayoutPanelInner.Controls.Add(this._checkBoxMediaCheck, 0, 8);
			this._tableLayoutPanelInner.Controls.Add(this._checkBoxDeactivateInspectionAnwalt, 0, 9);
			this._tableLayoutPanelInner.Controls.Add(this._extendedCheckBoxAreaMappingExpertMode, 0, 10);
			this._tableLayoutPanelInner.Controls.Add(this._checkBoxIgnoreErrors, 0, 11);
			this._tableLayoutPanelInner.Controls.Add(this._checkBoxSkipAnalyseGroups, 0, 12);
			this._tableLayoutPanelInner.Controls.Add(this._checkBoxDeactivateMissingAclRightsInspection, 0, 14);
			this._tableLayoutPanelInner.Controls.Add(this._checkBoxDeactivateMailRetrieveServiceInspection, 0, 15);
			this._tableLayoutPanelInner.Controls.Add(this._checkBoxDeactivateDiskSpaceInspection, 0, 16);
			this._tableLayoutPanelInner.Controls.Add(this._checkBoxDeactivateHasDocumentsWithAktenInspection, 0, 17);
			this._tableLayoutPanelInner.Controls.Add(this._checkBoxDeactivateAreasDmsClassicInspection, 0, 18);
			this._tableLayoutPanelInner.Controls.Add(this._checkBoxDeactivateAreasDmsClassicCountInspection, 0, 19);
			this._tableLayoutPanelInner.Controls.Add(this._checkBoxDeactivateCheckAclRightsInspection, 0, 20);
			this._tableLayoutPanelInner.Controls.Add(this._checkBoxDeactivateDocuAclInspection, 0, 21);
			this._tableLayoutPanelInner.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelInner.Location = new System.Drawing.Point(0, 0);
			this._tableLayoutPanelInner.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanelInner.Name = "_tableLayoutPanelInner";
			this._tableLayoutPanelInner.RowCount = 23;
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelInner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
			this._tableLayoutPanelInner.Size = new System.Drawing.Size(510, 563);
			this._tableLayoutPanelInner.TabIndex = 2;
			// 
			// _textBoxBlockSize
			// 
			this._textBoxBlockSize.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
			this._textBoxBlockSize.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Integer;
			this._textBoxBlockSize.FormatString = "####0";
			this._textBoxBlockSize.InputMask = "######";
			this._textBoxBlockSize.Location = new System.Drawing.Point(273, 3);
			this._textBoxBlockSize.Name = "_textBoxBlockSize";
			this._textBoxBlockSize.Size = new System.Drawing.Size(100, 22);
			this._textBoxBlockSize.TabIndex = 2;
			// 
			// _labelBlockSize
			// 
			this._labelBlockSize.AutoSize = true;
			this._labelBlockSize.Location = new System.Drawing.Point(3, 3);
			this._labelBlockSize.MultiLineEnabled = false;
			this._labelBlockSize.Name = "_labelBlockSize";
			this._labelBlockSize.Size = new System.Drawing.Size(50, 16);
			this._labelBlockSize.TabIndex = 1;
			this._labelBlockSize.TabStop = false;
			this._labelBlockSize.Text = "Block size";
			this._labelBlockSize.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _xmlLabelDiskSpaceFactorMedias
			// 
			this._xmlLabelDiskSpaceFactorMedias.AutoSize = true;
			this._xmlLabelDiskSpaceFactorMedias.Location = new System.Drawing.Point(3, 31);
			this._xmlLabelDiskSpaceFactorMedias.MultiLineEnabled = false;
			this._xmlLabelDiskSpaceFactorMedias.Name = "_xmlLabelDiskSpaceFactorMedias";
			this._xmlLabelDiskSpaceFactorMedias.Size = new System.Drawing.Size(53, 16);
			this._xmlLabelDiskSpaceFactorMedias.TabIndex = 6;
			this._xmlLabelDiskSpaceFactorMedias.TabStop = false;
			this._xmlLabelDiskSpaceFactorMedias.Text = "Disk factor";
			this._xmlLabelDiskSpaceFactorMedias.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _textBoxDiskSpaceFactorMedias
			// 
			this._textBoxDiskSpaceFactorMedias.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
			this._textBoxDiskSpaceFactorMedias.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Decimal;
			this._textBoxDiskSpaceFactorMedias.FormatString = "#,##0.00";
			this._textBoxDiskSpaceFactorMedias.InputMask = "#####.##";
			this._textBoxDiskSpaceFactorMedias.Location = new System.Drawing.Point(273, 31);
			this._textBoxDiskSpaceFactorMedias.Name = "_textBoxDiskSpaceFactorMedias";
			this._textBoxDiskSpaceFactorMedias.Size = new System.Drawing.Size(100, 22);
			this._textBoxDiskSpaceFactorMedias.TabIndex = 0;
			// 
			// _xmlLabelTimeout
			// 
			this._xmlLabelTimeout.AutoSize = true;
			this._xmlLabelTimeout.Location = new System.Drawing.Point(3, 59);
			this._xmlLabelTimeout.MultiLineEnabled = false;
			this._xmlLabelTimeout.Name = "_xmlLabelTimeout";
			this._xmlLabelTimeout.Size = new System.Drawing.Size(42, 16);
			this._xmlLabelTimeout.TabIndex = 7;
			this._xmlLabelTimeout.TabStop = false;
			this._xmlLabelTimeout.Text = "Timeout:";
			this._xmlLabelTimeout.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// _textBoxTimeout
			// 
			this._textBoxTimeout.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Left;
			this._textBoxTimeout.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Integer;
			this._textBoxTimeout.FormatString = "####0";
			this._textBoxTimeout.InputMask = "######";
			this._textBoxTimeout.Location = new System.Drawing.Point(273, 59);
			this._textBoxTimeout.Name = "_textBoxTimeout";
			this._textBoxTimeout.Size = new System.Drawing.Size(100, 22);
			this._textBoxTimeout.TabIndex = 2;
			// 
			// _roundedButtonRestoreLogs
			// 
			this._roundedButtonRestoreLogs.AutoSize = true;
			this._roundedButtonRestoreLogs.Location = new System.Drawing.Point(3, 87);
			this._roundedButtonRestoreLogs.MinimumSize = new System.Drawing.Size(80, 25);
			this._roundedButtonRestoreLogs.Name = "_roundedButtonRestoreLogs";
			this._roundedButtonRestoreLogs.Size = new System.Drawing.Size(80, 25);
			this._roundedButtonRestoreLogs.TabIndex = 9;
			this._roundedButtonRestoreLogs.Text = "Text";
			// 
			// _roundedButtonRestoreMigrationSettings
			// 
			this._roundedButtonRestoreMigrationSettings.AutoSize = true;
			this._roundedButtonRestoreMigrationSettings.Location = new System.Drawing.Point(3, 118);
			this._roundedButtonRestoreMigrationSettings.MinimumSize = new System.Drawing.Size(80, 25);
			this._roundedButtonRestoreMigrationSettings.Name = "_roundedButtonRestoreMigrationSettings";
			this._roundedButtonRestoreMigrationSettings.Size = new System.Drawing.Size(80, 25);
			this._roundedButtonRestoreMigrationSettings.TabIndex = 8;
			this._roundedButtonRestoreMigrationSettings.Text = "Text";
			// 
			// _checkBoxAnnotations
			// 
			this._checkBoxAnnotations.AutoSize = true;
			this._checkBoxAnnotations.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._checkBoxAnnotations.Location = new System.Drawing.Point(3, 149);
			this._checkBoxAnnotations.Name = "_checkBoxAnnotations";
			this._checkBoxAnnotations.Size = new System.Drawing.Size(264, 17);
			this._checkBoxAnnotations.TabIndex = 8;
			this._checkBoxAnnotations.Text = "Annotationen übernehmen";
			this._checkBoxAnnotations.UseVisualStyleBackColor = true;
			// 
			// _checkBoxRevisions
			// 
			this._checkBoxRevisions.AutoSize = true;
			this._checkBoxRevisions.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._checkBoxRevisions.Location = new System.Drawing.Point(3, 172);
			this._checkBoxRevisions.Name = "_checkBoxRevisions";
			this._checkBoxRevisions.Size = new System.Drawing.Size(264, 17);
			this._checkBoxRevisions.TabIndex = 9;
			this._checkBoxRevisions.Text = "Revisionen übernehmen";
			this._checkBoxRevisions.UseVisualStyleBackColor = true;
			// 
			// _checkBoxActivateWithoutMissingDocuments
			// 
			this._checkBoxActivateWithoutMissingDocuments.AutoSize = true;
			this._tableLayoutPanelInner.SetColumnSpan(this._checkBoxActivateWithoutMissingDocuments, 2);
			this._checkBoxActivateWithoutMissingDocuments.Location = new System.Drawing.Point(3, 195);
			this._checkBoxActivateWithoutMissingDocuments.Name = "_checkBoxActivateWithoutMissingDocuments";
			this._checkBoxActivateWithoutMissingDocuments.Size = new System.Drawing.Size(216, 17);
			this._checkBoxActivateWithoutMissingDocuments.TabIndex = 10;
			this._checkBoxActivateWithoutMissingDocuments.Text = "Aktivierung trotz fehlender Dokumente...";
			this._checkBoxActivateWithoutMissingDocuments.UseVisualStyleBackColor = true;
			// 
			// _checkBoxMediaCheck
			// 
			this._checkBoxMediaCheck.AutoSize = true;
			this._checkBoxMediaCheck.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._checkBoxMediaCheck.Location = new System.Drawing.Point(3, 218);
			this._checkBoxMediaCheck.Name = "_checkBoxMediaCheck";
			this._checkBoxMediaCheck.Size = new System.Drawing.Size(264, 17);
			this._checkBoxMediaCheck.TabIndex = 11;
			this._checkBoxMediaCheck.Text = "Medienprüfung deaktivieren";
			this._checkBoxMediaCheck.UseVisualStyleBackColor = true;
			// 
			// _checkBoxDeactivateInspectionAnwalt
			// 
			this._checkBoxDeactivateInspectionAnwalt.AutoSize = true;
			this._tableLayoutPanelInner.SetColumnSpan(this._checkBoxDeactivateInspectionAnwalt, 2);
			this._checkBoxDeactivateInspectionAnwalt.Location = new System.Drawing.Point(3, 241);
			this._checkBoxDeactivateInspectionAnwalt.Name = "_checkBoxDeactivateInspectionAnwalt";
			this._checkBoxDeactivateInspectionAnwalt.Size = new System.Drawing.Size(160, 17);
			this._checkBoxDeactivateInspectionAnwalt.TabIndex = 12;
			this._checkBoxDeactivateInspectionAnwalt.Text = "Anwaltsprüfung deaktivieren";
			this._checkBoxDeactivateInspectionAnwalt.UseVisualStyleBackColor = true;
			// 
			// _extendedCheckBoxAreaMappingExpertMode
			// 
			this._extendedCheckBoxAreaMappingExpertMode.AutoSize = true;
			this._tableLayoutPanelInner.SetColumnSpan(this._extendedCheckBoxAreaMappingExpertMode, 2);
			this._extendedCheckBoxAreaMappingExpertMode.Location = new System.Drawing.Point(3, 264);
			this._extendedCheckBoxAreaMappingExpertMode.Name = "_extendedCheckBoxAreaMappingExpertMode";
			this._extendedCheckBoxAreaMappingExpertMode.Size = new System.Drawing.Size(225, 17);
			this._extendedCheckBoxAreaMappingExpertMode.TabIndex = 13;
			this._extendedCheckBoxAreaMappingExpertMode.Text = "Ablagebereiche Expertenmodus aktivieren";
			this._extendedCheckBoxAreaMappingExpertMode.UseVisualStyleBackColor = true;
			// 
			// _checkBoxIgnoreErrors
			// 
			this._checkBoxIgnoreErrors.AutoSize = true;
			this._tableLayoutPanelInner.SetColumnSpan(this._checkBoxIgnoreErrors, 2);
			this._checkBoxIgnoreErrors.Location = new System.Drawing.Point(3, 287);
			this._checkBoxIgnoreErrors.Name = "_checkBoxIgnoreErrors";
			this._checkBoxIgnoreErrors.Size = new System.Drawing.Size(257, 17);
			this._checkBoxIgnoreErrors.TabIndex = 14;
			this._checkBoxIgnoreErrors.Text = "Migration bei mehr als 100 Fehlern nicht anhalten";
			this._checkBoxIgnoreErrors.UseVisualStyleBackColor = true;
			// 
			// _checkBoxSkipAnalyseGroups
			// 
			this._checkBoxSkipAnalyseGroups.AutoSize = true;
			this._checkBoxSkipAnalyseGroups.Location = new System.Drawing.Point(3, 310);
			this._checkBoxSkipAnalyseGroups.Name = "_checkBoxSkipAnalyseGroups";
			this._checkBoxSkipAnalyseGroups.Size = new System.Drawing.Size(186, 17);
			this._checkBoxSkipAnalyseGroups.TabIndex = 14;
			this._checkBoxSkipAnalyseGroups.Text = "Analyse der Gruppen deaktivieren";
			this._checkBoxSkipAnalyseGroups.UseVisualStyleBackColor = true;
			// 
			// _checkBoxDeactivateMissingAclRightsInspection
			// 
			this._checkBoxDeactivateMissingAclRightsInspection.AutoSize = true;
			this._checkBoxDeactivateMissingAclRightsInspection.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._checkBoxDeactivateMissingAclRightsInspection.Location = new System.Drawing.Point(3, 333);
			this._checkBoxDeactivateMissingAclRightsInspection.Name = "_checkBoxDeactivateMissingAclRightsInspection";
			this._checkBoxDeactivateMissingAclRightsInspection.Size = new System.Drawing.Size(264, 17);
			this._checkBoxDeactivateMissingAclRightsInspection.TabIndex = 16;
			this._checkBoxDeactivateMissingAclRightsInspection.Text = "Fehlende ACL-Rechte Prüfung deaktivieren";
			this._checkBoxDeactivateMissingAclRightsInspection.UseVisualStyleBackColor = true;
			// 
			// _checkBoxDeactivateMailRetrieveServiceInspection
			// 
			this._checkBoxDeactivateMailRetrieveServiceInspection.AutoSize = true;
			this._checkBoxDeactivateMailRetrieveServiceInspection.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._checkBoxDeactivateMailRetrieveServiceInspection.Location = new System.Drawing.Point(3, 356);
			this._checkBoxDeactivateMailRetrieveServiceInspection.Name = "_checkBoxDeactivateMailRetrieveServiceInspection";
			this._checkBoxDeactivateMailRetrieveServiceInspection.Size = new System.Drawing.Size(264, 17);
			this._checkBoxDeactivateMailRetrieveServiceInspection.TabIndex = 17;
			this._checkBoxDeactivateMailRetrieveServiceInspection.Text = "E-Mail-Service Erreichbarkeitsprüfung deaktivieren";
			this._checkBoxDeactivateMailRetrieveServiceInspection.UseVisualStyleBackColor = true;
			// 
			// _checkBoxDeactivateDiskSpaceInspection
			// 
			this._checkBoxDeactivateDiskSpaceInspection.AutoSize = true;
			this._checkBoxDeactivateDiskSpaceInspection.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._checkBoxDeactivateDiskSpaceInspection.Location = new System.Drawing.Point(3, 379);
			this._checkBoxDeactivateDiskSpaceInspection.Name = "_checkBoxDeactivateDiskSpaceInspection";
			this._checkBoxDeactivateDiskSpaceInspection.Size = new System.Drawing.Size(264, 17);
			this._checkBoxDeactivateDiskSpaceInspection.TabIndex = 18;
			this._checkBoxDeactivateDiskSpaceInspection.Text = "Festplattenkapazitätsprüfung deaktivieren";
			this._checkBoxDeactivateDiskSpaceInspection.UseVisualStyleBackColor = true;
			// 
			// _checkBoxDeactivateHasDocumentsWithAktenInspection
			// 
			this._checkBoxDeactivateHasDocumentsWithAktenInspection.AutoSize = true;
			this._checkBoxDeactivateHasDocumentsWithAktenInspection.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._checkBoxDeactivateHasDocumentsWithAktenInspection.Location = new System.Drawing.Point(3, 402);
			this._checkBoxDeactivateHasDocumentsWithAktenInspection.Name = "_checkBoxDeactivateHasDocumentsWithAktenInspection";
			this._checkBoxDeactivateHasDocumentsWithAktenInspection.Size = new System.Drawing.Size(264, 17);
			this._checkBoxDeactivateHasDocumentsWithAktenInspection.TabIndex = 19;
			this._checkBoxDeactivateHasDocumentsWithAktenInspection.Text = "Dokumente mit Akten Prüfung deaktivieren";
			this._checkBoxDeactivateHasDocumentsWithAktenInspection.UseVisualStyleBackColor = true;
			// 
			// _checkBoxDeactivateAreasDmsClassicInspection
			// 
			this._checkBoxDeactivateAreasDmsClassicInspection.AutoSize = true;
			this._checkBoxDeactivateAreasDmsClassicInspection.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._checkBoxDeactivateAreasDmsClassicInspection.Location = new System.Drawing.Point(3, 425);
			this._checkBoxDeactivateAreasDmsClassicInspection.Name = "_checkBoxDeactivateAreasDmsClassicInspection";
			this._checkBoxDeactivateAreasDmsClassicInspection.Size = new System.Drawing.Size(264, 17);
			this._checkBoxDeactivateAreasDmsClassicInspection.TabIndex = 20;
			this._checkBoxDeactivateAreasDmsClassicInspection.Text = "Bereichsvalidätsprüfung deaktivieren";
			this._checkBoxDeactivateAreasDmsClassicInspection.UseVisualStyleBackColor = true;
			// 
			// _checkBoxDeactivateAreasDmsClassicCountInspection
			// 
			this._checkBoxDeactivateAreasDmsClassicCountInspection.AutoSize = true;
			this._checkBoxDeactivateAreasDmsClassicCountInspection.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._checkBoxDeactivateAreasDmsClassicCountInspection.Location = new System.Drawing.Point(3, 448);
			this._checkBoxDeactivateAreasDmsClassicCountInspection.Name = "_checkBoxDeactivateAreasDmsClassicCountInspection";
			this._checkBoxDeactivateAreasDmsClassicCountInspection.Size = new System.Drawing.Size(264, 17);
			this._checkBoxDeactivateAreasDmsClassicCountInspection.TabIndex = 21;
			this._checkBoxDeactivateAreasDmsClassicCountInspection.Text = "Bereichsanzahlprüfung deaktivieren";
			this._checkBoxDeactivateAreasDmsClassicCountInspection.UseVisualStyleBackColor = true;
			// 
			// _checkBoxDeactivateCheckAclRightsInspection
			// 
			this._checkBoxDeactivateCheckAclRightsInspection.AutoSize = true;
			this._checkBoxDeactivateCheckAclRightsInspection.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._checkBoxDeactivateCheckAclRightsInspection.Location = new System.Drawing.Point(3, 471);
			this._checkBoxDeactivateCheckAclRightsInspection.Name = "_checkBoxDeactivateCheckAclRightsInspection";
			this._checkBoxDeactivateCheckAclRightsInspection.Size = new System.Drawing.Size(264, 17);
			this._checkBoxDeactivateCheckAclRightsInspection.TabIndex = 22;
			this._checkBoxDeactivateCheckAclRightsInspection.Text = "ACL-Entries Konvertierung deaktivieren";
			this._checkBoxDeactivateCheckAclRightsInspection.UseVisualStyleBackColor = true;
			// 
			// _checkBoxDeactivateDocuAclInspection
			// 
			this._checkBoxDeactivateDocuAclInspection.AutoSize = true;
			this._checkBoxDeactivateDocuAclInspection.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._checkBoxDeactivateDocuAclInspection.Location = new System.Drawing.Point(3, 494);
			this._checkBoxDeactivateDocuAclInspection.Name = "_checkBoxDeactivateDocuAclInspection";
			this._checkBoxDeactivateDocuAclInspection.Size = new System.Drawing.Size(264, 17);
			this._checkBoxDeactivateDocuAclInspection.TabIndex = 23;
			this._checkBoxDeactivateDocuAclInspection.Text = "Dokumente-ACL Export deaktivieren";
			this._checkBoxDeactivateDocuAclInspection.UseVisualStyleBackColor = true;
			// 
			// _tableLayoutPanelButtons
			// 
			this._tableLayoutPanelButtons.AutoSize = true;
			this._tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._tableLayoutPanelButtons.ColumnCount = 4;
			this._tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelButtons.Controls.Add(this._roundedButtonCancel, 0, 0);
			this._tableLayoutPanelButtons.Controls.Add(this._roundedButtonSetConfiguration, 3, 0);
			this._tableLayoutPanelButtons.Controls.Add(this._roundedButtonResetConfiguration, 2, 0);
			this._tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelButtons.Location = new System.Drawing.Point(0, 563);
			this._tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanelButtons.Name = "_tableLayoutPanelButtons";
			this._tableLayoutPanelButtons.RowCount = 1;
			this._tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanelButtons.Size = new System.Drawing.Size(510, 31);
			this._tableLayoutPanelButtons.TabIndex = 1;
			// 
			// _roundedButtonSetConfiguration
			// 
			this._roundedButtonSetConfiguration.AutoSize = true;
			this._roundedButtonSetConfiguration.Location = new System.Drawing.Point(427, 3);
			this._roundedButtonSetConfiguration.MinimumSize = new System.Drawing.Size(80, 25);
			this._roundedButtonSetConfiguration.Name = "_roundedButtonSetConfiguration";
			this._roundedButtonSetConfiguration.Size = new System.Drawing.Size(80, 25);
			this._roundedButtonSetConfiguration.TabIndex = 1;
			this._roundedButtonSetConfiguration.Text = "Text";
			// 
			// _roundedButtonResetConfiguration
			// 
			this._roundedButtonResetConfiguration.AutoSize = true;
			this._roundedButtonResetConfiguration.Location = new System.Drawing.Point(341, 3);
			this._roundedButtonResetConfiguration.MinimumSize = new System.Drawing.Size(80, 25);
			this._roundedButtonResetConfiguration.Name = "_roundedButtonResetConfiguration";
			this._roundedButtonResetConfiguration.Size = new System.Drawing.Size(80, 25);
			this._roundedButtonResetConfiguration.TabIndex = 3;
			this._roundedButtonResetConfiguration.Text = "Text";
			// 
			// MigrationExpertConfigurationView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this._tableLayoutPanel);
			this.Name = "MigrationExpertConfigurationView";
			this.Padding = new System.Windows.Forms.Padding(20, 18, 20, 18);
			this.Size = new System.Drawing.Size(550, 630);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._tableLayoutPanelInner.ResumeLayout(false);
			this._tableLayoutPanelInner.PerformLayout();
			this._tableLayoutPanelButtons.ResumeLayout(false);
			this._tableLayoutPanelButtons.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Designer component container, disposed only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Holds the window settings that GetSmartPartInfo hands to the host and SetTitle updates.
		/// </summary>
		private Torderel.Framework.Windows.Forms.WindowSmartPartInfo _windowSmartPartInfo;
		private TableLayoutPanel _tableLayoutPanel;
		private RoundedButton _roundedButtonSetConfiguration;
		private TableLayoutPanel _tableLayoutPanelButtons;
		private RoundedButton _roundedButtonCancel;
		private RoundedButton _roundedButtonResetConfiguration;
		private TableLayoutPanel _tableLayoutPanelInner;
		/// <summary>
		/// Configured as an integer field with a six-place input mask, like the block size box.
		/// </summary>
		private Torderel.Framework.Windows.Controls.ExtendedTextBox _textBoxTimeout;
		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelDiskSpaceFactorMedias;
		/// <summary>
		/// Configured as a decimal field whose input mask allows two places after the point, unlike
		/// the two integer boxes.
		/// </summary>
		private Torderel.Framework.Windows.Controls.ExtendedTextBox _textBoxDiskSpaceFactorMedias;
		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelTimeout;
		/// <summary>
		/// Both restore buttons sit in the left column of the inner grid, beneath the three value
		/// rows.
		/// </summary>
		private RoundedButton _roundedButtonRestoreLogs;
		private RoundedButton _roundedButtonRestoreMigrationSettings;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _checkBoxAnnotations;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _checkBoxRevisions;
		private Torderel.Framework.Windows.Controls.ExtendedTextBox _textBoxBlockSize;
		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _labelBlockSize;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _checkBoxActivateWithoutMissingDocuments;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _checkBoxMediaCheck;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _checkBoxDeactivateInspectionAnwalt;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _checkBoxIgnoreErrors;
		/// <summary>
		/// Shares tab index 14 with the ignore-errors box, so their relative tab order is not set
		/// by the index alone.
		/// </summary>
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _checkBoxSkipAnalyseGroups;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _extendedCheckBoxAreaMappingExpertMode;

		/// <summary>
		/// The inspection check boxes fill rows 14 to 21 of the inner grid, and row 13 is left
		/// empty; a new box needs a free row, and RowCount and RowStyles must grow with it.
		/// </summary>
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _checkBoxDeactivateMissingAclRightsInspection;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _checkBoxDeactivateMailRetrieveServiceInspection;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _checkBoxDeactivateDiskSpaceInspection;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _checkBoxDeactivateHasDocumentsWithAktenInspection;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _checkBoxDeactivateAreasDmsClassicInspection;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _checkBoxDeactivateAreasDmsClassicCountInspection;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _checkBoxDeactivateCheckAclRightsInspection;
		private Torderel.Framework.Windows.Controls.ExtendedCheckBox _checkBoxDeactivateDocuAclInspection;
	}
}
