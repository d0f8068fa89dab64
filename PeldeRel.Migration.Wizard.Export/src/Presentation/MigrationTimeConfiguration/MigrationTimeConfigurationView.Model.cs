// The export wizard's own copy of 028's MigrationTimeConfigurationView.Model.cs (the export wizard has no file of it; each wizard builds its own).
/*
 * Holds the values the migration time page displays and exposes them as properties for data
 * binding. Colours, hint texts, legend texts and icons are loaded once in the constructor, because
 * they don't depend on any report. SetMigrationReport must then be called before the
 * report-dependent properties mean anything. It decides whether the schedule grid is editable,
 * copies the schedule's time slots into TimeEntries, and builds the finishing-date and
 * disabled-grid texts. Every resource lookup goes through the injected resource manager with the
 * same resource assembly name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.TimeConfiguration;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;

// @cond
namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationTimeConfiguration
{
    public class MigrationTimeConfigurationViewModel : ViewModelBase
    {
        #region Fields
        
        /// <summary>
        /// Source of every text and icon on the page; it is used both in the constructor and on
        /// each report update.
        /// </summary>
        private readonly IResourceDataManager _resourceDataManager;
        /// <summary>
        /// Read only in SetMigrationReport, to decide whether the schedule may be edited.
        /// </summary>
        private readonly INavigationStateWorkItem _navigationStateWorkItem;
        
        #endregion
        
        #region Properties
        
        /// <summary>
        /// Gets or sets the migration report.
        /// </summary>
        /// <value>The migration report.</value>
        public MigrationReport MigrationReport { get; set; }
        
        /// <summary>
        /// Gets the top hint text.
        /// </summary>
        /// <value>The top hint text.</value>
        public string TopHintText { get; private set; }

        /// <summary>
        /// The warning hint image.
        /// </summary>
        public Image WarningHintImage { get; private set; }

        /// <summary>
        /// Gets the warning hint text.
        /// </summary>
        /// <value>The warning hint text.</value>
        public string WarningHintText { get; private set; }

        /// <summary>
        /// Gets the legend migration active color.
        /// </summary>
        /// <value>The legend migration active color.</value>
        public Color LegendMigrationActiveColor { get; private set; }

        /// <summary>
        /// Gets the legend migration active text.
        /// </summary>
        /// <value>The legend migration active text.</value>
        public string LegendMigrationActiveText { get; private set; }

        /// <summary>
        /// Gets the legend migration inactive color.
        /// </summary>
        /// <value>The legend migration inactive color.</value>
        public Color LegendMigrationInactiveColor { get; private set; }

        /// <summary>
        /// Gets the legend migration inactive text.
        /// </summary>
        /// <value>The legend migration inactive text.</value>
        public string LegendMigrationInactiveText { get; private set; }

        /// <summary>
        /// The migration end text.
        /// </summary>
        public string MigrationEndText { get; private set; }

        /// <summary>
        /// Gets the time configuration control enabled.
        /// </summary>
        /// <value>The time configuration control enabled.</value>
        public bool TimeConfigurationEnabled { get; private set; }
     
        /// <summary>
        /// The time entries.
        /// </summary>
        public IList<TimeEntry> TimeEntries { get; private set; }

        /// <summary>
        /// Gets the time disabled image.
        /// </summary>
        /// <value>The time disabled image.</value>
        public Image TimeDisabledImage { get; private set; }

        /// <summary>
        /// Gets the time disabled text.
        /// </summary>
        /// <value>The time disabled text.</value>
        public string TimeDisabledText { get; private set; }
        
        #endregion
        
        #region Construction/Finalization
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MigrationTimeConfigurationViewModel"/> class.
        /// </summary>
        public MigrationTimeConfigurationViewModel(IResourceDataManager resourceDataManager, INavigationStateWorkItem navigationStateWorkItem)
        {
			Guard.ArgumentNotNull(resourceDataManager, "resourceDataManager");
			Guard.ArgumentNotNull(navigationStateWorkItem, "navigationStateWorkItem");

			_resourceDataManager = resourceDataManager;
			_navigationStateWorkItem = navigationStateWorkItem;

			// These three calls set only properties that nothing else in this class assigns, so
			// their values stay fixed for the lifetime of the view model.
			SetColors();
			SetStaticTexts();
			SetStaticImages();
        }
        
        #endregion
        
        #region Public Methods
        
        /// <summary>
        /// Sets the migration report.
        /// </summary>
        /// <param name="migrationReport">The migration report.</param>
        public void SetMigrationReport(MigrationReport migrationReport)
        {
            MigrationReport = migrationReport;

            // Editing is allowed only when both conditions hold. For example, an editable tab in
            // read-only mode still yields false.
            TimeConfigurationEnabled = (_navigationStateWorkItem.IsApplicationInReadOnlyMode == false && _navigationStateWorkItem.IsTimeConfigurationTabEditable);

            // Every Update call reads the stored report, so migrationReport and its Schedule must
            // not be null, or a NullReferenceException is thrown.
            UpdateTimeEntries();
            UpdateMigrationEndText(migrationReport);
            UpdateTimeConfigurationDisabledTest();

            // Only TimeConfigurationEnabled gets an explicit change notification here; the other
            // properties set by the Update calls are assigned without one in this method.
            FirePropertyChanged("TimeConfigurationEnabled");
        }
        
        #endregion
        
        #region Private Methods

        private void SetColors()
        {
	        LegendMigrationActiveColor = TorderelColors.BackgroundBlueC;
	        LegendMigrationInactiveColor = TorderelColors.BackgroundGrayC;
        }

		/// <summary>
		/// Sets the static texts defined in dsr definition.
		/// </summary>
		private void SetStaticTexts()
		{
			const string resDllName = "PeldeRel.Migration.Wizard.Export.Resources";

			TopHintText = _resourceDataManager.Get<string>("MigrationTimeConfigurationTopHintText", resDllName);
			WarningHintText = _resourceDataManager.Get<string>("MigrationTimeConfigurationWarningHintText", resDllName);
			LegendMigrationActiveText = _resourceDataManager.Get<string>("MigrationTimeConfigurationLegendMigrationActiveText", resDllName);
			LegendMigrationInactiveText = _resourceDataManager.Get<string>("MigrationTimeConfigurationLegendMigrationInactiveText", resDllName);
		}

		/// <summary>
		/// Sets the static images.
		/// </summary>
		private void SetStaticImages()
		{
			const string resDllName = "PeldeRel.Migration.Wizard.Export.Resources";

			var icon = _resourceDataManager.Get<Icon>("FI_Warnung_ImageIcon", resDllName);
			// The warning icon uses the scaling helper's default size, while the disabled-grid
			// icon below is requested at 32 by 32.
			WarningHintImage = DpiDrawUtil.GetScaledImageFromIcon(icon);

			icon = _resourceDataManager.Get<Icon>("EE_Sperren", resDllName);
			TimeDisabledImage = DpiDrawUtil.GetScaledImageFromIcon(icon, new Size(32, 32));
		}

		private void UpdateMigrationEndText(MigrationReport migrationReport)
		{
			const string resDllName = "PeldeRel.Migration.Wizard.Export.Resources";
            var sourceString = _resourceDataManager.Get<string>("MigrationTimeConfigurationMigrationEndText", resDllName);
            // The formatted finishing date is passed as argument zero of the resource text. A
            // resource without a {0} placeholder drops the date, and one that refers to a higher
            // index throws a FormatException.
            MigrationEndText = string.Format(CultureInfo.CurrentUICulture, sourceString, FormatTimeString(migrationReport.FinishingDate));
        }

		/// <summary>
		/// Formats the time string.
		/// </summary>
		/// <param name="time">The time.</param>
		/// <returns>The formatted time string.</returns>
		private string FormatTimeString(DateTime time)
		{
			// The quoted words are literal text. dddd gives the full weekday name in the current
			// UI culture, dd.MM.yyyy gives day, month and year separated by dots, and H:mm uses a
			// 24-hour clock without a leading zero, so a time of 9:05 in the evening is shown as
			// 21:05.
			return time.ToString("dddd, dd.MM.yyyy \"um\" H:mm \"Uhr\"", CultureInfo.CurrentUICulture);
		}

		private void UpdateTimeConfigurationDisabledTest()
		{
			const string resDllName = "PeldeRel.Migration.Wizard.Export.Resources";

            // ForceActive only picks which explanation text is shown for a disabled grid; in this
            // class it does not change TimeConfigurationEnabled.
            var resourceId = MigrationReport.Schedule.ForceActive ?
                                 "TimeConfigurationDisabledForcedText" :
                                 "MigrationTimeConfigurationTimeConfigurationDisabledText";
            
			TimeDisabledText = _resourceDataManager.Get<string>(resourceId, resDllName);
		}

		/// <summary>
		/// Updates the time entries.
		/// </summary>
		private void UpdateTimeEntries()
		{
			// A new list is built on each call, so TimeEntries gets a fresh reference instead of
			// an edited copy of the old one.
			IList<TimeEntry> timeEntries = new List<TimeEntry>();
			foreach (var scheduleTimeSlot in MigrationReport.Schedule.TimeSlots)
			{
				// Each slot maps one to one, so a slot running from one day's evening into the
				// next morning becomes a single entry with the same start and end day and time.
				var timeEntry = new TimeEntry
				{
					StartDay = scheduleTimeSlot.StartDay,
					EndDay = scheduleTimeSlot.EndDay,
					StartTime = scheduleTimeSlot.StartTime,
					EndTime = scheduleTimeSlot.EndTime
				};

				timeEntries.Add(timeEntry);
			}

			// If the schedule has no time slots, TimeEntries becomes an empty list rather than
			// null.
			TimeEntries = timeEntries;
		}
        
        #endregion
    }
}
// @endcond
