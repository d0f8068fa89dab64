/*
 * Supplies person data to the document-checking tool, using a shared-layer access object and
 * services resolved from a work item. ProvideProposedData clears the document's proposed data,
 * resolves one person from the filled controls through GetValidationItem and
 * GetValidationItemForIKammer, and writes that person's number, short name and identifier through
 * FillIKammerData. ProvideDmsData, IsDmsProviderDataToLarge and OnBrowsingRequested each answer a
 * single request for one property, keyed on the literal names PERSON_ID and PERSON_KENNUMMER.
 * Every method runs inside a recorder scope, and most record their return value in it. The
 * configuration manager and the DMS data model service are looked up on first use and cached in
 * fields.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.OpCodes;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.Business
{
    /// <summary>
    /// PersonDataProvider provides data from the DMS. If a person is found, this data is automatically filled in the fields of the validation window.
    /// </summary>
    public class PersonDataProvider
    {
        /// <summary>
        /// object instances which could be received at delivery of DQToolPersonPlugIn
        /// </summary>
        private IDQToolConfigurationManager _configurationManager;

        /// <summary>
        /// Backing field for DmsDataModelAccessService; stays null until that property is first
        /// read.
        /// </summary>
        private IDmsDataModelAccessService _dmsDataModelAccessService;

        /// <summary>
        /// Set once in the constructor; the configuration manager, the DMS data model service and
        /// the browse manager are all resolved from its Services collection.
        /// </summary>
        private WorkItem WorkItem { get; }

        /// <summary>
        /// Resolves the service on first read and caches it in the field. If Get returns null, the
        /// field stays null and the lookup runs again on the next read.
        /// </summary>
        private IDQToolConfigurationManager ConfigurationManager => this._configurationManager ?? (this._configurationManager = this.WorkItem.Services.Get<IDQToolConfigurationManager>());

        /// <summary>
        /// All person lookups and DataSet building go through this object, so replacing it after
        /// construction changes every later call.
        /// </summary>
        public IDQToolPersonSharedLayerAccess PersonSharedLayerAccess { get; set; }

        /// <summary>
        /// Uses the same resolve-once-and-cache pattern as ConfigurationManager.
        /// </summary>
        private IDmsDataModelAccessService DmsDataModelAccessService => this._dmsDataModelAccessService ?? (this._dmsDataModelAccessService = this.WorkItem.Services.Get<IDmsDataModelAccessService>());

        /// <summary>
        /// Only stores the two dependencies; no service is resolved here, so a work item without
        /// the needed services fails only when a method first uses them.
        /// </summary>
        public PersonDataProvider(IDQToolPersonSharedLayerAccess personSharedLayerAccess,WorkItem workItem)
        {
            PersonSharedLayerAccess = personSharedLayerAccess;
            WorkItem = workItem;
        }

        /// <summary>
        /// This method determines a person who matches the document data.
        /// </summary>
        /// <param name="doc">result document</param>
        /// <param name="filledControls">collection of the propertie contains the the filled contols</param>
        public void ProvideProposedData(DQToolDocumentResult doc, IDictionary<string, string> filledControls)
        {
            // The recorder scope is disposed even when the lookup below throws.
            using (DmsRecorder.RecordScope(Reasons.LogPath, PersonDataProviderModule.ProvideProposedData))
            {
                // Clearing happens before the lookup, so if no person is found the exception
                // leaves the proposed data empty rather than holding a previous document's values.
                doc.Validation.ProposedData.Clear();

                // Throws PersonNotFoundException when no person can be resolved, so
                // FillIKammerData only runs with a populated item.
                PersonValidationItem personVi = this.GetValidationItem(doc, filledControls);

                // Copies the three resolved person fields into the document's proposed data.
                this.FillIKammerData(doc, personVi);


            }
        }


        /// <summary>
        /// gets the list of instance values valide for IKammer. No number is minimum requested!
        /// </summary>
        /// <param name="document"></param>
        /// <param name="filledControls">collection of the propertie contains the the filled contols</param>
        /// <returns></returns>

        private PersonValidationItem GetValidationItemForIKammer(DQToolDocumentResult document, IDictionary<string, string> filledControls)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LogPath, PersonSharedLayerAccessModule.GetValidationItemForIArchiv))
            {
                PersonValidationItem personValidationItem = new PersonValidationItem();

                IPerson person = null;
                // Lookup precedence: a PERSON_ID control wins, then an identifier already on the
                // item, then a PERSON_KENNUMMER control. Only the first matching branch is tried,
                // so a PERSON_ID that finds nobody does not fall back to the number.
                if (filledControls.ContainsKey("PERSON_ID"))
                {
                    person = this.PersonSharedLayerAccess.GetPersonByPersonId(filledControls["PERSON_ID"]);
                }
                else if (personValidationItem.PERSON_ID != null)
                {
                    person = this.PersonSharedLayerAccess.GetPersonByPersonId(personValidationItem.PERSON_ID);
                }
                else if (filledControls.ContainsKey("PERSON_KENNUMMER"))
                {
                    person = this.PersonSharedLayerAccess.GetPersonByPersonNumber(filledControls["PERSON_KENNUMMER"]);
                }

                if (person != null)
                {
                    // For example, a person with Number 4711 is stored as the string "4711" in
                    // PERSON_KENNUMMER.
                    personValidationItem.PERSON_KENNUMMER = person.Number.ToString();
                    personValidationItem.PERSON_KURZNAME = person.Name;
                    personValidationItem.PERSON_ID = person.Identifier;
                }
                else
                {
                    // Also reached when neither key is in filledControls; the message carries the
                    // document number for the log.
                    throw new PersonNotFoundException($"no person data to fill for document: {document.DocumentNumber}");
                }

                // Records the filled item in the recorder scope before returning it.
                scope.SetScopeReturnValue(personValidationItem);
                return personValidationItem;
            }
        }

        /// <summary>
        /// A thin wrapper that adds its own recorder scope; any PersonNotFoundException from the
        /// inner method passes through unchanged.
        /// </summary>
        internal PersonValidationItem GetValidationItem(DQToolDocumentResult document, IDictionary<string, string> filledControls)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LogPath, PersonSharedLayerAccessModule.GetValidationItem))
            {
                PersonValidationItem personValidationItem = this.GetValidationItemForIKammer(document, filledControls);

                scope.SetScopeReturnValue(personValidationItem);
                return personValidationItem;
            }
        }

        /// <summary>
        /// This method provides data from the DMS.  If a person is found, this data is automatically filled in the fields.
        /// </summary>
        /// <param name="property">The formal name of the property for which the prefill date is searched</param>
        /// <param name="changedProperty">The formal name of the property that has been changed by the user.</param>
        /// <param name="filledControls">collection of the propertie contains the the filled contols</param>
        /// <returns>The request data as a DataSet</returns>
        internal DataSet ProvideDmsData(string property, string changedProperty, IDictionary<string, string> filledControls)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LogPath, PersonDataProviderModule.ProvideDmsData, property + " - " + changedProperty))
            {
                DataSet response = null;

                // Both arguments are checked before any lookup, so bad input fails with
                // DQPlugInException without touching the shared layer.
                if (string.IsNullOrWhiteSpace(property))
                    throw new DQPlugInException("property is <null> or empty");
                if (filledControls == null)
                    throw new DQPlugInException("filledControls is <null>");

                // Properties other than the two cases leave response null.
                switch (property)
                {
                    case "PERSON_ID":
                        if (filledControls.ContainsKey("PERSON_ID"))
                        {
                            // The found person is wrapped in a one-element list because
                            // FillPersonDataSet takes a list.
                            IPerson persons = this.PersonSharedLayerAccess.GetPersonByPersonId(filledControls["PERSON_ID"]);
                            IList<IPerson> list = new List<IPerson>
                                {
                                    persons,
                                };
                            response = this.PersonSharedLayerAccess.FillPersonDataSet(list);
                        }
                        else
                        {
                            // With no PERSON_ID entered, the full person list is returned for the
                            // field.
                            response = this.PersonSharedLayerAccess.GetAllPersons();
                        }
                        break;
                    case "PERSON_KENNUMMER":
                        // Unlike PERSON_ID, a missing PERSON_KENNUMMER entry gives a null result
                        // instead of all persons.
                        if (filledControls.ContainsKey("PERSON_KENNUMMER"))
                        {
                            IPerson person = this.PersonSharedLayerAccess.GetPersonByPersonNumber(filledControls["PERSON_KENNUMMER"]);
                            IList<IPerson> list = new List<IPerson>
                            {
                                person,
                            };

                            response = this.PersonSharedLayerAccess.FillPersonDataSet(list);
                        }
                        break;
                }

                scope.SetScopeReturnValue(response);
                return response;
            }
        }

        /// <summary>
        /// This method can be used to pre-allocates the values of the assigned property in the result document.
        /// This avoids any potential to the DMS provider update request.
        /// </summary>
        /// <param name="property">The formal name of the property for which the prefill date is searched</param>
        /// <param name="changedProperty">The formal name of the property that has been changed by the user.</param>
        /// <param name="filledControls">collection of the propertie contains the the filled contols</param>
        /// <returns>The request data as a string</returns>
        internal string GetPreallocationData(string property, string changedProperty, IDictionary<string, string> filledControls)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LogPath, PersonDataProviderModule.GetPreallocationData, property + " - " + changedProperty))
            {
                string response = null;

                // Same argument checks as ProvideDmsData, raised before the switch.
                if (string.IsNullOrWhiteSpace(property))
                    throw new DQPlugInException("property is <null> or empty");
                if (filledControls == null)
                    throw new DQPlugInException("filledControls is <null>");

                switch (property)
                {
                    case "PERSON_ID":
                        break;
                }

                scope.SetScopeReturnValue(response);
                return response;
            }
        }

        /// <summary>
        /// This method determines whether client action requires a check for an exceptionally large amount of data.
        /// </summary>
        /// <param name="property">The formal name of the property for which the prefill date is searched</param>
        /// <param name="changedProperty">The formal name of the property that has been changed by the user.</param>
        /// <param name="filledControls">collection of the propertie contains the the filled contols</param>
        /// <returns>True, if an additional check is required.</returns>
        internal bool IsDmsProviderDataToLarge(string property, string changedProperty, IDictionary<string, string> filledControls)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LogPath, PersonDataProviderModule.IsDmsProviderDataToLarge, property + " - " + changedProperty))
            {
                // Defaults to false, so the caller is warned only when the comparison below
                // succeeds.
                bool response = false;

                if (string.IsNullOrWhiteSpace(property))
                    throw new DQPlugInException("property is <null> or empty");
                if (filledControls == null)
                    throw new DQPlugInException("filledControls is <null>");

                // Stays 0 for any property other than PERSON_ID.
                int count = 0;
                switch (property)
                {
                    case "PERSON_ID":
                        // Only PERSON_ID counts records, using the total number of persons.
                        count = this.PersonSharedLayerAccess.GetAllPersonsCount();
                        break;
                }
                // True when the count is strictly above the configured maximum: with
                // DQ.ProviderMaxCount 500 and 1200 persons the result is true, with exactly 500
                // persons it is false. For other properties count is 0, so the result is true only
                // for a negative configured value.
                if (this.ConfigurationManager.GetConfigurationValue("DQ.ProviderMaxCount") < count)
                    response = true;

                scope.SetScopeReturnValue(response);
                return response;
            }
        }

        /// <summary>
        /// This function is called up if the user would like to display a complete list of all possible data. Here, as an example, a user can start the search dialog.
        /// </summary>
        /// <param name="property">proeprty for which the prefill data is demanded</param>
        /// <param name="filledControls">collection of the propertie contains the the filled contols</param>
        /// <returns></returns>
        internal DataSet OnBrowsingRequested(string property, IDictionary<string, string> filledControls)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.LogPath, PersonDataProviderModule.OnBrowsingRequested, property ?? ""))
            {
                DataSet response = null;
                // Resolved on every call instead of being cached like the other services.
                var xDataBrowseManager = this.WorkItem.Services.Get<IDataBrowseManager>();
                
                // Single selection only; the threshold of 1000 is handed to the browse dialog.
                BrowseDialogContextInfo DialogContextInfo = new BrowseDialogContextInfo { CountThreshold = 1000, AllowMultiSelect = false };

                // supply result dto for filter if target property
                // has a valid value or pass search terms from custom controls
                if (filledControls.ContainsKey("PERSON_ID"))
                {
                    // The entered person is passed as the filter object so the dialog can start
                    // from that record.
                    var personRecord = this.PersonSharedLayerAccess.GetPersonByPersonId(filledControls["PERSON_ID"]);
                    DialogContextInfo.FilterDto = personRecord;
                    DialogContextInfo.FilterDtoType = typeof(IPerson);
                }

                // Only PERSON_ID sets a search context and a result type; for other properties the
                // dialog opens without them.
                switch (property)
                {
                    case "PERSON_ID":
                        DialogContextInfo.SearchContext = Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog.AllowedContexts.Person;
                        DialogContextInfo.ResultDtoType = typeof(IPerson);
                        break;
                }

                // Passed by ref because the dialog writes its selection back into the context, and
                // ResultDto is read from it afterwards.
                xDataBrowseManager.StartBrowsing(ref DialogContextInfo);

                switch (property)
                {
                    case "PERSON_ID":
                        IList<IPerson> list = new List<IPerson>();
                        // The is-check is false for a null ResultDto, so a dialog closed without a
                        // selection returns null.
                        if (DialogContextInfo.ResultDto is IPerson)
                        {
                            list.Add(DialogContextInfo.ResultDto as IPerson);
                            response = this.PersonSharedLayerAccess.FillPersonDataSet(list);
                        }
                        break;
                }

                scope.SetScopeReturnValue(response);
                return response;
            }
        }

        /// <summary>
        /// function will fill the TreeNode
        /// </summary>
        /// <param name="doc">result document</param>
        /// <param name="personValidationItem">ValidationItem</param>
        private void FillIKammerData(DQToolDocumentResult doc,  PersonValidationItem personValidationItem)
        {
            // Expects ProposedData to have been cleared first, as ProvideProposedData does, so
            // each key is added to an empty collection.
            using (DmsRecorder.RecordScope(Reasons.LogPath, PersonDataProviderModule.FillIArchivData))
            {
                // Key names match the filled-control names used in the lookups, so the proposed
                // values line up with the same fields.
                doc.Validation.ProposedData.Add("PERSON_KENNUMMER", personValidationItem.PERSON_KENNUMMER);
                doc.Validation.ProposedData.Add("PERSON_KURZNAME", personValidationItem.PERSON_KURZNAME);
                doc.Validation.ProposedData.Add("PERSON_ID", personValidationItem.PERSON_ID);
            }
        }
    }
}
