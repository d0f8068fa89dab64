/*
 * Reads and prepares the data for correcting documents whose person no longer exists, using LINQ
 * to SQL over the connection and transaction that the connection manager hands out.
 * ReadPersonRelation builds a batch query from the LinqPersonExtension conditions,
 * FillPersonDataSetLinq lists the persons that may be chosen, and FillDocumentValues turns the
 * chosen identifier into the proposed correction on a document result. Both services are fetched
 * lazily from the work item and cached, and each call creates and disposes its own DataContext.
 */
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.DataModel;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.Data
{
    public class DeletedPersonDataBaseAccess
    {
        private IDmsDataModelConnectionManager _dataModelConnectionManager;
        private IDmsDataModelAccessService _dataModelAccessService;
        /// <summary>
        /// Index-state threshold shared by the queries below: documents pass at or below it,
        /// selectable persons only strictly below it.
        /// </summary>
        private const int DeleteNumber = 65000;

        private IDmsDataModelConnectionManager DataModelConnectionManager
        {
            get
            {
                return this._dataModelConnectionManager ?? (this._dataModelConnectionManager = this.WorkItem.Services.Get<IDmsDataModelConnectionManager>());
            }
        }

        private IDmsDataModelAccessService DataModelAccessService
        {
            get
            {
                return this._dataModelAccessService ?? (this._dataModelAccessService = WorkItem.Services.Get<IDmsDataModelAccessService>());
            }
        }

        private WorkItem WorkItem { get; }

        public DeletedPersonDataBaseAccess(WorkItem workItem)
        {
            this.WorkItem = workItem;
        }

        public IList<IndexTable> ReadPersonRelation(DQToolPlugInStatus status)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Debug, DeletedPersonDataBaseAccessModule.ReadPersonRelation))
            {
                using (DataContext dbContext = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    // The context runs inside the handler's current transaction; commands on a
                    // connection holding an open transaction are refused unless they carry it.
                    dbContext.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;
                    Table<Document> documents = dbContext.GetTable<Document>();
                    Table<DataModel.Person> persons = dbContext.GetTable<DataModel.Person>();

                    // The query is only composed here; the index-state, batch-range and
                    // person-join conditions are translated into one SQL statement when ToList
                    // runs.
                    var query = documents.SysIndexStateCondition(DeleteNumber) // allows only score of value <= 65000
                        .PackageSizeCondition(status.CurrentDocumentPosition, status.PackageSize)
                        .FilterNoPersonCondition(persons);

                    query.ToString(); // might be helpful for bug-fixing

                    // Enumeration has to happen before the context is disposed, which is why the
                    // list is built inside the using block.
                    var queryResult = query.ToList();
                    scope.SetScopeReturnValue(queryResult);
                    // Each Document must convert to IndexTable, otherwise Cast throws while the
                    // list is built.
                    return queryResult.Cast<IndexTable>().ToList();
                }
            }
        }

        internal void FillPersonDataSetLinq(DataSet result)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Debug, DeletedPersonDataBaseAccessModule.FillPersonDataSetLinq))
            {
                using (DataContext dbContext = new DataContext(DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    dbContext.Transaction = DataModelConnectionManager.GetConnectionHandler().SqlTransaction;
                    Table<DataModel.Person> persons = dbContext.GetTable<DataModel.Person>();
                    // select all valid personsID's and notations
                    var queryResult = persons.Where(x => x.SysIndexState < DeleteNumber)
                                             .OrderBy(person => person.PersonNumber)
                                             .ToList();

                    // Rows are appended to the first table, which must already define the three
                    // person columns; existing rows are not removed, so a second call adds every
                    // person again.
                    foreach (var person in queryResult)
                    {
                        var newRow = result.Tables[0].NewRow();
                        newRow["PERSON_ID"] = person.PersonId;
                        newRow["PERSON_KENNUMMER"] = person.PersonNumber;
                        newRow["PERSON_KURZNAME"] = person.PersonNotation;
                        result.Tables[0].Rows.Add(newRow);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the document-Values for fixing the issue, within the client.
        /// </summary>
        /// <param name="result">The currently marked document.</param>
        /// <param name="chosenValue">The value that got chosen by user.</param>
        internal DQToolDocumentResult FillDocumentValues(DQToolDocumentResult result, string chosenValue)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Debug, DeletedPersonDataBaseAccessModule.FillDocumentValues))
            {
                // Earlier proposals are cleared first so the result holds only the three person
                // keys for the current choice.
                result.Validation.ProposedData.Clear();
                // Looks the chosen value up by identifier; if several persons match, only the
                // first is used.
                var personRead = DataModelAccessService.AsDataModelAccess<IPerson>().Read(x => x.Identifier == chosenValue).FirstOrDefault();

                // When no person matches, all three keys are still added, each with a null value.
                // The number is written as text through string interpolation, so 4711 becomes
                // "4711".
                result.Validation.ProposedData.Add("PERSON_ID", personRead is null ? null : personRead.Identifier);
                result.Validation.ProposedData.Add("PERSON_KENNUMMER", personRead is null ? null : $"{personRead.Number}");
                result.Validation.ProposedData.Add("PERSON_KURZNAME", personRead is null ? null : personRead.Name);

                scope.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Gets the <see cref="MetaType"/> for a certain type. This is a fast alternative to use Attribute-Operations
        /// </summary>
        /// <param name="type">Type of the entity.</param>
        /// <returns></returns>
        internal MetaType ReadMetaType(Type type)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Debug, DeletedPersonDataBaseAccessModule.ReadMetaType))
            {
                using (DataContext dbContext = new DataContext(this.DataModelConnectionManager.GetConnectionHandler().SqlConnection))
                {
                    dbContext.Transaction = this.DataModelConnectionManager.GetConnectionHandler().SqlTransaction;
                    dbContext.Mapping.MappingSource.GetModel(typeof(DataContext)).GetMetaType(type);
                    // The meta type comes from the mapping model of the base DataContext type and
                    // describes the table and column mapping given by attributes such as those on
                    // Person.
                    return dbContext.Mapping.MappingSource.GetModel(typeof(DataContext)).GetMetaType(type);
                }
            }
        }
    }
}
