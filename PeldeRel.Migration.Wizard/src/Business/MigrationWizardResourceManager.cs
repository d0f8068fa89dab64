/*
 * Loads localized strings and icons from the wizard's resource set and turns some of them into
 * display values. Every lookup goes to the injected resource data manager with the same resource
 * set name. The six time unit texts are fetched on first use and then cached. Icons are scaled to
 * bitmaps, 16 by 16 pixels unless a size is given, and GetTimeLeftText builds a remaining-time
 * string from a TimeSpan and those cached unit texts.
 */
using System;
using System.Drawing;
using PeldeRel.Migration.Wizard.Interface.Business;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Business
{
    /// <summary>
    /// MigrationWizardResourceManager derives from WorkItemModel.I18Nization.WorkItemResourceManager to handle resources of the hosting WorkItem.
    /// </summary>
    [Service(typeof(IMigrationWizardResourceManager))]
    public class MigrationWizardResourceManager : IMigrationWizardResourceManager
    {
        #region Constants

        /// <summary>
        /// Edge length in pixels of the default square image built by the one-argument
        /// GetScaledImageFromResourceIcon.
        /// </summary>
        private const int StandardPixelSize = 16;

        #endregion

        #region Private properties

        private string SingleMinuteText
        {
            // Fetched on first read and cached for the life of this manager, so a later change of
            // the UI culture does not change this text; a null result is not cached and is fetched
            // again on the next read.
            get { return _singleMinuteText ?? (_singleMinuteText = _resourceDataManager.Get<string>("MigrationStateMigrationSingleMinuteText", "PeldeRel.Migration.Wizard.Resources")); }
        }
        private string _singleMinuteText;

        private string MinutesText
        {
            get { return _minutesText ?? (_minutesText = _resourceDataManager.Get<string>("MigrationStateMigrationMinutesText", "PeldeRel.Migration.Wizard.Resources")); }
        }
        private string _minutesText;

        private string SingleHourText
        {
            get { return _singleHourText ?? (_singleHourText = _resourceDataManager.Get<string>("MigrationStateMigrationSingleHourText", "PeldeRel.Migration.Wizard.Resources")); }
        }
        private string _singleHourText;

        private string HoursText
        {
            get { return _hoursText ?? (_hoursText = _resourceDataManager.Get<string>("MigrationStateMigrationHoursText", "PeldeRel.Migration.Wizard.Resources")); }
        }
        private string _hoursText;

        private string DaysText
        {
            get { return _daysText ?? (_daysText = _resourceDataManager.Get<string>("MigrationStateMigrationDaysText", "PeldeRel.Migration.Wizard.Resources")); }
        }
        private string _daysText;

        private string DaySingleText
        {
            get { return _daySingleText ?? (_daySingleText = _resourceDataManager.Get<string>("MigrationStateMigrationDaySingleText", "PeldeRel.Migration.Wizard.Resources")); }
        }
        private string _daySingleText;

        #endregion

        #region Private fields

        private readonly IResourceDataManager _resourceDataManager;

        #endregion

        #region Constructor

        /// <summary>
        /// WorkItemResourceManager Constructor.
        /// </summary>
        /// <param name="resourceDataManager">A resourceDataManager.</param>
        [InjectionConstructor]
        public MigrationWizardResourceManager([ServiceDependency] IResourceDataManager resourceDataManager)
        {
            _resourceDataManager = resourceDataManager;
        }

        #endregion

        #region IResourceManager Members

        /// <summary>
        /// Simple Method to get a resource.
        /// </summary>
        /// <typeparam name="T">Type of the resource.</typeparam>
        /// <param name="resourceDataKey">ResourceDataKey.</param>
        /// <returns>Resource.</returns>
        public T Get<T>(string resourceDataKey)
        {
            return _resourceDataManager.Get<T>(resourceDataKey, "PeldeRel.Migration.Wizard.Resources");
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets the default image to be used in e.g. the action panel.
        /// </summary>
        /// <param name="resourceKey">The key of the resource to create the image from.</param>
        /// <returns>Standard image.</returns>
        public Bitmap GetScaledImageFromResourceIcon(string resourceKey)
        {
            var icon = Get<Icon>(resourceKey);
            return DpiDrawUtil.GetScaledImageFromIcon(icon, new Size(StandardPixelSize, StandardPixelSize));
        }

        /// <summary>
        /// Gets the default image to be used in e.g. the action panel.
        /// </summary>
        /// <param name="resourceKey">The key of the resource to create the image from.</param>
        /// <returns>Standard image.</returns>
        public Bitmap GetScaledImageFromResourceIcon(string resourceKey, Size size)
        {
            var icon = Get<Icon>(resourceKey);
            return DpiDrawUtil.GetScaledImageFromIcon(icon, size);
        }

        /// <summary>
        /// Gets the smiley as a bitmap object.
        /// </summary>
        /// <param name="errorCount">The amount of errors to differentiate between neutral and positive values.</param>
        /// <param name="isImportantDetail">The smiley that is to say the importance of the errors</param>
        /// <returns>Returns smiley as bitmap.</returns>
        public Bitmap GetSmiley(int errorCount, bool isImportantDetail)
        {
            // isImportantDetail true gives the negative smiley and false gives the neutral one,
            // both at the default 16 by 16 size.
            return isImportantDetail ? GetScaledImageFromResourceIcon("SI_Smiley_negativ_ImageIcon") : GetScaledImageFromResourceIcon("SI_Smiley_neutral_ImageIcon");
        }

        /// <summary>
        /// Gets the timeLeft as text including days, hours and minutes.
        /// </summary>
        /// <param name="timeLeft">Property to set the timeLeft value, you see in wizard..</param>
        /// <returns>Returns TimesLeft value as string.</returns>
        public string GetTimeLeftText(TimeSpan timeLeft)
        {
            // We need any seconds
            if (timeLeft.Seconds > 0)
            {
                // Rounds up: any leftover seconds count as a whole extra minute, so 4 min 10 s
                // becomes 5 min 10 s and is shown as 5 minutes. Only the seconds component is
                // checked, so milliseconds alone are not rounded and a negative span is never
                // rounded.
                timeLeft = timeLeft.Add(TimeSpan.FromMinutes(1));
            }

            string timeLeftText;

            // The branches test totals after rounding, so 59 min 30 s becomes 60 min 30 s, fails
            // TotalMinutes < 60 and is shown as 1 hour 0 minutes. Zero gives 0 with the plural
            // minute text, and negative spans also land in this branch.
            if (timeLeft.TotalMinutes < 60)
            {
                // 1.Equals compares boxed values and is true only for exactly 1, so 0 and every
                // other count take the plural text.
                var minuteText = 1.Equals(timeLeft.Minutes) ? SingleMinuteText : MinutesText;
                timeLeftText = string.Format(
                    System.Globalization.CultureInfo.CurrentUICulture,
                    "{0} {1}",
                    timeLeft.Minutes,
                    minuteText);
            }
            else if (timeLeft.TotalHours < 24)
            {
                // Below one day both hours and minutes are shown, each choosing singular or plural
                // on its own; for example, 2 h 1 min gives the plural hour text and the singular
                // minute text.
                var minuteText = 1.Equals(timeLeft.Minutes) ? SingleMinuteText : MinutesText;
                var hourText = 1.Equals(timeLeft.Hours) ? SingleHourText : HoursText;

                timeLeftText = string.Format(
                    System.Globalization.CultureInfo.CurrentUICulture,
                    "{0} {1} {2} {3}",
                    timeLeft.Hours,
                    hourText,
                    timeLeft.Minutes,
                    minuteText);
            }
            else if (timeLeft.TotalDays < 2)
            {

                // From one day up to under two, the whole day count (always 1 here) uses the
                // singular day text and only hours follow; minutes are dropped, so 1 day 3 h 45
                // min shows as 1 day 3 hours.
                var hourText = 1.Equals(timeLeft.Hours) ? SingleHourText : HoursText;
                timeLeftText = string.Format(
                    System.Globalization.CultureInfo.CurrentUICulture,
                    "{0} {1} {2} {3}",
                    (int)timeLeft.TotalDays,
                    DaySingleText,
                    timeLeft.Hours,
                    hourText);
            }
            else
            {
                // Two days or more take the plural day text, with whole days truncated from
                // TotalDays; for example, 3 days 1 h 20 min shows 3 days, then 1 with the singular
                // hour text.
                var hourText = 1.Equals(timeLeft.Hours) ? SingleHourText : HoursText;
                timeLeftText = string.Format(
                    System.Globalization.CultureInfo.CurrentUICulture,
                    "{0} {1} {2} {3}",
                    (int)timeLeft.TotalDays,
                    DaysText,
                    timeLeft.Hours,
                    hourText);
            }

            return timeLeftText;
        }
        #endregion
    }
}
