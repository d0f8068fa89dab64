/*
 * Turns a migration-check report into the strings and image shown on the check summary screen. The
 * constructor loads every fixed label and a 32 by 32 error image from the wizard resources once.
 * The count values stay empty until SetCheckMigrationReport supplies a report. UpdateValues then
 * fills the four counts and raises a change notification for DocumentCountDmsClassicText only, not
 * for the value properties it set.
 */
using System.Drawing;
using System.Globalization;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Presentation.CheckMigration.ViewModels
{
    public class CheckMigrationSummaryViewModel : ViewModelBase
    {
        private readonly IResourceDataManager _resourceDataManager;

        public CheckMigrationReport CheckMigrationReport { get; set; }
        public Image ErrorImage { get; set; }
        public string WindowTitleText { get; set; }
        public string HeadlineText { get; set; }
        public string HeadlineSummaryText { get; set; }
        public string DocumentCountDmsClassicText { get; set; }
        public string DocumentCountDmsClassicValue { get; set; }
        public string DocumentCountDmsText { get; set; }
        public string DocumentCountDmsValue { get; set; }
        public string DocumentCountExcludedText { get; set; }
        public string DocumentCountExcludedValue { get; set; }
        public string DocumentCountMissingText { get; set; }
        public string DocumentCountMissingValue { get; set; }
        public string InstructionText { get; set; }
        public string GetHelpText { get; set; }
        public string OpenMigrationStateButtonText { get; set; }

        public CheckMigrationSummaryViewModel(IResourceDataManager resourceDataManager)
        {
            _resourceDataManager = resourceDataManager;

            SetStaticTexts();
            SetStaticImages();
        }

        /// <summary>
        /// A null report is stored, but UpdateValues returns early, so the counts shown for an
        /// earlier report are kept.
        /// </summary>
        public void SetCheckMigrationReport(CheckMigrationReport value)
        {
            CheckMigrationReport = value;
            UpdateValues();
        }

        private void SetStaticTexts()
        {
            WindowTitleText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewWindowTitleText", "PeldeRel.Migration.Wizard.Resources");
            HeadlineText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewHeadlineText", "PeldeRel.Migration.Wizard.Resources");
            HeadlineSummaryText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewHeadlineSummaryText", "PeldeRel.Migration.Wizard.Resources");
            DocumentCountDmsClassicText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewDocumentCountDmsClassicText", "PeldeRel.Migration.Wizard.Resources");
            DocumentCountDmsText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewDocumentCountDmsText", "PeldeRel.Migration.Wizard.Resources");
            DocumentCountExcludedText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewDocumentCountExcludedText", "PeldeRel.Migration.Wizard.Resources");
            DocumentCountMissingText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewDocumentCountMissingText", "PeldeRel.Migration.Wizard.Resources");
            // The instruction is always loaded from the error variant of the resource key,
            // whatever the report later contains.
            InstructionText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewInstructionErrorText", "PeldeRel.Migration.Wizard.Resources");
            GetHelpText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewGetHelpText", "PeldeRel.Migration.Wizard.Resources");
            OpenMigrationStateButtonText = _resourceDataManager.Get<string>("ButtonOpenMigrationStateText", "PeldeRel.Migration.Wizard.Resources");
        }

        private void SetStaticImages()
        {
            // The icon is converted to an image once at construction, at a fixed 32 by 32 size.
            ErrorImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<Icon>("FI_Fehler_ImageIcon", "PeldeRel.Migration.Wizard.Resources"), new Size(32, 32));
        }

        private void UpdateValues()
        {
            if (CheckMigrationReport == null)
            {
                return;
            }

            // Counts use the default integer format, so there are no group separators: 12345
            // becomes "12345" in any UI culture. The excluded count is the length of the excluded
            // list, not a stored total.
            DocumentCountDmsClassicValue = CheckMigrationReport.DmsDocumentClassicCount.ToString(CultureInfo.CurrentUICulture);
            DocumentCountDmsValue = CheckMigrationReport.DmsDocumentCount.ToString(CultureInfo.CurrentUICulture);
            DocumentCountExcludedValue = CheckMigrationReport.ExcludedDocumentList.Count.ToString(CultureInfo.CurrentUICulture);
            // The missing count is wrapped in bold markup, so a count of 3 becomes "<b>3</b>". The
            // control bound to it must render that markup. Unlike the other values, it is
            // formatted without an explicit UI culture.
            DocumentCountMissingValue = $"<b>{CheckMigrationReport.NotExistingDocumentList.Count}</b>";

            // force binding
            FirePropertyChanged(nameof(DocumentCountDmsClassicText));
        }
    }
}
