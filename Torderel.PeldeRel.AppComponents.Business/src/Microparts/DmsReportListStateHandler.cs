/*
 * Holds one report-list model as a service registered under IDmsReportListStateHandler, so
 * separate view models that resolve this service read and write the same model instance. Reset
 * drops that model.
 */
namespace Torderel.PeldeRel.AppComponents.Business.Microparts
{
    using Torderel.Framework.PlugInModel;
    using PrivateMicroparts = Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;

    /// <summary>
    /// The DmsReportListStateHandler class is used to hold and transfer ReportListModel data that lives outside of the ViewModels.
    /// The DmsReportListLogic class needs to be accessed by different ViewModel classes.
    /// </summary>
    [Service(typeof(PrivateMicroparts.IDmsReportListStateHandler))]
    public sealed class DmsReportListStateHandler : DmsBaseMicropartService, PrivateMicroparts.IDmsReportListStateHandler
    {
        #region [Public Properties]

        #region IDmsReportListStateHandler Members

        /// <summary>
        /// Gets or sets the report list model object.
        /// </summary>
        /// <value>The report list model object.</value>
        public PrivateMicroparts.IDmsReportListModel ReportListModel { get; set; }

        #endregion IDmsReportListStateHandler Members

        #endregion [Public Properties]

        #region [Public Methods]

        #region IDmsReportListStateHandler Members

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            // After Reset, ReportListModel stays null until a caller assigns a new model, so
            // anyone reading it must handle null.
            this.ReportListModel = null;
        }

        #endregion IDmsReportListStateHandler Members

        #endregion [Public Methods]
    }
}
