/*
 * Drives the wizard page that activates the new system and shows its progress and outcome. After
 * build-up it subscribes to the activation report, and every report change makes
 * UpdateUiConfiguration pick a view configuration from the report's ActivationState and store it
 * in State. Clicking the button with key "ActivateDms" shows a checking screen first. It then
 * either lists classic users who are still active, offers a delta migration of documents counted
 * by the delta migration report, or starts activation directly. The delta report's document count
 * also decides whether the configurations for the later states show a success hint above the
 * headline.
 */
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Presentation;
using PeldeRel.OpCodes;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
	public class ActivatePeldeRelWorkItem : SmartPartWorkItemBase
	{
		/// <summary>
		/// Stays null until ResourceDataManager is first read, then caches the resolved service.
		/// </summary>
		private IResourceDataManager _resourceDataManager;

		private IResourceDataManager ResourceDataManager
		{
			get
			{
				IResourceDataManager resourceDataManager = this._resourceDataManager;
				if (resourceDataManager == null)
				{
					IResourceDataManager requiredService = base.Services.Get<IResourceDataManager>(true);
					this._resourceDataManager = requiredService;
					resourceDataManager = requiredService;
				}
				return resourceDataManager;
			}
		}

		/// <summary>
		/// Not cached, so each read asks the resource manager again.
		/// </summary>
		private Image WaitingImage
		{
			get
			{
				return this.ResourceDataManager.Get<Image>("Uhr_24x24_animation", "PeldeRel.Migration.Wizard.Export.Resources");
			}
		}

		protected override string SmartPartKey
		{
			get
			{
				return "PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelView";
			}
		}

		protected override void OnActivationReportChanged(ActivationReport activationReport)
		{
			// The whole page configuration is rebuilt from the new report on every change.
			base.OnActivationReportChanged(activationReport);
			this.UpdateUiConfiguration();
		}

		public override void OnBuiltUp(string id)
		{
			base.OnBuiltUp(id);
			// The configuration is set right after subscribing, so the page has one before the
			// first report change arrives.
			this.SubscribeToReportChanges<ActivationReport>(this.ActivationReportWorkItem);
			this.UpdateUiConfiguration();
		}

		public override void ExecuteAction(string actionKey, object parameter)
		{
			// Only "ActivateDms" is handled here, and every other key goes to the base class,
			// including "ShowActiveDmsClassicUsers" from ShowActiveDmsUserView.
			if (actionKey == "ActivateDms")
				this.ActivateDms();
			else
				base.ExecuteAction(actionKey, parameter);
		}

		private void SetConfiguration(ActivatePeldeRelConfiguration activatePeldeRelConfiguration)
		{
			// Replaces the stored configuration object as a whole rather than changing its fields.
			base.State["PeldeRel.Migration.Wizard.Export.Presentation.StateKeys.ActivatePeldeRelView.Configuration"] = activatePeldeRelConfiguration;
		}

		private void UpdateUiConfiguration()
		{
			// Finished shows the active page, Running the progress page, and Error and Manual the
			// failure page. CheckMigrationResult shows the checking screen, and any other state
			// shows the initial activation page.
			switch (this.ActivationReportWorkItem.Report.ActivationState)
			{
				case ActivationState.Finished:
					this.SetConfiguration(this.GetDmsIsActiveConfiguration());
					break;
				case ActivationState.Running:
					this.SetConfiguration(this.CreateWaitingConfiguration());
					break;
				case ActivationState.Error:
				case ActivationState.Manual:
					this.SetConfiguration(this.CreateActivationFailedConfiguration());
					break;
				case ActivationState.CheckMigrationResult:
					this.SetConfiguration(this.CreateCheckIfActivationIsPossibleConfiguration());
					break;
				default:
					this.SetConfiguration(this.GetActivateDmsConfiguration());
					break;
			}
		}

		private void ActivateDms()
		{
			DmsRecorder.Record(Reasons.UserStatistic, WizardTelemetryModule.UiInteraction, nameof(ActivateDms) + "." + "ActivateClicked");
			// The checking screen is set before the calls below, so it is displayed while they
			// run.
			this.SetConfiguration(this.CreateCheckIfActivationIsPossibleConfiguration());
			IList<DmsClassicUser> activeDmsClassicUsers = this.CommunicationWorkItem.GetActiveDmsClassicUsers();
			if (activeDmsClassicUsers.Count > 0)
			{
				// Activation is not started while classic users are active, and
				// UpdateUiConfiguration afterwards replaces the checking screen with the page for
				// the report's current state.
				this.ShowActiveDmsUserView(activeDmsClassicUsers);
				this.UpdateUiConfiguration();
			}
			else
			{
				// The report is refreshed before its count is read, so the decision uses the
				// current number of new documents.
				this.DeltaMigrationReportWorkItem.UpdateReport();
				if (this.DeltaMigrationReportWorkItem.Report.DocumentCount > 0)
				{
					// Activation is started only through the delta migration dialog here, and the
					// page is then reset from the report state.
					this.ShowDeltaMigrationView();
					this.UpdateUiConfiguration();
				}
				else
					this.CommunicationWorkItem.ActivatePeldeRel();
			}
		}

		/// <summary>
		/// Initial page with grey backdrop and disabled program icon at 96 by 96, whose button
		/// sends "ActivateDms" and is disabled in read-only mode.
		/// </summary>
		private ActivatePeldeRelConfiguration GetActivateDmsConfiguration()
		{
			return new ActivatePeldeRelConfiguration()
			{
				BackgroundImage = this.ResourceDataManager.Get<Image>("DNA_Backdrop_grau_dms", "PeldeRel.Migration.Wizard.Export.Resources"),
				ProgramImage = DpiDrawUtil.GetScaledImageFromIcon(this.ResourceDataManager.Get<Icon>("PI_Dokumentenorganisation_ImageIcon_disable", "PeldeRel.Migration.Wizard.Export.Resources"), new Size(96, 96)),
				HeadlineText = this.ResourceDataManager.Get<string>("BeforeActivationPeldeRelViewHeadlineText", "PeldeRel.Migration.Wizard.Export.Resources"),
				HeadlineColor = TorderelColors.Petrol,
				DescriptionText = this.ResourceDataManager.Get<string>("BeforeActivationPeldeRelViewDescriptionText", "PeldeRel.Migration.Wizard.Export.Resources"),
				ButtonText = this.ResourceDataManager.Get<string>("BeforeActivationPeldeRelViewButtonText", "PeldeRel.Migration.Wizard.Export.Resources"),
				ButtonKey = "ActivateDms",
				ButtonImage = DpiDrawUtil.GetScaledImageFromIcon(this.ResourceDataManager.Get<Icon>("PI_Dokumentenorganisation_ImageIcon", "PeldeRel.Migration.Wizard.Export.Resources")),
				ButtonEnabled = !this.NavigationStateWorkItem.IsApplicationInReadOnlyMode
			};
		}

		/// <summary>
		/// Page for a finished activation: green backdrop, enabled icon, the report and the ignore
		/// button, with a button that sends "OpenPeldeRel".
		/// </summary>
		private ActivatePeldeRelConfiguration GetDmsIsActiveConfiguration()
		{
			ActivatePeldeRelConfiguration activatePeldeRelConfiguration = new ActivatePeldeRelConfiguration()
			{
				BackgroundImage = this.ResourceDataManager.Get<Image>("DNA_Backdrop_gruen_dms", "PeldeRel.Migration.Wizard.Export.Resources"),
				ProgramImage = DpiDrawUtil.GetScaledImageFromIcon(this.ResourceDataManager.Get<Icon>("PI_Dokumentenorganisation_ImageIcon", "PeldeRel.Migration.Wizard.Export.Resources"), new Size(96, 96)),
				HeadlineText = this.ResourceDataManager.Get<string>("AfterActivationPeldeRelViewHeadlineText", "PeldeRel.Migration.Wizard.Export.Resources"),
				HeadlineColor = TorderelColors.Petrol,
				DescriptionText = this.ResourceDataManager.Get<string>("AfterActivationPeldeRelViewDescriptionText", "PeldeRel.Migration.Wizard.Export.Resources"),
				ButtonText = this.ResourceDataManager.Get<string>("AfterActivationPeldeRelViewButtonText", "PeldeRel.Migration.Wizard.Export.Resources"),
				ButtonKey = "OpenPeldeRel",
				ButtonImage = DpiDrawUtil.GetScaledImageFromIcon(this.ResourceDataManager.Get<Icon>("PI_Dokumentenorganisation_ImageIcon", "PeldeRel.Migration.Wizard.Export.Resources")),
				Report = this.ActivationReportWorkItem.Report,
				IgnoreButtonVisible = true
			};
			if (this.DeltaMigrationReportWorkItem.Report.DocumentCount > 0)
				this.AddDeltaMigrationSuccessHint(activatePeldeRelConfiguration);
			return activatePeldeRelConfiguration;
		}

		/// <summary>
		/// Changes the passed configuration in place, and the finished, running and failed builders
		/// all share it when new documents exist.
		/// </summary>
		private void AddDeltaMigrationSuccessHint(ActivatePeldeRelConfiguration activatePeldeRelConfiguration)
		{
			activatePeldeRelConfiguration.HintAboveHeadlineImage = DpiDrawUtil.GetScaledImageFromIcon(this.ResourceDataManager.Get<Icon>("FI_Ok_ImageIcon", "PeldeRel.Migration.Wizard.Export.Resources"));
			activatePeldeRelConfiguration.HintAboveHeadlineText = this.ResourceDataManager.Get<string>("ActivateDmsHintAboveHeadlineDeltaMigrationSuccessfulText", "PeldeRel.Migration.Wizard.Export.Resources");
		}

		private ActivatePeldeRelConfiguration CreateCheckIfActivationIsPossibleConfiguration()
		{
			// The checking screen shows the waiting image and a duration hint with centred text
			// and sets no button fields.
			return new ActivatePeldeRelConfiguration()
			{
				BackgroundImage = this.ResourceDataManager.Get<Image>("DNA_Backdrop_grau_dms", "PeldeRel.Migration.Wizard.Export.Resources"),
				ProgramImage = DpiDrawUtil.GetScaledImageFromIcon(this.ResourceDataManager.Get<Icon>("PI_Dokumentenorganisation_ImageIcon_disable", "PeldeRel.Migration.Wizard.Export.Resources"), new Size(96, 96)),
				HeadlineText = this.ResourceDataManager.Get<string>("ActivateDmsCheckIfActivationIsPossibleHeadlineText", "PeldeRel.Migration.Wizard.Export.Resources"),
				HeadlineColor = TorderelColors.Petrol,
				DescriptionImage = this.WaitingImage,
				DurationHintText = this.ResourceDataManager.Get<string>("ActivateDmsCheckIfActivationIsPossibleDurationHintText", "PeldeRel.Migration.Wizard.Export.Resources"),
				TextAlignment = ContentAlignment.MiddleCenter
			};
		}

		private ActivatePeldeRelConfiguration CreateWaitingConfiguration()
		{
			ActivatePeldeRelConfiguration activatePeldeRelConfiguration = new ActivatePeldeRelConfiguration()
			{
				BackgroundImage = this.ResourceDataManager.Get<Image>("DNA_Backdrop_grau_dms", "PeldeRel.Migration.Wizard.Export.Resources"),
				ProgramImage = DpiDrawUtil.GetScaledImageFromIcon(this.ResourceDataManager.Get<Icon>("PI_Dokumentenorganisation_ImageIcon_disable", "PeldeRel.Migration.Wizard.Export.Resources"), new Size(96, 96)),
				HeadlineText = this.ResourceDataManager.Get<string>("ActivateDmsHeadlineText", "PeldeRel.Migration.Wizard.Export.Resources"),
				HeadlineColor = TorderelColors.Petrol,
				DescriptionImage = !this.ActivationReportWorkItem.Report.MachineActivationStates.Any<MachineActivationState>() ? this.WaitingImage : null,
				Report = this.ActivationReportWorkItem.Report
			};
			if (this.DeltaMigrationReportWorkItem.Report.DocumentCount > 0)
				this.AddDeltaMigrationSuccessHint(activatePeldeRelConfiguration);
			return activatePeldeRelConfiguration;
		}

		private ActivatePeldeRelConfiguration CreateActivationFailedConfiguration()
		{
			// The failure page takes its headline image and text from the machine states and keeps
			// the report and the ignore button visible.
			ActivatePeldeRelConfiguration activatePeldeRelConfiguration = new ActivatePeldeRelConfiguration()
			{
				BackgroundImage = this.ResourceDataManager.Get<Image>("DNA_Backdrop_grau_dms", "PeldeRel.Migration.Wizard.Export.Resources"),
				ProgramImage = DpiDrawUtil.GetScaledImageFromIcon(this.ResourceDataManager.Get<Icon>("PI_Dokumentenorganisation_ImageIcon_disable", "PeldeRel.Migration.Wizard.Export.Resources"), new Size(96, 96)),
				HeadlineImage = this.GetErrorHeadlineImage(),
				HeadlineText = this.GetErrorHeadline(),
				HeadlineColor = TorderelColors.Petrol,
				Report = this.ActivationReportWorkItem.Report,
				IgnoreButtonVisible = true
			};
			if (this.DeltaMigrationReportWorkItem.Report.DocumentCount > 0)
				this.AddDeltaMigrationSuccessHint(activatePeldeRelConfiguration);
			return activatePeldeRelConfiguration;
		}

		private Image GetErrorHeadlineImage()
		{
			// An Error machine takes precedence over a Manual one, so the states {Error, Manual}
			// give the error icon. Only Manual states give the other icon, and neither gives no
			// image.
			if (this.ActivationReportWorkItem.Report.MachineActivationStates.Any<MachineActivationState>(x => x.State == ActivationState.Error))
				return DpiDrawUtil.GetScaledImageFromIcon(this.ResourceDataManager.Get<Icon>("FI_Fehler_ImageIcon", "PeldeRel.Migration.Wizard.Export.Resources"), new Size(24, 24));
			return this.ActivationReportWorkItem.Report.MachineActivationStates.Any<MachineActivationState>(x => x.State == ActivationState.Manual) ? DpiDrawUtil.GetScaledImageFromIcon(this.ResourceDataManager.Get<Icon>("FI_Stellwerk_ImageIcon", "PeldeRel.Migration.Wizard.Export.Resources"), new Size(24, 24)) : (Image)null;
		}

		private string GetErrorHeadline()
		{
			// Both Error and Manual count as failed, and the total counts all machines. For
			// example, 5 machines with 1 Error, 1 Manual and 3 Finished give arguments 2 and 5 for
			// the format string.
			int failedMachineCount = this.ActivationReportWorkItem.Report.MachineActivationStates.Count<MachineActivationState>(x => x.State == ActivationState.Error || x.State == ActivationState.Manual);
			int count = this.ActivationReportWorkItem.Report.MachineActivationStates.Count;
			string headlineFormat = this.ResourceDataManager.Get<string>("PeldeRelActivationFailedViewHeadlineText", "PeldeRel.Migration.Wizard.Export.Resources");
			// The invariant culture fixes how the two counts are formatted into the resource text.
			IFormatProvider invariantCulture = CultureInfo.InvariantCulture;
			return string.Format(invariantCulture, headlineFormat, failedMachineCount, count);
		}

		private void ShowActiveDmsUserView(IList<DmsClassicUser> activeDmsClassicUsers)
		{
			// Goes through this class's ExecuteAction, which hands the key on to the base class.
			this.ExecuteAction("ShowActiveDmsClassicUsers", activeDmsClassicUsers);
		}

		private void ShowDeltaMigrationView()
		{
			// The dialog runs in a new child work item, and only the result "StartDeltaMigration"
			// starts the delta migration together with activation. Any other result returns
			// without starting anything.
			DeltaMigrationWorkItem workItem = this.WorkItems.AddNew<DeltaMigrationWorkItem>();
			if (!(workItem.ShowDialog() == "StartDeltaMigration"))
				return;
			this.CommunicationWorkItem.StartDeltaMigrationWithActivation();
		}
	}
}
