/*
 * Prepares the texts, images and option flags that a configure-migration page binds to. The
 * constructor loads the fixed resource texts once. SetMigrationReport then copies the count,
 * remaining time and end date from a report, decides which controls are enabled and checked,
 * builds the count and duration sentences, and reads the confirmation checkbox state from the
 * report's confirmation list. The dynamic texts exist only after SetMigrationReport, because the
 * duration text reads the stored report's schedule.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Globalization;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Presentation.ConfigureMigration
{
	public class ConfigureMigrationViewModel : ViewModelBase
	{

		#region Field(s)

		readonly IMigrationWizardResourceManager _resourceMigrationWizardDataManager;
		readonly INavigationStateWorkItem _navigationStateWorkItem;

		#endregion

		#region Ctor

		public ConfigureMigrationViewModel(IMigrationWizardResourceManager resourceMigrationWizardDataManager, INavigationStateWorkItem navigationStateWorkItem)
		{
			// Both dependencies are required, since every text lookup and the read-only check go
			// through them.
			Guard.ArgumentNotNull(resourceMigrationWizardDataManager, "resourceMigrationWizardDataManager");
			Guard.ArgumentNotNull(navigationStateWorkItem, "navigationStateWorkItem");

			_resourceMigrationWizardDataManager = resourceMigrationWizardDataManager;
			_navigationStateWorkItem = navigationStateWorkItem;

			// Static texts need only the resource manager, so they are ready before any report
			// arrives. Report-dependent texts stay null until SetMigrationReport runs.
			SetStaticTexts();
		}

		#endregion

		#region Properties

		/// <summary>
		/// These are private copies of the report values, read by SetDynamicTexts and
		/// UpdateMigrationDurationTimeText.
		/// </summary>
		int DocumentsCount { get; set; }

		TimeSpan MigrationDuration { get; set; }

		DateTime FinishingDate { get; set; }

		/// <summary>
		/// This is the same list instance as the report's Confirmations, so it is null when the
		/// report carries none.
		/// </summary>
		public IList<ConfirmationState> ConfirmationStates { get; private set; }

		#endregion

		#region Properties GUI

		#region Documents

		public string DocumentsCountCaptionText { get; set; }
		public string DocumentsDurationCaptionText { get; set; }

		#endregion

		#region Migration

		public MigrationReport MigrationReport { get; set; }

		public bool CheckBoxChecked { get; set; }

		public bool RadioButtonMigrationWithoutBreaksChecked { get; set; }

		public bool RadioButtonMigrationWithBreaksChecked { get; set; }

		public bool RadioButtonsEnabled { get; set; }

		#endregion

		#region Confirmation

		public string WorkDuringMigrationText { get; set; }
		public string NoConfigurationDuringMigrationText { get; set; }
		public string ConfirmationText { get; set; }

		public bool IsConfirmationEnabled { get; set; }

		#endregion

		#region texts

		#region general items

		public string WindowsServicesText { get; set; }
		public string DocumentMigrationDurationText { get; set; }
		public string DocumentsCountText { get; set; }

		#endregion

		#region Documents

		public string MigrationProcedureText { get; set; }
		public string MigrationTimesCaptionText { get; set; }

		#region Period Documents Migration

		public string MigrationWithoutBreaksRadioButtonText { get; set; }

		#endregion

		#region Nightly Migration

		public Image WarningImage { get; set; }
		public string WarningNightlyBackupText { get; set; }
		public string WarningInactivityText { get; set; }
		public string MigrationWithBreaksRadioButtonText { get; set; }
		public string DefineMigrationTimesText { get; set; }
		public Image InformationIconImage { get; set; }

		#endregion

		public string InfoCoreServerText { get; set; }

		#endregion

		#endregion

		#endregion

		#region Methods

		public void SetMigrationReport(MigrationReport migrationReport)
		{
			// A null report leaves all previous values and texts in place and raises no
			// notification.
			if (migrationReport == null)
			{
				return;
			}

			DocumentsCount = migrationReport.DocumentStatistics.DocumentsToMigrate;
			MigrationDuration = migrationReport.TimeLeft;
			FinishingDate = migrationReport.FinishingDate;

			// Confirmation is possible only when the application is writable and the report says
			// ReadWrite. For example, a writable application with a report in any other
			// ReadOnlyMode gets false.
			IsConfirmationEnabled = (!_navigationStateWorkItem.IsApplicationInReadOnlyMode)
				&& (migrationReport.ReadOnlyMode == ReadOnlyMode.ReadWrite);
			// ForceActive locks the choice, so the radio buttons are disabled even in a writable
			// application. Their checked state still follows IsActive.
			RadioButtonsEnabled = (!_navigationStateWorkItem.IsApplicationInReadOnlyMode)
				&& !migrationReport.Schedule.ForceActive;
			// The two flags are always opposite, so exactly one option is shown as selected.
			RadioButtonMigrationWithBreaksChecked = migrationReport.Schedule.IsActive;
			RadioButtonMigrationWithoutBreaksChecked = !migrationReport.Schedule.IsActive;

			// This must be assigned before SetDynamicTexts, because
			// UpdateMigrationDurationTimeText reads MigrationReport.Schedule.
			MigrationReport = migrationReport;

			SetDynamicTexts();
			SetConfirmationStates(migrationReport.Confirmations);

			// Only CheckBoxChecked gets an explicit change notification here, after
			// SetConfirmationStates may have changed it.
			FirePropertyChanged("CheckBoxChecked");
		}

		void SetConfirmationStates(IList<ConfirmationState> confirmationStates)
		{
			ConfirmationStates = confirmationStates;
			// If the report's list is null, ConfirmationStates is null and the checkbox keeps its
			// previous value.
			UpdateConfirmationStates(confirmationStates);
		}

		void SetStaticTexts()
		{
			DocumentsCountCaptionText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationViewCaptionDocumentsCount");

			DocumentsDurationCaptionText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationDurationViewCaption");
			MigrationProcedureText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationCaptionMigrationProcedureText");

			WorkDuringMigrationText = _resourceMigrationWizardDataManager.Get<string>("ConfigureWorkDuringMigrationText");
			NoConfigurationDuringMigrationText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationViewNoConfigurationDuringMigrationText");
			ConfirmationText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationConfirmationText");

			InfoCoreServerText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationViewInfoCoreServerText");
			MigrationTimesCaptionText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationTimesCaptionText");
			MigrationWithoutBreaksRadioButtonText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationNonStopRadioButtonText");
			// The icons are turned into scaled images once, at construction.
			WarningImage = _resourceMigrationWizardDataManager.Get<Icon>("FI_Warnung_ImageIcon").GetScaledImageFromIcon();
			WarningNightlyBackupText = _resourceMigrationWizardDataManager.Get<string>("ConfigureWarningNightlyBackupText");
			MigrationWithBreaksRadioButtonText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationWithInterruptionsText");
			DefineMigrationTimesText = _resourceMigrationWizardDataManager.Get<string>("ConfigureDefineMigrationTimesText");
			InformationIconImage = _resourceMigrationWizardDataManager.Get<Icon>("SI_Information_ImageIcon").GetScaledImageFromIcon();

			WarningInactivityText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationViewWarningInactivityText");
			WindowsServicesText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationInfoWindowsServicesText");
		}

		void UpdateConfirmationStates(IEnumerable<ConfirmationState> confirmationStates)
		{
			if (ConfirmationStates == null)
			{
				return;
			}

			UpdateConfirmationState(confirmationStates);
		}

		/// <summary>
		/// Only the first confirmation counts. With the entries checked then unchecked, the box is
		/// checked, and an empty list leaves CheckBoxChecked unchanged.
		/// </summary>
		void UpdateConfirmationState(IEnumerable<ConfirmationState> confirmationStates)
		{
			var confirmationState = confirmationStates.FirstOrDefault();

			if (confirmationState == null)
				return;

			CheckBoxChecked = confirmationState.IsChecked;
		}

		void SetDynamicTexts()
		{
			var baseDocumentsCountText = _resourceMigrationWizardDataManager.Get<string>("ConfigureMigrationViewCountToMigrationDocuments");
			// The resource text is a composite format string whose first argument is the documents
			// count, formatted with the UI culture.
			DocumentsCountText = string.Format(CultureInfo.CurrentUICulture, baseDocumentsCountText, DocumentsCount);

			UpdateMigrationDurationTimeText();
		}

		void UpdateMigrationDurationTimeText()
		{
			// The resource manager turns the remaining time into display text, rather than the
			// TimeSpan formatting itself.
			var timeSpan = _resourceMigrationWizardDataManager.GetTimeLeftText(this.MigrationDuration);

			var baseDocumentsMigrationText = _resourceMigrationWizardDataManager.Get<string>("ConfigureDocumentsMigrationDurationText");
			var nightlyMigrationDurationText = _resourceMigrationWizardDataManager.Get<string>("DocumentsMigrationDurationWithBreaksText");

			// An active schedule means migration with breaks, so the breaks template is chosen.
			// Both templates get the time-left text as argument 0 and the formatted end date as
			// argument 1.
			if (MigrationReport.Schedule.IsActive)
			{
				DocumentMigrationDurationText = string.Format(CultureInfo.CurrentUICulture, nightlyMigrationDurationText, timeSpan, FormatTimeString(FinishingDate));
			}
			else
			{
				DocumentMigrationDurationText = string.Format(CultureInfo.CurrentUICulture, baseDocumentsMigrationText, timeSpan, FormatTimeString(FinishingDate));
			}
		}

		static string FormatTimeString(DateTime time)
		{
			// Quoted parts are literal words. dddd gives the full weekday name in the UI culture,
			// and H gives the hour without a leading zero, so nine past five is shown as 9:05 and
			// not 09:05.
			return time.ToString("dddd, dd.MM.yyyy \"um\" H:mm \"Uhr\"", CultureInfo.CurrentUICulture);
		}

		#endregion

	}
}
