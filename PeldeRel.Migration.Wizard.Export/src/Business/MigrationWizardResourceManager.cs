/*
 * Reads localized strings, icons and typed values from the export wizard's resource set and builds
 * remaining-time labels from them. The six unit words for minutes, hours and days are looked up on
 * first use and then cached in their fields. GetTimeLeftText picks the singular or plural form for
 * each component. Icons become bitmaps at 16 by 16 pixels unless a size is given.
 */
namespace PeldeRel.Migration.Wizard.Export.Business
{
    using PeldeRel.Migration.Wizard.Export.Interface.Business;
    using Torderel.Framework.ObjectBuilder;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.ServiceModel;
    using Torderel.Framework.Windows.Forms;
    using System;
    using System.Drawing;

    [Service(typeof(IMigrationWizardResourceManager))]
    public class MigrationWizardResourceManager : IMigrationWizardResourceManager
    {
        private string _singleMinuteText;
        private string _minutesText;
        private string _singleHourText;
        private string _hoursText;
        private string _daysText;
        private string _daySingleText;
        /// <summary>
        /// Width and height used by GetScaledImageFromResourceIcon when no size is passed.
        /// </summary>
        private const int StandardPixelSize = 16;
        
        private readonly IResourceDataManager _resourceDataManager;

        private string SingleMinuteText
        {
            get
            {
                // A null field triggers the lookup, so a resource that comes back null is looked
                // up again on every read; the other unit-text getters behave the same.
                return (this._singleMinuteText == null) ? 
                    this._singleMinuteText = this._resourceDataManager.Get<string>("MigrationStateMigrationSingleMinuteText", "PeldeRel.Migration.Wizard.Export.Resources") : 
                    this._singleMinuteText;
            }
        }

        private string MinutesText
        {
            get
            {
                return (this._minutesText == null) ? 
                    this._minutesText = this._resourceDataManager.Get<string>("MigrationStateMigrationMinutesText", "PeldeRel.Migration.Wizard.Export.Resources") : 
                    this._minutesText;
            }
        }

        private string SingleHourText
        {
            get
            {
                return (this._singleHourText == null) ? 
                    this._singleHourText = this._resourceDataManager.Get<string>("MigrationStateMigrationSingleHourText", "PeldeRel.Migration.Wizard.Export.Resources") : 
                    this._singleHourText;
            }
        }

        private string HoursText
        {
            get
            {
                return (this._hoursText == null) ? 
                    this._hoursText = this._resourceDataManager.Get<string>("MigrationStateMigrationHoursText", "PeldeRel.Migration.Wizard.Export.Resources") : 
                    this._hoursText;
            }
        }

        private string DaysText
        {
            get
            {
                return (this._daysText == null) ? 
                    this._daysText = this._resourceDataManager.Get<string>("MigrationStateMigrationDaysText", "PeldeRel.Migration.Wizard.Export.Resources") : 
                    this._daysText;
            }
        }

        private string DaySingleText
        {
            get
            {
                return (this._daySingleText == null) ? 
                    this._daySingleText = this._resourceDataManager.Get<string>("MigrationStateMigrationDaySingleText", "PeldeRel.Migration.Wizard.Export.Resources") : 
                    this._daySingleText;
            }
        }

        [InjectionConstructor]
        public MigrationWizardResourceManager([ServiceDependency] IResourceDataManager resourceDataManager)
        {
            this._resourceDataManager = resourceDataManager;
        }

        public T Get<T>(string resourceDataKey)
        {
            return this._resourceDataManager.Get<T>(resourceDataKey, "PeldeRel.Migration.Wizard.Export.Resources");
        }

        public Bitmap GetScaledImageFromResourceIcon(string resourceKey)
        {
            // Loads the icon by key through Get<Icon> and hands it to DpiDrawUtil with a 16 by 16
            // target size.
            return DpiDrawUtil.GetScaledImageFromIcon(this.Get<Icon>(resourceKey), new Size(StandardPixelSize, StandardPixelSize));
        }

        public Bitmap GetScaledImageFromResourceIcon(string resourceKey, Size size)
        {
            return DpiDrawUtil.GetScaledImageFromIcon(this.Get<Icon>(resourceKey), size);
        }

        public Bitmap GetSmiley(int errorCount, bool isImportantDetail)
        {
            // isImportantDetail selects between the negative and the neutral icon, both at the
            // default 16-pixel size.
            if (isImportantDetail)
            {
                return GetScaledImageFromResourceIcon("SI_Smiley_negativ_ImageIcon");
            }
            return GetScaledImageFromResourceIcon("SI_Smiley_neutral_ImageIcon");
        }

        public string GetTimeLeftText(TimeSpan timeLeft)
        {
            // Rounds a partial minute up. Only the Seconds component is checked, so 1 min 30 s
            // becomes 2 min 30 s and shows as 2 minutes, while 2 min 0 s 500 ms stays 2 minutes.
            if (timeLeft.Seconds > 0)
            {
                timeLeft = timeLeft.Add(TimeSpan.FromMinutes(1));
            }
            string result;
            // Under an hour only minutes are shown; for example, 45 min gives 45 with the plural
            // text, and 0 also takes the plural because only exactly 1 uses the singular form.
            if (timeLeft.TotalMinutes < 60.0)
            {
                string minutesText = timeLeft.Minutes.Equals(1) ? this.SingleMinuteText : this.MinutesText;
                result = string.Format(System.Globalization.CultureInfo.CurrentUICulture, "{0} {1}", new object[]
				{
					timeLeft.Minutes,
					minutesText
				});
            }
            else
            {
                // Rounding can push a value across a bound: 59 min 30 s becomes 1 h 0 min 30 s and
                // lands here, showing 1 with the singular hour text and 0 with the plural minute
                // text.
                if (timeLeft.TotalHours < 24.0)
                {
                    string minutesText = timeLeft.Minutes.Equals(1) ? this.SingleMinuteText : this.MinutesText;
                    string hoursText = timeLeft.Hours.Equals(1) ? this.SingleHourText : this.HoursText;
                    result = string.Format(System.Globalization.CultureInfo.CurrentUICulture, "{0} {1} {2} {3}", new object[]
					{
						timeLeft.Hours,
						hoursText,
						timeLeft.Minutes,
						minutesText
					});
                }
                else
                {
                    // From one full day on, minutes are dropped and whole days come from
                    // TotalDays; for example, 1 day 5 h shows 1 with the singular day text and 5
                    // with the plural hour text.
                    if (timeLeft.TotalDays < 2.0)
                    {
                        string hoursText = timeLeft.Hours.Equals(1) ? this.SingleHourText : this.HoursText;
                        result = string.Format(System.Globalization.CultureInfo.CurrentUICulture, "{0} {1} {2} {3}", new object[]
						{
							(int)timeLeft.TotalDays,
							this.DaySingleText,
							timeLeft.Hours,
							hoursText
						});
                    }
                    else
                    {
                        // Two days or more use the plural day text; for example, 3 days 1 h shows
                        // 3, the plural day text, 1 and the singular hour text.
                        string hoursText = timeLeft.Hours.Equals(1) ? this.SingleHourText : this.HoursText;
                        result = string.Format(System.Globalization.CultureInfo.CurrentUICulture, "{0} {1} {2} {3}", new object[]
						{
							(int)timeLeft.TotalDays,
							this.DaysText,
							timeLeft.Hours,
							hoursText
						});
                    }
                }
            }
            return result;
        }
    }
}
