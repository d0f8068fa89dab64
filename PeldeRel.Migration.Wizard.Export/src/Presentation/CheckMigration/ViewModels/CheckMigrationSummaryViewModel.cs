/*
 * Holds the texts, the image and the formatted counts that the check-migration summary view
 * displays. The constructor loads every label and the error icon once from the export resource
 * set, so they do not change afterwards. The four count values stay unset until
 * SetCheckMigrationReport receives a report. That method stores the report and then turns the
 * report's two document counts, and the sizes of its excluded and missing lists, into display
 * strings. A view bound to this model can read the static texts at once, but the counts only after
 * a report has been set.
 */
namespace PeldeRel.Migration.Wizard.Export.Presentation.CheckMigration.ViewModels
{
    #region using

    using System.Drawing;
    using System.Globalization;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.Windows.Forms;
    using Interface.BusinessObjects;
    using Migration.Wizard.Base.Presentation.Common;

    #endregion

    /// <summary>
    /// ViewModel for the View <see cref="Views.CheckMigrationSummaryView"/>.
    /// </summary>
    public class CheckMigrationSummaryViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Read only while the object is being built, by SetStaticTexts and SetStaticImages. Both
        /// fetch their items from the same export resource set.
        /// </summary>
        private readonly IResourceDataManager _resourceDataManager;

        #endregion

        #region Public Properties

        /// <summary>
        /// CheckMigrationReport contains double checked result by <see cref="Interface.Services.ICheckMigrationService"/>
        /// </summary>
        public CheckMigrationReport CheckMigrationReport
        {
            // Assigning this property directly does not recompute the count strings; only
            // SetCheckMigrationReport does that, by calling UpdateValues after the assignment.
            get;
            set;
        }

        #endregion
        
        #region Strings Properties

