/*
 * Chooses which of the view model's four content states to show for a requirements report. The
 * checks run in priority order: an outdated report first, then an outdated last run, then a
 * positive error count, and success otherwise.
 */
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Presentation.DataQuality
{
    public class DataQualityViewModelLogic
    {
        private readonly DataQualityViewModel _viewModel;

        public DataQualityViewModelLogic(DataQualityViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public DataQualityViewModel Update(RequirementsReport requirementsReport)
        {
            Guard.ArgumentNotNull(requirementsReport, "requirementsReport");
            // DataQualityReport must be non-null, because only the outer report is guarded. Every
            // path returns the same view model instance that was passed to the constructor.
            var dataQualityReport = requirementsReport.DataQualityReport;
            _viewModel.SetUpdateDataQualityVisibility(requirementsReport.ReadOnlyMode == ReadOnlyMode.ReadWrite);

            if (!dataQualityReport.ReportUpToDate)
            {
                _viewModel.SetUpdateErrorContent();
                return _viewModel;
            }

            if (!dataQualityReport.LastRunUpToDate)
            {
                _viewModel.SetErrorContent();
                return _viewModel;
            }

            if (dataQualityReport.ErrorCount > 0)
            {
                _viewModel.SetWarningContent(dataQualityReport);
                return _viewModel;
            }

            _viewModel.SetSuccessContent(dataQualityReport);
            return _viewModel;
        }
    }
}
