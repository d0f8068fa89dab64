/*
 * Settings page where the user turns the assistant on and chooses whether it starts automatically,
 * with both check boxes bound two-way to an injected SettingsPeaSetupController. The constructor
 * builds the controls and fills their texts from resources. OnLoad then points the binding source
 * at the controller instance and applies the permission hints. When the controller reports
 * IsPeaAllowed as false, a warning row is shown and both boxes are disabled. The auto-start box is
 * enabled only while the enable box is checked, a rule applied both on load and on every click.
 */
using PeldeRel.Pea.Client.Base.InternalInterface;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.Help;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Controls.ExtenderProviders;
using Torderel.Framework.Windows.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace PeldeRel.Pea.Client.DmsClassic.Presentation
{
	using Globals = PeldeRel.Pea.Client.Base.InternalInterface.Globals;
	[SmartPart("PeldeRel.Pea.Client.DmsClassic.Presentation.SettingsPeaSetupView")]
	public sealed class SettingsPeaSetupView : UserControl, ISmartPartInfoProvider
	{
		/// <summary>
		/// Raises RefreshSmartPartInfo only when a handler is attached, so a view with no listeners
		/// does not throw.
		/// </summary>
		private void FireRefreshSmartPartInfo()
		{
			if (this.RefreshSmartPartInfo != null)
			{
				this.RefreshSmartPartInfo(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// components owns the providers and binding source created with it, so disposing it
		/// releases them together with the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both services are stored before InitializeComponent and InitializeResourceStrings run,
		/// because InitializeResourceStrings reads resourceDataManager.
		/// </summary>
		public SettingsPeaSetupView([ServiceDependency] IResourceDataManager resourceDataManager, [ServiceDependency] IHelpManager helpManager)
		{
			this.resourceDataManager = resourceDataManager;
			this.helpManager = helpManager;
			this.InitializeComponent();
			this.InitializeResourceStrings();
		}

		/// <summary>
		/// Set through property injection, with a new controller created when none is registered;
		/// it is read in OnLoad and in the click handler, never in the constructor.
		/// </summary>
		[Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
		public SettingsPeaSetupController Controller
		{
			get
			{
				return this.controller;
			}
			set
			{
				this.controller = value;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.helpManager.AttachHelp(this);
			// Replaces the controller type set in InitializeComponent with the live instance, so
			// the check boxes now read and write its IsPeaEnabled, IsPeaStartingAutomatically and
			// IsPeaAllowed.
			this.bindingSourceSettingsPeaSetup.DataSource = this.controller;
			this.ShowHints();
			this.BackColor = Globals.Colors.Background;
		}

		public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
		{
			// Returns the info object whose Title InitializeResourceStrings filled in.
			return this.infoProvider.GetSmartPartInfo(smartPartInfoType);
		}

		public event EventHandler RefreshSmartPartInfo;

		private void InitializeResourceStrings()
		{
			this.smartPartInfoSettingsPeaSetup.Title = this.resourceDataManager.Get<string>("SettingsSetupView_Title", "PeldeRel.Pea.Client.DmsClassic.Resources.Common");
			this.labelDescription.Text = this.resourceDataManager.Get<string>("SettingsSetupView_Description", "PeldeRel.Pea.Client.DmsClassic.Resources.Common");
			this.checkBoxIsPeaEnabled.Text = this.resourceDataManager.Get<string>("SettingsSetupView_ActivatePea", "PeldeRel.Pea.Client.DmsClassic.Resources.Common");
			this.checkBoxStartPeaAutomatically.Text = this.resourceDataManager.Get<string>("SettingsSetupView_AutoStartPea", "PeldeRel.Pea.Client.DmsClassic.Resources.Common");
			this.labelUserSetting.Text = this.resourceDataManager.Get<string>("SettingsPeaView_UserSettings", "PeldeRel.Pea.Client.DmsClassic.Resources.Common");
			this.labelPeaNotAllowed.Text = this.resourceDataManager.Get<string>("SettingsSetupView_PeaNotAllowed", "PeldeRel.Pea.Client.DmsClassic.Resources.Common");
			// The icon may be missing; then the picture box stays empty but the warning text is
			// still shown.
			Icon icon = this.resourceDataManager.Get<Icon>("FI_Fehler_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common");
			if (icon != null)
			{
				// Scaled to 13 by 13 to match the fixed size of the picture box.
				this.pictureBoxPeaAllowed.Image = DpiDrawUtil.GetScaledImageFromIcon(icon, new Size(13, 13));
			}
		}

		private void ShowHints()
		{
			if (this.Controller.IsPeaAllowed)
			{
				this.flowLayoutPanelPeaNotAllowed.Visible = false;
				this.checkBoxIsPeaEnabled.Enabled = true;
				this.checkBoxStartPeaAutomatically.Enabled = true;
			}
			else
			{
				this.flowLayoutPanelPeaNotAllowed.Visible = true;
				this.checkBoxIsPeaEnabled.Enabled = false;
				this.checkBoxStartPeaAutomatically.Enabled = false;
			}
			// Runs after the permission branch, so an unchecked enable box disables auto-start
			// even when the assistant is allowed.
			if (!this.checkBoxIsPeaEnabled.Checked)
			{
				this.checkBoxStartPeaAutomatically.Enabled = false;
			}
		}

		private void CheckBoxIsPeaEnabledClick(object sender, EventArgs e)
		{
			// When the controller refuses the change, the box is forced back to unchecked and the
			// OnPropertyChanged binding carries that value into IsPeaEnabled; auto-start then
			// follows the box's final state.
			if (!this.Controller.CanChangePeaEnabling())
			{
				this.checkBoxIsPeaEnabled.Checked = false;
			}
			this.checkBoxStartPeaAutomatically.Enabled = this.checkBoxIsPeaEnabled.Checked;
		}

		/// <summary>
		/// Besides layout, the enable box binds both Checked to IsPeaEnabled and Enabled to
		/// IsPeaAllowed; table rows 0, 3 and 6 are fixed-height spacers, and the warning row starts
		/// hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			this.infoProvider = new global::Torderel.Framework.PresentationModel.SmartParts.SmartPartInfoProvider();
			this.smartPartInfoSettingsPeaSetup = new global::Torderel.Framework.PresentationModel.SmartParts.SmartPartInfo();
			this.validationProvider1 = new global::Torderel.Framework.Windows.Controls.ExtenderProviders.ValidationProvider(this.components);
			this.errorProvider = new global::System.Windows.Forms.ErrorProvider(this.components);
			this.checkBoxIsPeaEnabled = new global::Torderel.Framework.Windows.Controls.ExtendedCheckBox();
			this.bindingSourceSettingsPeaSetup = new global::System.Windows.Forms.BindingSource(this.components);
			this.pictureBoxPeaAllowed = new global::System.Windows.Forms.PictureBox();
			this.checkBoxStartPeaAutomatically = new global::System.Windows.Forms.CheckBox();
			this.labelUserSetting = new global::System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new global::System.Windows.Forms.TableLayoutPanel();
			this.labelDescription = new global::System.Windows.Forms.Label();
			this.flowLayoutPanelPeaNotAllowed = new global::System.Windows.Forms.FlowLayoutPanel();
			this.labelPeaNotAllowed = new global::System.Windows.Forms.Label();
			((global::System.ComponentModel.ISupportInitialize)this.validationProvider1).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.errorProvider).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.bindingSourceSettingsPeaSetup).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.pictureBoxPeaAllowed).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.flowLayoutPanelPeaNotAllowed.SuspendLayout();
			base.SuspendLayout();
			this.smartPartInfoSettingsPeaSetup.Description = "";
			this.smartPartInfoSettingsPeaSetup.Title = "";
			this.infoProvider.Items.Add(this.smartPartInfoSettingsPeaSetup);
			this.errorProvider.ContainerControl = this;
			this.checkBoxIsPeaEnabled.AutoSize = true;
			this.checkBoxIsPeaEnabled.DataBindings.Add(new global::System.Windows.Forms.Binding("Checked", this.bindingSourceSettingsPeaSetup, "IsPeaEnabled", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkBoxIsPeaEnabled.DataBindings.Add(new global::System.Windows.Forms.Binding("Enabled", this.bindingSourceSettingsPeaSetup, "IsPeaAllowed", true));
			this.checkBoxIsPeaEnabled.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.checkBoxIsPeaEnabled.Location = new global::System.Drawing.Point(3, 56);
			this.checkBoxIsPeaEnabled.Name = "checkBoxIsPeaEnabled";
			this.checkBoxIsPeaEnabled.Size = new global::System.Drawing.Size(446, 17);
			this.checkBoxIsPeaEnabled.TabIndex = 1;
			this.checkBoxIsPeaEnabled.Text = "checkBoxIsPeaEnabled";
			this.checkBoxIsPeaEnabled.UseVisualStyleBackColor = true;
			this.checkBoxIsPeaEnabled.Click += new global::System.EventHandler(this.CheckBoxIsPeaEnabledClick);
			this.bindingSourceSettingsPeaSetup.DataSource = typeof(SettingsPeaSetupController);
			this.pictureBoxPeaAllowed.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxPeaAllowed.Location = new global::System.Drawing.Point(3, 3);
			this.pictureBoxPeaAllowed.Margin = new global::System.Windows.Forms.Padding(3, 3, 5, 3);
			this.pictureBoxPeaAllowed.MinimumSize = new global::System.Drawing.Size(13, 13);
			this.pictureBoxPeaAllowed.Name = "pictureBoxPeaAllowed";
			this.pictureBoxPeaAllowed.Size = new global::System.Drawing.Size(13, 13);
			this.pictureBoxPeaAllowed.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxPeaAllowed.TabIndex = 4;
			this.pictureBoxPeaAllowed.TabStop = false;
			this.checkBoxStartPeaAutomatically.AutoSize = true;
			this.checkBoxStartPeaAutomatically.DataBindings.Add(new global::System.Windows.Forms.Binding("Checked", this.bindingSourceSettingsPeaSetup, "IsPeaStartingAutomatically", true, global::System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkBoxStartPeaAutomatically.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.checkBoxStartPeaAutomatically.Location = new global::System.Drawing.Point(3, 79);
			this.checkBoxStartPeaAutomatically.Name = "checkBoxStartPeaAutomatically";
			this.checkBoxStartPeaAutomatically.Size = new global::System.Drawing.Size(446, 17);
			this.checkBoxStartPeaAutomatically.TabIndex = 5;
			this.checkBoxStartPeaAutomatically.Text = "checkBoxStartPeaAutomatically";
			this.checkBoxStartPeaAutomatically.UseVisualStyleBackColor = true;
			this.labelUserSetting.AutoSize = true;
			this.labelUserSetting.Dock = global::System.Windows.Forms.DockStyle.Bottom;
			this.labelUserSetting.Location = new global::System.Drawing.Point(3, 307);
			this.labelUserSetting.Name = "labelUserSetting";
			this.labelUserSetting.Size = new global::System.Drawing.Size(446, 13);
			this.labelUserSetting.TabIndex = 6;
			this.labelUserSetting.Text = "labelUserSetting";
			this.labelUserSetting.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
			this.tableLayoutPanel1.Controls.Add(this.checkBoxStartPeaAutomatically, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.labelUserSetting, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.checkBoxIsPeaEnabled, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.labelDescription, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanelPeaNotAllowed, 0, 2);
			this.tableLayoutPanel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new global::System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 8;
			this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 5f));
			this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 10f));
			this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 10f));
			this.tableLayoutPanel1.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new global::System.Drawing.Size(452, 320);
			this.tableLayoutPanel1.TabIndex = 7;
			this.labelDescription.AutoSize = true;
			this.labelDescription.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.labelDescription.Location = new global::System.Drawing.Point(3, 5);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new global::System.Drawing.Size(446, 13);
			this.labelDescription.TabIndex = 9;
			this.labelDescription.Text = "labelDescription";
			this.labelDescription.TextAlign = global::System.Drawing.ContentAlignment.BottomLeft;
			this.flowLayoutPanelPeaNotAllowed.AutoSize = true;
			this.flowLayoutPanelPeaNotAllowed.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelPeaNotAllowed.Controls.Add(this.pictureBoxPeaAllowed);
			this.flowLayoutPanelPeaNotAllowed.Controls.Add(this.labelPeaNotAllowed);
			this.flowLayoutPanelPeaNotAllowed.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanelPeaNotAllowed.Location = new global::System.Drawing.Point(3, 21);
			this.flowLayoutPanelPeaNotAllowed.Name = "flowLayoutPanelPeaNotAllowed";
			this.flowLayoutPanelPeaNotAllowed.Size = new global::System.Drawing.Size(446, 19);
			this.flowLayoutPanelPeaNotAllowed.TabIndex = 8;
			this.flowLayoutPanelPeaNotAllowed.Visible = false;
			this.labelPeaNotAllowed.AutoSize = true;
			this.labelPeaNotAllowed.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.labelPeaNotAllowed.Location = new global::System.Drawing.Point(21, 0);
			this.labelPeaNotAllowed.Margin = new global::System.Windows.Forms.Padding(0, 0, 3, 0);
			this.labelPeaNotAllowed.Name = "labelPeaNotAllowed";
			this.labelPeaNotAllowed.Size = new global::System.Drawing.Size(102, 19);
			this.labelPeaNotAllowed.TabIndex = 5;
			this.labelPeaNotAllowed.Text = "labelPeaNotAllowed";
			this.labelPeaNotAllowed.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.tableLayoutPanel1);
			this.Name = "SettingsPeaSetupView";
			base.Size = new global::System.Drawing.Size(452, 320);
			((global::System.ComponentModel.ISupportInitialize)this.validationProvider1).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.errorProvider).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.bindingSourceSettingsPeaSetup).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.pictureBoxPeaAllowed).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.flowLayoutPanelPeaNotAllowed.ResumeLayout(false);
			this.flowLayoutPanelPeaNotAllowed.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private SettingsPeaSetupController controller;

		private readonly IResourceDataManager resourceDataManager;

		private IHelpManager helpManager;

		private IContainer components;

		private ValidationProvider validationProvider1;

		private ErrorProvider errorProvider;

		private ExtendedCheckBox checkBoxIsPeaEnabled;

		private BindingSource bindingSourceSettingsPeaSetup;

		private PictureBox pictureBoxPeaAllowed;

		private SmartPartInfo smartPartInfoSettingsPeaSetup;

		private CheckBox checkBoxStartPeaAutomatically;

		private Label labelUserSetting;

		private TableLayoutPanel tableLayoutPanel1;

		private FlowLayoutPanel flowLayoutPanelPeaNotAllowed;

		private Label labelPeaNotAllowed;

		private Label labelDescription;

		private SmartPartInfoProvider infoProvider;
	}
}