        /// <summary>
        /// Gets or sets the error image of the CheckMigrationSummary view.
        /// </summary>
        /// <value>The error image.</value>
        public Image ErrorImage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the text for the window title.
        /// </summary>
        /// <value>The text for the window title.</value>
        public string WindowTitleText
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the text for the headline.
        /// </summary>
        /// <value>The text for headline.</value>
        public string HeadlineText
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the text for the headline summary.
        /// </summary>
        /// <value>The text for the headline summary.</value>
        public string HeadlineSummaryText
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the text for the value of the documents in DMS classic.
        /// </summary>
        /// <value>The text for document count in DMS classic.</value>
        public string DocumentCountDmsClassicText
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the value of the documents in DMS classic.
        /// </summary>
        /// <value>The document count in DMS classic.</value>
        public string DocumentCountDmsClassicValue
        {
            // Stays null until a non-null report has been set; afterwards it holds the report's
            // count formatted with the current UI culture.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the text for the value of the documents in DMS.
        /// </summary>
        /// <value>The text for document count in DMS.</value>
        public string DocumentCountDmsText
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the value of the documents in DMS.
        /// </summary>
        /// <value>The document count in DMS.</value>
        public string DocumentCountDmsValue
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the text for the value of the excluded documents.
        /// </summary>
        /// <value>The text for excluded documents count.</value>
        public string DocumentCountExcludedText
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the value of the excluded documents.
        /// </summary>
        /// <value>The Value of the excluded documents count.</value>
        public string DocumentCountExcludedValue
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the text for the value of the missing documents.
        /// </summary>
        /// <value>The text for missing documents count.</value>
        public string DocumentCountMissingText
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the value of the missing documents.
        /// </summary>
        /// <value>The value of missing documents count.</value>
        public string DocumentCountMissingValue
        {
            // Unlike the other three count values, this one carries a bold tag around the number,
            // e.g. a list of 3 entries gives "<b>3</b>", so the control that shows it has to
            // render that markup.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the text of the instruction.
        /// </summary>
        /// <value>The text for the instruction.</value>
        public string InstructionText
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the text to the get help link.
        /// </summary>
        /// <value>The text for the get help link.</value>
        public string GetHelpText
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the text for the open migration state button.
        /// </summary>
        /// <value>The text for the button open migration state.</value>
        public string OpenMigrationStateButtonText
        {
            get;
            set;
        }

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckMigrationSummaryViewModel"/> class.
        /// </summary>
        /// <param name="resourceDataManager">Provides access to the resource data.</param>
        public CheckMigrationSummaryViewModel(IResourceDataManager resourceDataManager)
        {
            // Must be assigned before the two loader calls below, because both read resources
            // through this field; a null manager makes the first Get call in SetStaticTexts throw
            // a NullReferenceException.
            _resourceDataManager = resourceDataManager;

            // Texts and the image are loaded only here, so a change of UI culture after
            // construction is not reflected in them.
            SetStaticTexts();
            SetStaticImages();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the value of <see cref="CheckMigrationReport"/>.
        /// </summary>
        /// <param name="value">Provides a double-checked result by <see cref="Interface.Services.ICheckMigrationService"/></param>        
        public void SetCheckMigrationReport(CheckMigrationReport value)
        {
            // Stored first so that UpdateValues, which reads the property, sees the new report; a
            // null report is still stored, but the earlier count strings are left in place.
            CheckMigrationReport = value;
            UpdateValues();
        }

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Sets text fields to the resource items.
        /// </summary>
        private void SetStaticTexts()
        {
            // Each label is looked up by its own key in the export resource set; InstructionText
            // is taken from the key for the error variant of the instruction.
            WindowTitleText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewWindowTitleText", "PeldeRel.Migration.Wizard.Export.Resources");
            HeadlineText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewHeadlineText", "PeldeRel.Migration.Wizard.Export.Resources");
            HeadlineSummaryText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewHeadlineSummaryText", "PeldeRel.Migration.Wizard.Export.Resources");
            DocumentCountDmsClassicText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewDocumentCountDmsClassicText", "PeldeRel.Migration.Wizard.Export.Resources");
            DocumentCountDmsText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewDocumentCountDmsText", "PeldeRel.Migration.Wizard.Export.Resources");
            DocumentCountExcludedText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewDocumentCountExcludedText", "PeldeRel.Migration.Wizard.Export.Resources");
            DocumentCountMissingText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewDocumentCountMissingText", "PeldeRel.Migration.Wizard.Export.Resources");
            InstructionText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewInstructionErrorText", "PeldeRel.Migration.Wizard.Export.Resources");
            GetHelpText = _resourceDataManager.Get<string>("CheckMigrationSummaryViewGetHelpText", "PeldeRel.Migration.Wizard.Export.Resources");
            OpenMigrationStateButtonText = _resourceDataManager.Get<string>("ButtonOpenMigrationStateText", "PeldeRel.Migration.Wizard.Export.Resources");
        }

        /// <summary>
        /// Sets static images from <see cref="IResourceDataManager"/>
        /// </summary>
        private void SetStaticImages()
        {
            // The icon is fetched from the same resource set and handed to DpiDrawUtil together
            // with a 32 by 32 size, and the Image it returns is kept for the view.
            ErrorImage = DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<Icon>("FI_Fehler_ImageIcon", "PeldeRel.Migration.Wizard.Export.Resources"), new Size(32, 32));
        }

        /// <summary>
        /// Update all changed items.
        /// </summary>
        private void UpdateValues()
        {
            // Without a report there is nothing to count, so the four value strings keep their
            // earlier content, or stay null if no report was ever set.
            if (CheckMigrationReport == null)
                return;
	        
            DocumentCountDmsClassicValue = CheckMigrationReport.DmsDocumentClassicCount.ToString(CultureInfo.CurrentUICulture);
            DocumentCountDmsValue = CheckMigrationReport.DmsDocumentCount.ToString(CultureInfo.CurrentUICulture);
            // This value is the number of entries in ExcludedDocumentList rather than a number
            // stored on the report; an empty list gives "0".
            DocumentCountExcludedValue = CheckMigrationReport.ExcludedDocumentList.Count.ToString(CultureInfo.CurrentUICulture);
            // string.Format without a provider formats with the current culture, not with the UI
            // culture used for the three values above.
            DocumentCountMissingValue = string.Format("<b>{0}</b>", CheckMigrationReport.NotExistingDocumentList.Count);
            
            FirePropertyChanged(nameof(DocumentCountDmsClassicText));
            FirePropertyChanged(nameof(DocumentCountDmsClassicValue));
            FirePropertyChanged(nameof(DocumentCountDmsValue));
            FirePropertyChanged(nameof(DocumentCountExcludedValue));
            FirePropertyChanged(nameof(DocumentCountMissingValue));
        }
        #endregion
    }
}
