/*
 * Supplies the data the cleansing framework uses to repair LEHRGANG_SCHLUESSEL on I_KAMMER
 * records. It offers three paths: a DataSet of course rows read from the database, a callback that
 * fills a result's document values from a chosen key, and a browse dialog backed by the
 * shared-layer seminar service. The database access and the seminar service are each created on
 * first use and cached. The WorkItem is only read when they are first needed. Any property other
 * than LEHRGANG_SCHLUESSEL gets an empty DataSet from ProvideDmsData and null from
 * OnBrowsingRequested.
 */
using System.Collections.Generic;
using System.Data;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.Data;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedSeminarData.Business
{
    /// <summary>
    /// The deleted Seminar data provider.
    /// </summary>
    internal class DeletedSeminarDataProvider
    {
        /// <summary>
        /// The data base access.
        /// </summary>
        private DeletedSeminarDataBaseAccess _dataBaseAccess;

        /// <summary>
        /// The seminar Backend services
        /// </summary>
        private IDQToolSeminarSharedLayerAccess _SeminarSharedLayerAccess;

        /// <summary>
        /// Gets the data base access.
        /// </summary>
        private DeletedSeminarDataBaseAccess DataBaseAccess =>
            this._dataBaseAccess
            ?? (this._dataBaseAccess = new DeletedSeminarDataBaseAccess(this.WorkItem));

        /// <summary>
        /// Gets the work item.
        /// </summary>
        private WorkItem WorkItem { get; }

        /// <summary>
        /// Gets the seminar Backend services
        /// </summary>
        private IDQToolSeminarSharedLayerAccess SeminarSharedLayerAccessService =>
            this._SeminarSharedLayerAccess
            ?? (this._SeminarSharedLayerAccess =
                this.WorkItem.Services.Get<IDQToolSeminarSharedLayerAccess>());

        /// <summary>
        /// Initializes a new instance of the <see cref="DeletedSeminarDataProvider"/> class.
        /// </summary>
        /// <param name="workItem">
        /// The work item.
        /// </param>
        public DeletedSeminarDataProvider(WorkItem workItem)
        {
            // The constructor only stores the work item; no service is resolved until a method
            // first needs it.
            this.WorkItem = workItem;
        }

        /// <summary>
        /// Provides the proposed data from the DMS.
        /// </summary>
        /// <param name="property">
        /// The property.
        /// </param>
        /// <param name="changedProperty">
        /// The changed Property.
        /// </param>
        /// <param name="filledControls">
        /// The filled controls.
        /// </param>
        /// <returns>
        /// The <see cref="DataSet"/>.
        /// </returns>
        internal DataSet ProvideDmsData(string property, string changedProperty, IDictionary<string, string> filledControls)
        {
            using (DmsRecorder.RecordScope(
                Reasons.PlugIn | Reasons.Trace,
                OpCodes.DeletedSeminarDataProviderModule.ProvideDmsData))
            {
                // For any other property the method returns this DataSet with no tables, never
                // null.
                var data = new DataSet();

                if (property == "LEHRGANG_SCHLUESSEL")
                {
                    // The table name and these column names must stay in step with the ValueColumn
                    // and drop-down columns set in DeletedSeminarCleanser. The columns are added
                    // without a type, so each one is a string column.
                    data.Tables.Add("Result");
                    data.Tables[0].Columns.Add("LEHRGANG_SCHLUESSEL");
                    data.Tables[0].Columns.Add("LEHRGANG_ID");
                    data.Tables[0].Columns.Add("LEHRGANG_KURZNAME");
                    data.Tables[0].Columns.Add("LEHRGANG_JAHR");

                    // The database access fills the prepared table; the schema is fixed here
                    // before the fill.
                    this.DataBaseAccess.FillSeminarDataSetLinq(data);
                }

                return data;
            }
        }

        /// <summary>
        /// Provides the proposed data for a specific DQToolDocumentResult.
        /// </summary>
        /// <param name="result">
        /// The result.
        /// </param>
        /// <param name="chosenValues">
        /// The chosen Values.
        /// </param>
        public void ProvideProposedData(DQToolDocumentResult result, IDictionary<string, string> chosenValues)
        {
            // This is the callback that DeletedSeminarCleanser attaches to each issue.
            using (DmsRecorder.RecordScope(
                Reasons.PlugIn | Reasons.Trace,
                OpCodes.DeletedSeminarDataProviderModule.ProvideProposedData))
            {
                // Only fill this data for DataBase Table I_Kammer
                if (result.DDCName != "I_KAMMER")
                {
                    // The comparison is ordinal and case-sensitive, so a DDCName of "I_Kammer"
                    // also returns here and leaves the result unchanged.
                    return;
                }

                // Without a chosen key there is nothing to look up, so the result is left as it
                // was.
                if (!chosenValues.ContainsKey("LEHRGANG_SCHLUESSEL"))
                {
                    return;
                }

                // Only the chosen key string is passed on; any other chosen values are not used
                // here.
                this.DataBaseAccess.FillDocumentValues(result, chosenValues["LEHRGANG_SCHLUESSEL"]);
            }
        }

        /// <summary>
        /// Handles the browse request from DQT users.
        /// </summary>
        /// <param name="property">
        /// The property.
        /// </param>
        /// <param name="filledControls">
        /// The filled controls.
        /// </param>
        /// <returns></returns>
        public DataSet OnBrowsingRequested(string property, IDictionary<string, string> filledControls)
        {
            // The property is passed to the recorder as empty text when it is null.
            using (DmsRecorder.RecordScope(
                Reasons.PlugIn | Reasons.Trace,
                OpCodes.DeletedSeminarDataProviderModule.OnBrowsingRequested,
                property ?? string.Empty))
            {
                // Stays null unless a seminar is picked for LEHRGANG_SCHLUESSEL.
                DataSet data = null;

                // The browse manager is fetched from the services on every call rather than cached
                // like the other dependencies.
                var browseManager = this.WorkItem.Services.Get<IDataBrowseManager>();

                // Single selection is requested, so the result below is read as one ISeminar, not
                // a list.
                var browseContext = new BrowseDialogContextInfo
                {
                    CountThreshold = 1000,
                    AllowMultiSelect = false,
                };

                // The filter comes from whatever key is already filled in, for any property, not
                // only LEHRGANG_SCHLUESSEL.
                if (filledControls.ContainsKey("LEHRGANG_SCHLUESSEL"))
                {
                    var seminar = this.SeminarSharedLayerAccessService.GetSeminarByLehrgangSchluessel(filledControls["LEHRGANG_SCHLUESSEL"]);
                    browseContext.FilterDto = seminar;
                    browseContext.FilterDtoType = typeof(ISeminar);
                }

                // Only this property gets a seminar search context and result type; for other
                // properties the dialog opens without them.
                if (property == "LEHRGANG_SCHLUESSEL")
                {
                    browseContext.SearchContext = AllowedContexts.SeminarSearch;
                    browseContext.ResultDtoType = typeof(ISeminar);
                }

                // The context is passed by ref, so the selection is read back from browseContext
                // after the dialog returns.
                browseManager.StartBrowsing(ref browseContext);

                // If nothing was selected, ResultDto is not an ISeminar (the is test is false for
                // null), and null is returned.
                if (property == "LEHRGANG_SCHLUESSEL")
                {
                    // The service method takes a list, so the single selection is wrapped in a
                    // one-element list.
                    IList<ISeminar> result = new List<ISeminar>();

                    if (browseContext.ResultDto is ISeminar seminar)
                    {
                        result.Add(seminar);
                        data = this.SeminarSharedLayerAccessService.FillSeminarDataSet(result);
                    }
                }

                return data;
            }
        }
    }
}
