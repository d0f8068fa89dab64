/*
 * Supplies data for manually cleansing a document's event reference. ProvideDmsData fills a
 * four-column event table for the drop-down. OnBrowsingRequested opens the browse dialog and turns
 * the picked event into a data set. ProvideProposedData hands the chosen abbreviation to the
 * database access to fill in the document's values. Each method acts only for the event
 * abbreviation column or the document table; otherwise it returns an empty set, null, or does
 * nothing. The database access and the shared event service are created on first use and reused.
 */
using System.Collections.Generic;
using System.Data;
using Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.Data;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.DataModel;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.Business
{
	internal class DeletedEreignisDataProvider
    {
        private WorkItem WorkItem { get; set; }
		private DeletedEreignisDataBaseAccess _dataBaseAccess;

		private IDQToolEreignisSharedLayerAccess _EreignisSharedLayerAccess;
		/// <summary>
		/// Created on first use from the same WorkItem and kept for later calls.
		/// </summary>
		private DeletedEreignisDataBaseAccess DataBaseAccess { get { return _dataBaseAccess ?? (_dataBaseAccess = new DeletedEreignisDataBaseAccess(WorkItem)); } }
		private IDQToolEreignisSharedLayerAccess EreignisSharedLayerAccessService
		{
			get { return _EreignisSharedLayerAccess ?? (_EreignisSharedLayerAccess = WorkItem.Services.Get<IDQToolEreignisSharedLayerAccess>()); }
		}

		public DeletedEreignisDataProvider(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        /// <summary>
        /// For any property other than the event abbreviation column, returns an empty DataSet with
        /// no tables.
        /// </summary>
        internal DataSet ProvideDmsData(string property, string changedProperty, IDictionary<string, string> filledControls)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.Fine, () => ProvideDmsData(property, changedProperty, filledControls)))
            {
                DataSet result = new DataSet();

                if (property == OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_KUERZEL)
                {
                    // Fehlerdaten zum teilfüllen des Dropdown anlegen
                    result.Tables.Add(OuterDataConstants.RESULT_TABLENAME);
					// Columns are created before filling, using the names the cleanser registers
					// as visible drop-down columns.
					result.Tables[0].Columns.Add(OuterDataConstants.EREIGNIS_COLUMNNAME_VIRTP);
					result.Tables[0].Columns.Add(OuterDataConstants.EREIGNIS_COLUMNNAME_FEREIGNIS_TYP);
					result.Tables[0].Columns.Add(OuterDataConstants.EREIGNIS_COLUMNNAME_FEREIGNIS_GREMIUM);
					result.Tables[0].Columns.Add(OuterDataConstants.EREIGNIS_COLUMNNAME_FEREIGNISJAHR);

					DataBaseAccess.FillEreignisDataSetLinq(result);
                }                                           

                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Leaves the result unchanged unless it belongs to the I_KAMMER table and a value was
        /// chosen for EREIGNIS_KÜRZEL. A null chosenValues throws at ContainsKey.
        /// </summary>
        public void ProvideProposedData(DQToolDocumentResult result, IDictionary<string, string> chosenValues)
        {
            using (DmsRecorder.RecordScope(Reasons.Fine, () => ProvideProposedData(result, chosenValues)))
            {
                if (result.DDCName != OuterDataConstants.DOCUMENT_TABLENAME)
                    return;
                if (!chosenValues.ContainsKey(OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_KUERZEL))
                    return;

                DataBaseAccess.FillDocumentValues(result, chosenValues[OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_KUERZEL]);
            }
        }

        public DataSet OnBrowsingRequested(string property, IDictionary<string, string> filledControls)
        {
            // The property is also passed to the scope, with null replaced by an empty string.
            using (var scope = DmsRecorder.RecordScope(Reasons.Fine, () => OnBrowsingRequested(property, filledControls), property ?? ""))
            {
                DataSet result = null;

                //Erzeuge DataBrowseManager
                IDataBrowseManager dataBrowseManager = WorkItem.Services.Get<IDataBrowseManager>();
                BrowseDialogContextInfo info = new BrowseDialogContextInfo();
                // Multi-select is off, so the dialog returns at most one event in ResultDto.
                info.CountThreshold = 1000;
                info.AllowMultiSelect = false;

				// If an abbreviation is already entered, the matching event is looked up and given
				// to the dialog as its filter object.
				if (filledControls.ContainsKey(OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_KUERZEL))
				{
					IEvent ereignis = EreignisSharedLayerAccessService.GetEreignisByEreignisKuerzel(filledControls[OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_KUERZEL]);
					info.FilterDto = ereignis;
					info.FilterDtoType = typeof(IEvent);
				}

                if (property == OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_KUERZEL)
                {
                    // Search context and result type are set only for the abbreviation column; for
                    // other properties the dialog opens with just the defaults and any filter.
                    info.SearchContext =  AllowedContexts.DataContext | AllowedContexts.KeyContext;
					info.ResultDtoType = typeof(IEvent);
				}

				// DataBrowseDialog öffnen
				dataBrowseManager.StartBrowsing(ref info);
		
				if (property == OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_KUERZEL)
                {
					IList<IEvent> ereignisse = new List<IEvent>();
					// If nothing was picked, or the pick is not an IEvent, result stays null,
					// unlike ProvideDmsData, which always returns a DataSet.
					if (info.ResultDto is IEvent)
					{
						ereignisse.Add((IEvent)info.ResultDto);

						// The shared service builds the returned data set from a one-element list
						// holding the picked event.
						result = EreignisSharedLayerAccessService.FillEreignisDataSet(ereignisse);
					}
                }

                scope.SetScopeReturnValue(result);
                return result;
            }
        }
    }
}
