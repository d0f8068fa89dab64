/*
 * Shows the day-count setting for document intake. The constructor loads captions, the tooltip and
 * icons from the resource manager. On load the view copies the controller's time span and start
 * date into the text boxes and sets the end date itself. Typed day counts flow to the controller,
 * which supplies the new start date, and controller changes flow back through its PropertyChanged
 * event. The controller's editability and null flags decide whether the box is enabled, the
 * no-rights row is shown and the error icon is shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PeldeRel.Pea.Client.Base.InternalInterface;
using Torderel.Framework;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Pea.Client.Base.Presentation
{
	using Globals = PeldeRel.Pea.Client.Base.InternalInterface.Globals;
	/// <summary>
	///     User control that shows the time span of the time slider.
	/// </summary>
	[SmartPart("PeldeRel.Pea.Client.Base.Presentation.SettingsPeaConfigureView")]
	public partial class SettingsPeaConfigureView : UserControl, ISmartPartInfoProvider
	{
		/// <summary>
		/// Supplies every caption, tooltip and icon; it is assigned before InitializeComponent so
		/// that InitializeResourceStrings can use it.
		/// </summary>
		private readonly IResourceDataManager resourceDataManager;

		/// <summary>
		/// Set by property injection after construction; the constructor never touches it, so every
		/// use waits for OnLoad.
		/// </summary>
		private SettingsPeaConfigureController configureController;

		/// <summary>
		///     Gets or sets the controller of the view.
		/// </summary>
		/// <value>
		///     The controller.
		/// </value>
		/// <remarks>
		///     not for public use
		/// </remarks>
		[Dependency(NotPresentBehavior = NotPresentBehavior.CreateNew)]
		public SettingsPeaConfigureController ConfigureController {
			get {
				return this.configureController;
			}
			set {
				this.configureController = value;
			}
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="SettingsPeaConfigureView" /> class.
		/// </summary>
		/// <param name="resourceDataManager">The resource data manager.</param>
		[InjectionConstructor()]
		public SettingsPeaConfigureView([ServiceDependency()] IResourceDataManager resourceDataManager)
		{
			this.resourceDataManager = resourceDataManager;

			// The controls must exist before InitializeResourceStrings writes their texts, so
			// these two calls cannot swap.
			InitializeComponent();
			InitializeResourceStrings();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			InitializeTimeSpan();

			this.ConfigureController.PropertyChanged += this.ControllerPropertyChanged;
			this.BackColor = Globals.Colors.Background;
		}

		private void InitializeTimeSpan()
		{
			this.extendedTextBoxTimeSpan.Text = this.ConfigureController.TimeSpan;
			this.extendedTextBoxDateStart.Text = this.ConfigureController.StartDate;
			// The end date is always the day before the current date, written as day.month.year,
			// and never comes from the controller.
			this.extendedTextBoxDateEnd.Text = DateTime.Now.AddDays(-1).ToString("dd.MM.yyyy");

			UpdateWarningVisibility();
			CheckNukoRights();
			// Subscribed last, so setting the initial text above does not push it back into the
			// controller or recompute the start date.
			this.extendedTextBoxTimeSpan.TextChanged += ExtendedTextBoxTimeSpanTextChanged;
		}

		private void InitializeResourceStrings()
		{
			this.smartPartInfoSettingsPeaConfigure.Title =
				this.resourceDataManager.Get<String>("SettingsConfigurationView_Title",
					"PeldeRel.Pea.Client.Base.Resources.Common");
			this.labelDescriptionStart.Text =
				this.resourceDataManager.Get<String>("SettingsConfigurationView_Description",
					"PeldeRel.Pea.Client.Base.Resources.Common");
			this.labelGlobalSettings.Text =
					this.resourceDataManager.Get<String>("SettingsPeaView_GlobalSettings",
						"PeldeRel.Pea.Client.Base.Resources.Common");
			this.extendedTextBoxTimeSpan.Caption =
				this.resourceDataManager.Get<String>("SettingsConfigurationView_CaptionTimeSpan",
					"PeldeRel.Pea.Client.Base.Resources.Common");
			this.labelUnit.Text =
				this.resourceDataManager.Get<String>("SettingsConfigurationView_TimeSpanUnit",
					"PeldeRel.Pea.Client.Base.Resources.Common");
			this.extendedTextBoxDateStart.Caption =
				this.resourceDataManager.Get<String>("SettingsConfigurationView_CaptionDateStart",
					"PeldeRel.Pea.Client.Base.Resources.Common");
			this.extendedTextBoxDateEnd.Caption =
				this.resourceDataManager.Get<String>("SettingsConfigurationView_CaptionDateEnd",
					"PeldeRel.Pea.Client.Base.Resources.Common");

			// This replaces the designer's placeholder tooltip on the error icon, which is shown
			// when the time span is null.
			var msg = this.resourceDataManager.Get<string>("SettingsConfigurationView_TimeSpanErrorTooltip",
				"PeldeRel.Pea.Client.Base.Resources.Common");
			this.toolTipNullValue.SetToolTip(this.pictureBoxError, msg);
			this.labelNoNukoRights.Text =
				this.resourceDataManager.Get<String>("SettingsPeaView_NoWritingRights",
					"PeldeRel.Pea.Client.Base.Resources.Common");

			// Each icon is optional: when the resource is missing the picture box stays empty,
			// otherwise the icon is scaled to 13 by 13.
			var iconLock = this.resourceDataManager.Get<System.Drawing.Icon>("SI_Warnung_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common");
			if (iconLock != null)
			{
				var img = DpiDrawUtil.GetScaledImageFromIcon(iconLock, new System.Drawing.Size(13, 13));
				this.pictureBox1.Image = img;
			}

			iconLock = this.resourceDataManager.Get<System.Drawing.Icon>("FI_Information_ImageIcon", "PeldeRel.Pea.Client.Base.Resources.Common");
			if (iconLock != null)
			{
				var img = DpiDrawUtil.GetScaledImageFromIcon(iconLock, new System.Drawing.Size(13, 13));
				this.pictureBox2.Image = img;
			}

		}

		private void ControllerPropertyChanged(object sender, PropertyChangedEventArgs e)
		{

            // Only TimeSpan and StartDate refresh a text box, but the error icon is re-evaluated
            // for every property name.
            if (e.PropertyName == "TimeSpan") {
				this.extendedTextBoxTimeSpan.Text = this.ConfigureController.TimeSpan;
			}

			if (e.PropertyName == "StartDate")
			{
				this.extendedTextBoxDateStart.Text = this.ConfigureController.StartDate;
			}

			UpdateWarningVisibility();
		}

		private void CheckNukoRights()
		{
			// Any value other than true disables the box and shows the no-rights row.
			if ( this.ConfigureController.IsTimeSpanEditable == true )
			{
				this.extendedTextBoxTimeSpan.Enabled = true;
				this.flowLayoutPanelNoNukoRights.Visible = false;
			}
			else
			{
				this.extendedTextBoxTimeSpan.Enabled = false;
				this.flowLayoutPanelNoNukoRights.Visible = true;
			}
		}

		private void UpdateWarningVisibility()
		{
			// Re-evaluated at load and on every controller property change.
			this.pictureBoxError.Visible = this.ConfigureController.IsTimeSpanNull == true;
		}

		private void ExtendedTextBoxTimeSpanTextChanged(object sender, EventArgs e)
		{
			// Clearing the box is ignored: the controller keeps its last time span and the start
			// date stays as it was.
			if (string.IsNullOrEmpty(this.extendedTextBoxTimeSpan.Text))
			{
				return;
			}

            // The typed text reaches the controller before GetStartDate and UpdateTimeSpan run, so
            // both work from it; the box takes at most four characters.
            this.ConfigureController.TimeSpan = this.extendedTextBoxTimeSpan.Text;

			this.extendedTextBoxDateStart.Text = this.ConfigureController.GetStartDate();

			this.configureController.UpdateTimeSpan();
		}

		#region SmartPartInfoProvider 

        private SmartPartInfoProvider infoProvider;
        /// <summary>
        /// Answers from the provider built in InitializeComponent, which holds the single info item
        /// whose title comes from resources.
        /// </summary>
        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            return infoProvider.GetSmartPartInfo(smartPartInfoType);
        }

        public event EventHandler RefreshSmartPartInfo;

        /// <summary>
        /// Raises RefreshSmartPartInfo only when a handler is attached.
        /// </summary>
        private void FireRefreshSmartPartInfo()
		{
			if ( (RefreshSmartPartInfo != null) ) {
                RefreshSmartPartInfo(this, EventArgs.Empty);
            }
		}
		#endregion
	}
}
