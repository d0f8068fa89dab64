/*
 * Implements a modal expert settings dialog that only shows and edits the controller's view model;
 * it holds no settings logic itself. When the control loads, it copies the dialog title into the
 * window info and raises RefreshSmartPartInfo. It then binds every label, text box and check box
 * to a view-model property and sends the five button clicks to controller handlers. Because all of
 * this runs in OnLoad, Controller and its ViewModel must be set before the control is first shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationExpertConfiguration
{
	/// <summary>
	/// Registers the view under this string, so a lookup by that name finds it.
	/// </summary>
	[SmartPart("PeldeRel.Migration.Wizard.Export.Presentation.MigrationExpertConfigurationView")]
	public class MigrationExpertConfigurationView : UserControl, ISmartPartInfoProvider
	{
		/// <summary>
		/// The constructor only builds the controls and binds nothing, because Controller is still
		/// unset here and is first read in OnLoad.
		/// </summary>
		public MigrationExpertConfigurationView()
		{
			// This also creates _windowSmartPartInfo, so GetSmartPartInfo returns a non-null
			// object even before the control loads, though its title is still empty then.
			InitializeComponent();
		}

		/// <summary>
		/// OnLoad and SetTitle dereference this without a null check, so it must be assigned before
		/// the control loads.
		/// </summary>
		[CreateNew]
		public MigrationExpertConfigurationController Controller { get; set; }

		protected override void OnLoad(EventArgs e)
		{
			// The Load event is raised first, so Load subscribers run before SetTitle and before
			// any binding, and they still see the designer captions "Text".
			base.OnLoad(e);

			// Runs before the bindings are added, so the title is in place even if a later binding
			// throws.
			SetTitle();

			// These bindings replace the designer's placeholder "Text" captions with view-model
			// strings. Each control property accepts only one binding, so a second Add for the
			// same property on the same control throws.
			_roundedButtonSetConfiguration.DataBindings.Add("Text", Controller.ViewModel, "SetConfigurationText");
			_roundedButtonResetConfiguration.DataBindings.Add("Text", Controller.ViewModel, "ResetConfigurationText");
			// _roundedButtonCancel is also the window info's CancelButton, and its click is routed
			// to OnCloseClicked further down.
			_roundedButtonCancel.DataBindings.Add("Text", Controller.ViewModel, "CancelText");
			_roundedButtonRestoreLogs.DataBindings.Add("Text", Controller.ViewModel, "RestoreLogsText");
			_roundedButtonRestoreMigrationSettings.DataBindings.Add("Text", Controller.ViewModel, "RestoreMigrationSettingsText");
			// The text boxes use the default update mode, OnValidation. The view model therefore
			// receives a typed value only when the box validates, normally on losing focus, and
			// not on every keystroke.
			_labelBlockSize.DataBindings.Add("Text", Controller.ViewModel, "BlockSizeText");
			// Text is a string, so WinForms converts between the typed text and the type of
			// BlockSize in both directions.
			_textBoxBlockSize.DataBindings.Add("Text", Controller.ViewModel, "BlockSize");
			_xmlLabelDiskSpaceFactorMedias.DataBindings.Add("Text", Controller.ViewModel, "DiskSpaceFactorMediasText");
			// Unlike the block size and timeout boxes, this box has a Numeric format type and a
			// mask with two decimal places.
			_textBoxDiskSpaceFactorMedias.DataBindings.Add("Text", Controller.ViewModel, "DiskSpaceFactorMedias");
			_xmlLabelTimeout.DataBindings.Add("Text", Controller.ViewModel, "TimeoutText");
			// Bound like BlockSize, so the view model sees a new timeout only when the box
			// validates.
			_textBoxTimeout.DataBindings.Add("Text", Controller.ViewModel, "Timeout");
			// The annotation, revision and media check boxes bind only Checked, so their captions
			// stay the fixed designer strings.
			_checkBoxAnnotations.DataBindings.Add("Checked", Controller.ViewModel, "MigrateAnnotations");
			_checkBoxRevisions.DataBindings.Add("Checked", Controller.ViewModel, "MigrateRevisions");
			// Text and Checked are different properties, so two Adds on one control do not break
			// the rule of one binding per property.
			_checkBoxActivateWithoutMissingDocuments.DataBindings.Add("Text", Controller.ViewModel, "ActivateWithoutMissingDocumentsCheckText");
			_checkBoxActivateWithoutMissingDocuments.DataBindings.Add("Checked", Controller.ViewModel, "ActivateWithoutMissingDocumentsCheckValue");
			// A ticked box means SkipMediaInspection is true, which matches the designer caption
			// asking to switch the media check off.
			_checkBoxMediaCheck.DataBindings.Add("Checked", Controller.ViewModel, "SkipMediaInspection");
			// From here on each check box takes two bindings, caption first and value second. The
			// order within a pair does not matter because the two bind different properties.
			_checkBoxIgnoreErrors.DataBindings.Add("Text", Controller.ViewModel, "IgnoreErrorsText");
			_checkBoxIgnoreErrors.DataBindings.Add("Checked", Controller.ViewModel, "IgnoreErrors");
			_checkBoxSkipAnalyseGroups.DataBindings.Add("Text", Controller.ViewModel, "SkipAnalyseGroupsText");
			_checkBoxSkipAnalyseGroups.DataBindings.Add("Checked", Controller.ViewModel, "SkipAnalyseGroups");
			_checkBoxDeactivateMissingAclRightsInspection.DataBindings.Add("Text", Controller.ViewModel, "DeactivateMissingAclRightsInspectionText");
			_checkBoxDeactivateMissingAclRightsInspection.DataBindings.Add("Checked", Controller.ViewModel, "DeactivateMissingAclRightsInspection");
			_checkBoxDeactivateMailRetrieveServiceInspection.DataBindings.Add("Text", Controller.ViewModel, "DeactivateMailRetrieveServiceInspectionText");
			_checkBoxDeactivateMailRetrieveServiceInspection.DataBindings.Add("Checked", Controller.ViewModel, "DeactivateMailRetrieveServiceInspection");
			_checkBoxDeactivateDiskSpaceInspection.DataBindings.Add("Text", Controller.ViewModel, "DeactivateDiskSpaceInspectionText");
			_checkBoxDeactivateDiskSpaceInspection.DataBindings.Add("Checked", Controller.ViewModel, "DeactivateDiskSpaceInspection");
			_checkBoxDeactivateHasDocumentsWithAktenInspection.DataBindings.Add("Text", Controller.ViewModel, "DeactivateHasDocumentsWithAktenInspectionText");
			_checkBoxDeactivateHasDocumentsWithAktenInspection.DataBindings.Add("Checked", Controller.ViewModel, "DeactivateHasDocumentsWithAktenInspection");
			_checkBoxDeactivateCheckAclRightsInspection.DataBindings.Add("Text", Controller.ViewModel, "DeactivateCheckAclRightsInspectionText");
			_checkBoxDeactivateCheckAclRightsInspection.DataBindings.Add("Checked", Controller.ViewModel, "DeactivateCheckAclRightsInspection");
			_checkBoxDeactivateDocuAclInpsection.DataBindings.Add("Text", Controller.ViewModel, "DeactivateDocuAclInspectionText");
			_checkBoxDeactivateDocuAclInpsection.DataBindings.Add("Checked", Controller.ViewModel, "DeactivateDocuAclInspection");

			// Every button forwards to the controller, and the view handles no clicks itself. The
			// handlers are never detached, so they live as long as this control.
			_roundedButtonSetConfiguration.Click += Controller.OnSetConfigurationClicked;
			_roundedButtonResetConfiguration.Click += Controller.OnResetConfigurationClicked;
			_roundedButtonRestoreLogs.Click += Controller.OnRestoreLogsClicked;
			_roundedButtonRestoreMigrationSettings.Click += Controller.OnRestoreMigrationSettingsClicked;
			// Cancel maps to OnCloseClicked, so clicking it runs the close handler and not a
			// reset.
			_roundedButtonCancel.Click += Controller.OnCloseClicked;
		}

		/// <summary>
		/// Returns the same window info whatever type is requested.
		/// </summary>
		public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
		{
			// smartPartInfoType is never read. The returned object is the same instance that
			// SetTitle writes into, so a caller that keeps it sees the title set on load.
			return _windowSmartPartInfo;
		}

		/// <summary>
		/// Raised only from SetTitle, so once for each OnLoad call.
		/// </summary>
		public event EventHandler RefreshSmartPartInfo;

		/// <summary>
		/// Raising the event lets a subscriber pick up the new title. With no subscriber, the
		/// null-conditional call does nothing.
		/// </summary>
		private void SetTitle()
		{
			// DialogTitle is copied once and not bound, so a later change in the view model does
			// not reach the window title.
			_windowSmartPartInfo.Title = Controller.ViewModel.DialogTitle;

			// Raised after the title is assigned, so a subscriber that calls GetSmartPartInfo
			// reads the new title.
			RefreshSmartPartInfo?.Invoke(this, EventArgs.Empty);
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The base call runs whether or not disposing is true, so the control's own cleanup
			// always happens.
			if (disposing && components != null)
			{
				// Runs only during managed cleanup, and only when a container exists.
				components.Dispose();
			}
			// The base call disposes the child controls in Controls, and through _tableLayoutPanel
			// this reaches every nested panel, box and button.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			_windowSmartPartInfo = new WindowSmartPartInfo();
			_roundedButtonCancel = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
			_tableLayoutPanel = new TableLayoutPanel();
			this._tableLayoutPanelInner = new System.Windows.Forms.TableLayoutPanel();
			this._textBoxBlockSize = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this._labelBlockSize = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._xmlLabelDiskSpaceFactorMedias = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._textBoxDiskSpaceFactorMedias = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			this._xmlLabelTimeout = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel();
			this._textBoxTimeout = new Torderel.Framework.Windows.Controls.ExtendedTextBox();
			_roundedButtonRestoreLogs = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
			_roundedButtonRestoreMigrationSettings = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
			_checkBoxAnnotations = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			_checkBoxRevisions = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			_checkBoxActivateWithoutMissingDocuments = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			_checkBoxMediaCheck = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			_checkBoxIgnoreErrors = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			_checkBoxSkipAnalyseGroups = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			_checkBoxDeactivateMissingAclRightsInspection = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			_checkBoxDeactivateMailRetrieveServiceInspection = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			_checkBoxDeactivateDiskSpaceInspection = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			_checkBoxDeactivateHasDocumentsWithAktenInspection = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			_checkBoxDeactivateCheckAclRightsInspection = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			_checkBoxDeactivateDocuAclInpsection = new Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			_tableLayoutPanelButtons = new TableLayoutPanel();
			_roundedButtonSetConfiguration = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
			_roundedButtonResetConfiguration = new PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton();
			_tableLayoutPanel.SuspendLayout();
			this._tableLayoutPanelInner.SuspendLayout();
			_tableLayoutPanelButtons.SuspendLayout();
			SuspendLayout();
			// 
			// _windowSmartPartInfo
			// 
			_windowSmartPartInfo.AcceptButton = null;
			_windowSmartPartInfo.CancelButton = _roundedButtonCancel;
			_windowSmartPartInfo.Description = "";
			_windowSmartPartInfo.MaximizeBox = false;
			_windowSmartPartInfo.Modal = true;
			_windowSmartPartInfo.StartPosition = FormStartPosition.CenterParent;
			_windowSmartPartInfo.Title = "";
			// 
			// _roundedButtonCancel
			// 
			_roundedButtonCancel.AutoSize = true;
			_roundedButtonCancel.Location = new System.Drawing.Point(3, 3);
			_roundedButtonCancel.MinimumSize = new System.Drawing.Size(80, 25);
			_roundedButtonCancel.Name = "_roundedButtonCancel";
			_roundedButtonCancel.Size = new System.Drawing.Size(80, 25);
			_roundedButtonCancel.TabIndex = 2;
			_roundedButtonCancel.Text = "Text";
			// 
			// _tableLayoutPanel
			// 
			_tableLayoutPanel.AutoSize = true;
			_tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			_tableLayoutPanel.ColumnCount = 1;
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.Controls.Add(this._tableLayoutPanelInner, 0, 0);
			_tableLayoutPanel.Controls.Add(_tableLayoutPanelButtons, 0, 1);
			_tableLayoutPanel.Dock = DockStyle.Fill;
			_tableLayoutPanel.Location = new System.Drawing.Point(20, 18);
			_tableLayoutPanel.Margin = new Padding(0);
			_tableLayoutPanel.Name = "_tableLayoutPanel";
			_tableLayoutPanel.RowCount = 2;
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.RowStyles.Add(new RowStyle());
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			_tableLayoutPanel.Size = new System.Drawing.Size(510, 437);
			_tableLayoutPanel.TabIndex = 1;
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
			this._tableLayoutPanelInner.Controls.Add(_roundedButtonRestoreLogs, 0, 3);
			this._tableLayoutPanelInner.Controls.Add(_roundedButtonRestoreMigrationSettings, 0, 4);
			this._tableLayoutPanelInner.Controls.Add(_checkBoxAnnotations, 0, 5);
			this._tableLayoutPanelInner.Controls.Add(_checkBoxRevisions, 0, 6);
			this._tableLayoutPanelInner.Controls.Add(_checkBoxActivateWithoutMissingDocuments, 0, 7);
			this._tableLayoutPanelInner.Controls.Add(_checkBoxMediaCheck, 0, 8);
			this._tableLayoutPanelInner.Controls.Add(_checkBoxIgnoreErrors, 0, 9);
			this._tableLayoutPanelInner.Controls.Add(_checkBoxSkipAnalyseGroups, 0, 10);
			this._tableLayoutPanelInner.Controls.Add(_checkBoxDeactivateMissingAclRightsInspection, 0, 11);
			this._tableLayoutPanelInner.Controls.Add(_checkBoxDeactivateMailRetrieveServiceInspection, 0, 12);
			this._tableLayoutPanelInner.Controls.Add(_checkBoxDeactivateDiskSpaceInspection, 0, 13);
			this._tableLayoutPanelInner.Controls.Add(_checkBoxDeactivateHasDocumentsWithAktenInspection, 0, 14);
			this._tableLayoutPanelInner.Controls.Add(_checkBoxDeactivateCheckAclRightsInspection, 0, 15);
			this._tableLayoutPanelInner.Controls.Add(_checkBoxDeactivateDocuAclInpsection, 0, 16);
			this._tableLayoutPanelInner.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelInner.Location = new System.Drawing.Point(0, 0);
			this._tableLayoutPanelInner.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanelInner.Name = "_tableLayoutPanelInner";
			this._tableLayoutPanelInner.RowCount = 18;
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
			this._tableLayoutPanelInner.Size = new System.Drawing.Size(510, 406);
			this._tableLayoutPanelInner.TabIndex = 2;
			// 
			// _textBoxBlockSize
			// 
			this._textBoxBlockSize.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Top;
			this._textBoxBlockSize.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.AlphaNumeric;
			this._textBoxBlockSize.FormatString = "####0";
			this._textBoxBlockSize.InputMask = "######";
			this._textBoxBlockSize.Location = new System.Drawing.Point(266, 3);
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
			this._textBoxDiskSpaceFactorMedias.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Top;
			this._textBoxDiskSpaceFactorMedias.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.Numeric;
			this._textBoxDiskSpaceFactorMedias.FormatString = "#,##0.00";
			this._textBoxDiskSpaceFactorMedias.InputMask = "#####.##";
			this._textBoxDiskSpaceFactorMedias.Location = new System.Drawing.Point(266, 31);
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
			this._textBoxTimeout.CaptionAlign = Torderel.Framework.Windows.Controls.CaptionAlignment.Top;
			this._textBoxTimeout.TorderelFormatType = Torderel.Framework.Windows.Controls.FormatType.AlphaNumeric;
			this._textBoxTimeout.FormatString = "####0";
			this._textBoxTimeout.InputMask = "######";
			this._textBoxTimeout.Location = new System.Drawing.Point(266, 59);
			this._textBoxTimeout.Name = "_textBoxTimeout";
			this._textBoxTimeout.Size = new System.Drawing.Size(100, 22);
			this._textBoxTimeout.TabIndex = 2;
			// 
			// _roundedButtonRestoreLogs
			// 
			_roundedButtonRestoreLogs.AutoSize = true;
			_roundedButtonRestoreLogs.Location = new System.Drawing.Point(3, 87);
			_roundedButtonRestoreLogs.MinimumSize = new System.Drawing.Size(80, 25);
			_roundedButtonRestoreLogs.Name = "_roundedButtonRestoreLogs";
			_roundedButtonRestoreLogs.Size = new System.Drawing.Size(80, 25);
			_roundedButtonRestoreLogs.TabIndex = 9;
			_roundedButtonRestoreLogs.Text = "Text";
			// 
			// _roundedButtonRestoreMigrationSettings
			// 
			_roundedButtonRestoreMigrationSettings.AutoSize = true;
			_roundedButtonRestoreMigrationSettings.Location = new System.Drawing.Point(3, 118);
			_roundedButtonRestoreMigrationSettings.MinimumSize = new System.Drawing.Size(80, 25);
			_roundedButtonRestoreMigrationSettings.Name = "_roundedButtonRestoreMigrationSettings";
			_roundedButtonRestoreMigrationSettings.Size = new System.Drawing.Size(80, 25);
			_roundedButtonRestoreMigrationSettings.TabIndex = 8;
			_roundedButtonRestoreMigrationSettings.Text = "Text";
			// 
			// _checkBoxAnnotations
			// 
			_checkBoxAnnotations.AutoSize = true;
			_checkBoxAnnotations.Dock = System.Windows.Forms.DockStyle.Bottom;
			_checkBoxAnnotations.Location = new System.Drawing.Point(3, 149);
			_checkBoxAnnotations.Name = "_checkBoxAnnotations";
			_checkBoxAnnotations.Size = new System.Drawing.Size(257, 17);
			_checkBoxAnnotations.TabIndex = 8;
			_checkBoxAnnotations.Text = "Annotationen übernehmen";
			_checkBoxAnnotations.UseVisualStyleBackColor = true;
			// 
			// _checkBoxRevisions
			// 
			_checkBoxRevisions.AutoSize = true;
			_checkBoxRevisions.Dock = System.Windows.Forms.DockStyle.Bottom;
			_checkBoxRevisions.Location = new System.Drawing.Point(3, 172);
			_checkBoxRevisions.Name = "_checkBoxRevisions";
			_checkBoxRevisions.Size = new System.Drawing.Size(257, 17);
			_checkBoxRevisions.TabIndex = 9;
			_checkBoxRevisions.Text = "Revisionen übernehmen";
			_checkBoxRevisions.UseVisualStyleBackColor = true;
			// 
			// _checkBoxActivateWithoutMissingDocuments
			// 
			_checkBoxActivateWithoutMissingDocuments.AutoSize = true;
			this._tableLayoutPanelInner.SetColumnSpan(_checkBoxActivateWithoutMissingDocuments, 2);
			_checkBoxActivateWithoutMissingDocuments.Location = new System.Drawing.Point(3, 195);
			_checkBoxActivateWithoutMissingDocuments.Name = "_checkBoxActivateWithoutMissingDocuments";
			_checkBoxActivateWithoutMissingDocuments.Size = new System.Drawing.Size(216, 17);
			_checkBoxActivateWithoutMissingDocuments.TabIndex = 10;
			_checkBoxActivateWithoutMissingDocuments.Text = "Aktivierung trotz fehlender Dokumente...";
			_checkBoxActivateWithoutMissingDocuments.UseVisualStyleBackColor = true;
			// 
			// _checkBoxMediaCheck
			// 
			_checkBoxMediaCheck.AutoSize = true;
			_checkBoxMediaCheck.Dock = System.Windows.Forms.DockStyle.Bottom;
			_checkBoxMediaCheck.Location = new System.Drawing.Point(3, 218);
			_checkBoxMediaCheck.Name = "_checkBoxMediaCheck";
			_checkBoxMediaCheck.Size = new System.Drawing.Size(257, 17);
			_checkBoxMediaCheck.TabIndex = 11;
			_checkBoxMediaCheck.Text = "Medienprüfung deaktivieren";
			_checkBoxMediaCheck.UseVisualStyleBackColor = true;
			// 
			// _checkBoxIgnoreErrors
			// 
			_checkBoxIgnoreErrors.AutoSize = true;
			_checkBoxIgnoreErrors.Location = new System.Drawing.Point(3, 241);
			_checkBoxIgnoreErrors.Name = "_checkBoxIgnoreErrors";
			_checkBoxIgnoreErrors.Size = new System.Drawing.Size(257, 17);
			_checkBoxIgnoreErrors.TabIndex = 14;
			_checkBoxIgnoreErrors.Text = "Migration bei mehr als 100 Fehlern nicht anhalten";
			_checkBoxIgnoreErrors.UseVisualStyleBackColor = true;
			// 
			// _checkBoxSkipAnalyseGroups
			// 
			_checkBoxSkipAnalyseGroups.AutoSize = true;
			_checkBoxSkipAnalyseGroups.Location = new System.Drawing.Point(3, 264);
			_checkBoxSkipAnalyseGroups.Name = "_checkBoxSkipAnalyseGroups";
			_checkBoxSkipAnalyseGroups.Size = new System.Drawing.Size(186, 17);
			_checkBoxSkipAnalyseGroups.TabIndex = 14;
			_checkBoxSkipAnalyseGroups.Text = "Analyse der Gruppen deaktivieren";
			_checkBoxSkipAnalyseGroups.UseVisualStyleBackColor = true;
			// 
			// _checkBoxDeactivateMissingAclRightsInspection
			// 
			_checkBoxDeactivateMissingAclRightsInspection.AutoSize = true;
			_checkBoxDeactivateMissingAclRightsInspection.Location = new System.Drawing.Point(3, 281);
			_checkBoxDeactivateMissingAclRightsInspection.Name = "_checkBoxDeactivateMissingAclRightsInspection";
			_checkBoxDeactivateMissingAclRightsInspection.Size = new System.Drawing.Size(186, 17);
			_checkBoxDeactivateMissingAclRightsInspection.TabIndex = 14;
			_checkBoxDeactivateMissingAclRightsInspection.Text = "Fehlende ACL-Rechte Prüfung deaktivieren";
			_checkBoxDeactivateMissingAclRightsInspection.UseVisualStyleBackColor = true;
			// 
			// _checkBoxDeactivateMailRetrieveServiceInspection
			// 
			_checkBoxDeactivateMailRetrieveServiceInspection.AutoSize = true;
			_checkBoxDeactivateMailRetrieveServiceInspection.Location = new System.Drawing.Point(3, 298);
			_checkBoxDeactivateMailRetrieveServiceInspection.Name = "_checkBoxDeactivateMailRetrieveServiceInspection";
			_checkBoxDeactivateMailRetrieveServiceInspection.Size = new System.Drawing.Size(186, 17);
			_checkBoxDeactivateMailRetrieveServiceInspection.TabIndex = 14;
			_checkBoxDeactivateMailRetrieveServiceInspection.Text = "E-Mail-Service Erreichbarkeitsprüfung deaktivieren";
			_checkBoxDeactivateMailRetrieveServiceInspection.UseVisualStyleBackColor = true;
			// 
			// _checkBoxDeactivateDiskSpaceInspection
			// 
			_checkBoxDeactivateDiskSpaceInspection.AutoSize = true;
			_checkBoxDeactivateDiskSpaceInspection.Location = new System.Drawing.Point(3, 315);
			_checkBoxDeactivateDiskSpaceInspection.Name = "_checkBoxDeactivateDiskSpaceInspection";
			_checkBoxDeactivateDiskSpaceInspection.Size = new System.Drawing.Size(186, 17);
			_checkBoxDeactivateDiskSpaceInspection.TabIndex = 14;
			_checkBoxDeactivateDiskSpaceInspection.Text = "Festplattenkapazitätsprüfung deaktivieren";
			_checkBoxDeactivateDiskSpaceInspection.UseVisualStyleBackColor = true;
			// 
			// _checkBoxDeactivateHasDocumentsWithAktenInspection
			// 
			_checkBoxDeactivateHasDocumentsWithAktenInspection.AutoSize = true;
			_checkBoxDeactivateHasDocumentsWithAktenInspection.Location = new System.Drawing.Point(3, 332);
			_checkBoxDeactivateHasDocumentsWithAktenInspection.Name = "_checkBoxDeactivateHasDocumentsWithAktenInspection";
			_checkBoxDeactivateHasDocumentsWithAktenInspection.Size = new System.Drawing.Size(186, 17);
			_checkBoxDeactivateHasDocumentsWithAktenInspection.TabIndex = 14;
			_checkBoxDeactivateHasDocumentsWithAktenInspection.Text = "Dokumente mit Akten Prüfung deaktivieren";
			_checkBoxDeactivateHasDocumentsWithAktenInspection.UseVisualStyleBackColor = true;
			// 
			// _checkBoxDeactivateCheckAclRightsInspection
			// 
			_checkBoxDeactivateCheckAclRightsInspection.AutoSize = true;
			_checkBoxDeactivateCheckAclRightsInspection.Location = new System.Drawing.Point(3, 349);
			_checkBoxDeactivateCheckAclRightsInspection.Name = "_checkBoxDeactivateCheckAclRightsInspection";
			_checkBoxDeactivateCheckAclRightsInspection.Size = new System.Drawing.Size(186, 17);
			_checkBoxDeactivateCheckAclRightsInspection.TabIndex = 14;
			_checkBoxDeactivateCheckAclRightsInspection.Text = "ACL-Entries Konvertierung deaktivieren";
			_checkBoxDeactivateCheckAclRightsInspection.UseVisualStyleBackColor = true;
			// 
			// _checkBoxDeactivateDocuAclInpsection
			// 
			_checkBoxDeactivateDocuAclInpsection.AutoSize = true;
			_checkBoxDeactivateDocuAclInpsection.Location = new System.Drawing.Point(3, 366);
			_checkBoxDeactivateDocuAclInpsection.Name = "_checkBoxDeactivateDocuAclInpsection";
			_checkBoxDeactivateDocuAclInpsection.Size = new System.Drawing.Size(186, 17);
			_checkBoxDeactivateDocuAclInpsection.TabIndex = 14;
			_checkBoxDeactivateDocuAclInpsection.Text = "Dokumente-ACL Export deaktivieren";
			_checkBoxDeactivateDocuAclInpsection.UseVisualStyleBackColor = true;
			// 
			// _tableLayoutPanelButtons
			// 
			_tableLayoutPanelButtons.AutoSize = true;
			_tableLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			_tableLayoutPanelButtons.ColumnCount = 4;
			_tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
			_tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
			_tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
			_tableLayoutPanelButtons.Controls.Add(_roundedButtonCancel, 0, 0);
			_tableLayoutPanelButtons.Controls.Add(_roundedButtonSetConfiguration, 3, 0);
			_tableLayoutPanelButtons.Controls.Add(_roundedButtonResetConfiguration, 2, 0);
			_tableLayoutPanelButtons.Dock = DockStyle.Fill;
			_tableLayoutPanelButtons.Location = new System.Drawing.Point(0, 304);
			_tableLayoutPanelButtons.Margin = new Padding(0);
			_tableLayoutPanelButtons.Name = "_tableLayoutPanelButtons";
			_tableLayoutPanelButtons.RowCount = 1;
			_tableLayoutPanelButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			_tableLayoutPanelButtons.Size = new System.Drawing.Size(510, 31);
			_tableLayoutPanelButtons.TabIndex = 1;
			// 
			// _roundedButtonSetConfiguration
			// 
			_roundedButtonSetConfiguration.AutoSize = true;
			_roundedButtonSetConfiguration.Location = new System.Drawing.Point(427, 3);
			_roundedButtonSetConfiguration.MinimumSize = new System.Drawing.Size(80, 25);
			_roundedButtonSetConfiguration.Name = "_roundedButtonSetConfiguration";
			_roundedButtonSetConfiguration.Size = new System.Drawing.Size(80, 25);
			_roundedButtonSetConfiguration.TabIndex = 1;
			_roundedButtonSetConfiguration.Text = "Text";
			// 
			// _roundedButtonResetConfiguration
			// 
			_roundedButtonResetConfiguration.AutoSize = true;
			_roundedButtonResetConfiguration.Location = new System.Drawing.Point(341, 3);
			_roundedButtonResetConfiguration.MinimumSize = new System.Drawing.Size(80, 25);
			_roundedButtonResetConfiguration.Name = "_roundedButtonResetConfiguration";
			_roundedButtonResetConfiguration.Size = new System.Drawing.Size(80, 25);
			_roundedButtonResetConfiguration.TabIndex = 3;
			_roundedButtonResetConfiguration.Text = "Text";
			// 
			// MigrationExpertConfigurationView
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;

			AutoSize = true;
			Controls.Add(_tableLayoutPanel);
			Name = "MigrationExpertConfigurationView";
			Padding = new Padding(20, 18, 20, 18);
			Size = new System.Drawing.Size(550, 510);
			_tableLayoutPanel.ResumeLayout(false);
			_tableLayoutPanel.PerformLayout();
			this._tableLayoutPanelInner.ResumeLayout(false);
			this._tableLayoutPanelInner.PerformLayout();
			_tableLayoutPanelButtons.ResumeLayout(false);
			_tableLayoutPanelButtons.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		private IContainer components;
		/// <summary>
		/// Makes the dialog modal and centred on its parent, and names _roundedButtonCancel as its
		/// cancel button. The empty designer title is overwritten by SetTitle.
		/// </summary>
		private WindowSmartPartInfo _windowSmartPartInfo;
		/// <summary>
		/// Row 0 takes all spare height and holds the settings grid, and row 1 sizes to the button
		/// strip below it.
		/// </summary>
		private TableLayoutPanel _tableLayoutPanel;
		/// <summary>
		/// Column 1 holds no control, so its auto-sized style gives it no width and reset sits
		/// right beside set.
		/// </summary>
		private TableLayoutPanel _tableLayoutPanelButtons;
		/// <summary>
		/// Sits in column 0 of the button row. Because that column takes the 100 percent width,
		/// reset and set are pushed to the right-hand columns 2 and 3.
		/// </summary>
		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonCancel;
		/// <summary>
		/// TabIndex 1 puts it ahead of cancel (2) and reset (3) in the button row's tab order.
		/// </summary>
		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonSetConfiguration;
        private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonResetConfiguration;
		/// <summary>
		/// Column 0 sizes to the labels, buttons and check boxes, and column 1 takes the remaining
		/// width for the three text boxes in rows 0 to 2. Rows 3 and 4 hold the restore buttons and
		/// rows 5 to 16 the check boxes.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelInner;
		/// <summary>
		/// Sits in row 2, column 1, next to _xmlLabelTimeout, whose caption is bound to
		/// TimeoutText.
		/// </summary>
		private ExtendedTextBox _textBoxTimeout;
		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelDiskSpaceFactorMedias;
		/// <summary>
		/// Sits in row 1, column 1, and its Text is bound to DiskSpaceFactorMedias.
		/// </summary>
		private ExtendedTextBox _textBoxDiskSpaceFactorMedias;
		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _xmlLabelTimeout;
        /// <summary>
        /// Row 3 of the inner grid, and its click goes to OnRestoreLogsClicked.
        /// </summary>
        private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonRestoreLogs;
		/// <summary>
		/// Its TabIndex of 8 is lower than the restore-logs button's 9, so it comes first in tab
		/// order even though it sits one row below.
		/// </summary>
		private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common.RoundedButton _roundedButtonRestoreMigrationSettings;
		/// <summary>
		/// Docked to the bottom of its cell, as are _checkBoxRevisions and _checkBoxMediaCheck.
		/// </summary>
		private ExtendedCheckBox _checkBoxAnnotations;
		private ExtendedCheckBox _checkBoxRevisions;
        /// <summary>
        /// The designer gives it an input mask of six digit placeholders, the same mask as
        /// _textBoxTimeout.
        /// </summary>
        private ExtendedTextBox _textBoxBlockSize;
        /// <summary>
        /// Row 0, column 0, to the left of _textBoxBlockSize, and its caption is bound to
        /// BlockSizeText.
        /// </summary>
        private PeldeRel.HelperLibrary.Controls.Winforms.Presentation.XmlLabel _labelBlockSize;
		/// <summary>
		/// The only control set to span both columns of the inner grid.
		/// </summary>
		private ExtendedCheckBox _checkBoxActivateWithoutMissingDocuments;
		/// <summary>
		/// Bound to SkipMediaInspection rather than to a property named after the check box.
		/// </summary>
		private ExtendedCheckBox _checkBoxMediaCheck;
		/// <summary>
		/// Its caption comes from IgnoreErrorsText and its value from IgnoreErrors.
		/// </summary>
		private ExtendedCheckBox _checkBoxIgnoreErrors;
		private ExtendedCheckBox _checkBoxSkipAnalyseGroups;
		/// <summary>
		/// The check boxes from here to the end of the list each pair a bound caption with a bound
		/// Checked value, where ticked means that inspection is turned off.
		/// </summary>
		private ExtendedCheckBox _checkBoxDeactivateMissingAclRightsInspection;
		private ExtendedCheckBox _checkBoxDeactivateMailRetrieveServiceInspection;
		private ExtendedCheckBox _checkBoxDeactivateDiskSpaceInspection;
		private ExtendedCheckBox _checkBoxDeactivateHasDocumentsWithAktenInspection;
		private ExtendedCheckBox _checkBoxDeactivateCheckAclRightsInspection;
		/// <summary>
		/// The last check box, in row 16. Row 17 is declared but holds no control.
		/// </summary>
		private ExtendedCheckBox _checkBoxDeactivateDocuAclInpsection;
	}
}
