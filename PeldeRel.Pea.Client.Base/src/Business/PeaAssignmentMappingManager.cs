/*
 * Keeps the mapping from document types to order (assignment) types and service types, and answers
 * lookups against a shared browsing table. Saving replaces all stored mappings through the mapping
 * controller. Reading goes through the same controller, and errors are traced and turned into
 * empty results. The browsing data set holds one "DA_AA" row per service type and order type pair.
 * It is read once and kept in the root work item's state, so every manager under the same root
 * uses the same copy. Lookups match a Guid against the DaKey column for service types and against
 * AaKey for order types.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Torderel.Arbeitsplatz.IEO.Browsings.Interface;
using PeldeRel.Pea.Client.Base.InternalInterface;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

#endregion

namespace PeldeRel.Pea.Client.Base.Business
{
    [Service(typeof (IPeaAssignmentMappingManager))]
    public class PeaAssignmentMappingManager : IPeaAssignmentMappingManager
    {
        #region Fields

        private readonly WorkItem workItem;

        private IAssignmentMappingController assignmentMappingController;
        private IDocumentTypeController documentTypeController;
        private IBrowsingsService browsingService;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Each controller and service is fetched from the work item on first use and kept; a null
        /// result is fetched again on the next access.
        /// </summary>
        private IAssignmentMappingController AssignmentMappingController
        {
            get
            {
                return this.assignmentMappingController ?? (this.assignmentMappingController = this.workItem.Services.Get<IAssignmentMappingController>());
            }
        }

        private IDocumentTypeController DocumentTypeController
        {
            get
            {
                return this.documentTypeController ?? (this.documentTypeController = this.workItem.Services.Get<IDocumentTypeController>());
            }
        }

        private IBrowsingsService BrowsingService
        {
            get
            {
                return this.browsingService ?? (this.browsingService = this.workItem.Services.Get<IBrowsingsService>());
            }
        }

        /// <summary>
        /// DataSet containing the assignment and service types
        /// </summary>
        private DataSet DataSetAssignmentBrowsing
        {
            get
            {
                // The entry lives on the root work item, so the browsing data is read once for all
                // work items below it. A null read leaves the entry empty, and the next access
                // reads again.
                if (this.workItem.RootWorkItem.State["AssignmentTypesBrowsingDataSet"] == null)
                {
                    this.workItem.RootWorkItem.State["AssignmentTypesBrowsingDataSet"] = BrowsingService.ReadBrowsingData("DienstleistungsartenAuftragsarten");
                }
                // "as" gives null if the entry holds anything other than a DataSet, and every
                // caller treats that as missing browsing data.
                return this.workItem.RootWorkItem.State["AssignmentTypesBrowsingDataSet"] as DataSet;
            }
        }

        #endregion Properties

        [InjectionConstructor]
        public PeaAssignmentMappingManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        /// <summary>
        /// Replaces all stored mappings: everything is deleted first, then each document type's
        /// entries are written. A null dictionary leaves the stored mappings untouched. The method
        /// returns true in every case, also for null.
        /// </summary>
        public bool SaveMappingList(AssignmentMappingDictionary mappings)
        {
            if (mappings != null)
            {
                // delete all entries
                AssignmentMappingController.DeleteMappings();

                // create the new mapping
                foreach (var mapping in mappings)
                {
                    // search for new choosen activities
                    var choosenAssignment = false;

                    // search for the used assignment 
                    foreach (var assignment in mapping.Value.Assignments)
                    {
                        // choosenAssignment becomes true as soon as any entry of this document
                        // type has a Guid.
                        if (!string.IsNullOrEmpty(assignment.Value.Guid))
                        {
                            choosenAssignment = true;
                        }
                    }

                    // was there a selection and a new entry
                    var noNew = false;

                    // save to database
                    foreach (var assignment in mapping.Value.Assignments)
                    {
                        // save changes or if none selected save standard mapping if exists
                        if (!string.IsNullOrEmpty(assignment.Value.Guid) || (string.IsNullOrEmpty(assignment.Value.Guid) && !choosenAssignment && !noNew))
                        {
                            // Entries with a Guid are always written. If none has one, only the
                            // first entry is written, because noNew is set after the first write.
                            // For example, [empty, empty] writes the first entry only, and [empty,
                            // g1] writes only g1.
                            AssignmentMappingController.SetMapping(mapping.Key, assignment.Value);
                            noNew = true;
                        }
                    }
                }
            }
            return true;
        }

        public AssignmentMappingDictionary GetMappings()
        {
            try
            {
                // false reads the current mappings, while GetDefaultMappings passes true. On any
                // exception the error is traced and an empty dictionary is returned, so callers
                // cannot tell a failure from having no mappings.
                return AssignmentMappingController.GetMappings(false);
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
            }
            return new AssignmentMappingDictionary();
        }

        public AssignmentMappingDictionary GetDefaultMappings()
        {
            try
            {
                return AssignmentMappingController.GetMappings(true);
            }
            catch (Exception ex)
            {
                Tracer.Error(Namespace.TraceCategory, ex);
            }
            return new AssignmentMappingDictionary();
        }

        public IList<Assignment> GetMapping(string doktypGuid)
        {
            // A Guid that resolves to null or -1 ends in an empty list in the overload below.
            int? doktypId = DocumentTypeController.GetDoktypIdByGuid(doktypGuid);
            return GetMapping(doktypId);
        }

        public IList<Assignment> GetMapping(int? doktypId)
        {
            // -1 is handled like a missing id, and neither reaches the controller.
            if (doktypId.HasValue && doktypId != -1)
            {
                // load matching
                return AssignmentMappingController.GetMapping(doktypId.Value);
            }

            // no mapping or no valid id
            return new List<Assignment>();
        }

        /// <summary>
        /// Returns the AaKurzBez of every browsing row whose DaKey matches a service type mapping,
        /// or whose AaKey matches an order type mapping; mappings without a Guid are ignored. A
        /// service type paired with three order types yields all three short names. A row matched
        /// by two mappings adds its short name twice.
        /// </summary>
        public List<string> GetOrderTypes(IList<Assignment> assignmentMappings)
        {
            // The first check may trigger the one-time read of the browsing data.
            if (DataSetAssignmentBrowsing == null || assignmentMappings == null || assignmentMappings.Count < 1)
            {
                return new List<string>();
            }
            var assignmentShortNames = new List<string>();
            foreach (DataRow assignment in DataSetAssignmentBrowsing.Tables["DA_AA"].Rows)
            {
                foreach (var mapping in assignmentMappings.Where(a => !string.IsNullOrEmpty(a.Guid)))
                {
                    if ((mapping.Type == AssignmentMappingType.ServiceType && mapping.Guid == assignment["DaKey"].ToString()) ||
                        (mapping.Type == AssignmentMappingType.AssignmentType && mapping.Guid == assignment["AaKey"].ToString()))
                    {
                        assignmentShortNames.Add(assignment["AaKurzBez"].ToString());
                    }
                }
            }
            return assignmentShortNames;
        }

        /// <summary>
        /// This method extracts the possible service and assignment types from the browsing data
        /// </summary>
        /// <param name="assignmentTypes">Assignment types will be added into this table as outgoing parameter</param>
        /// <param name="serviceTypes">Service types will be added into this dictionary with their short guid as key and plain guid as value</param>
        public void GetAssignmentAndServiceTypes(out DataTable assignmentTypes, out IDictionary<string, string> serviceTypes)
        {
            // inti output parameter
            assignmentTypes = new DataTable();
            // Both outputs are created before the early return, so callers always get non-null
            // objects; without browsing data the table has no columns.
            serviceTypes = new Dictionary<string, string>();

            // exit early on invalid recognition browsing data
            if (DataSetAssignmentBrowsing == null)
            {
                return;
            }

            // define columns for property grid control
            var keyColumn = assignmentTypes.Columns.Add(@"Guid");
            assignmentTypes.Columns.Add(@"ShortName");
            assignmentTypes.Columns.Add(@"Name");

            // primary key is needed for this merge algorithm
            assignmentTypes.PrimaryKey = new[] { keyColumn };

            // build keyvaluepair of all activity and order type names
            // loop over all entries in the browsing table
            foreach (DataRow row in DataSetAssignmentBrowsing.Tables["DA_AA"].Rows)
            {
                // load values
                var greKey = row["DaKey"];
                // If the name is DBNull its ToString is empty, so the check below skips that
                // service type.
                var greName = row["DaBezeichnung"];
                var auftragsartKey = row["AaKey"].ToString();
                var auftragsartName = row["AaBez"].ToString();
                var auftragsartShortName = row["AaKurzBez"].ToString();

                // add possible assignment type
                if (!assignmentTypes.Rows.Contains(auftragsartKey))
                {
                    // Rows.Contains uses the Guid primary key set above, so each order type is
                    // added once, with the short name and name of the first row that carries it.
                    assignmentTypes.Rows.Add(auftragsartKey, auftragsartShortName, auftragsartName);
                }

                // add possible service type
                if (greKey != null && !string.IsNullOrEmpty(greName.ToString()))
                {
                    // A DaKey that appears in several rows is overwritten each time, so its last
                    // row's name is kept.
                    serviceTypes[greKey.ToString()] = greName.ToString();
                }
            }
        }

        /// <summary>
        /// Get the name of the assignment mapping type which is equivalent to the values in the browsing
        /// </summary>
        /// <param name="assignment">Assignment type and value to be searched for</param>
        /// <returns>Name of assignment mapping type if successfull, otherwise <value>String.Empty</value></returns>
        public string GetTypeName(Assignment assignment)
        {
            // exit if the browsing data is not available
            if (DataSetAssignmentBrowsing == null)
            {
                // Also returned when no row matches, so an empty string alone does not show which
                // case happened.
                return string.Empty;
            }

            // loop over the complete browsing data and search for the guid which fits the mapping type
            foreach (DataRow row in DataSetAssignmentBrowsing.Tables["DA_AA"].Rows)
            {
                // The first matching row wins; an order type yields its short name AaKurzBez, and
                // a service type yields its full DaBezeichnung.
                if (assignment.Type == AssignmentMappingType.AssignmentType && assignment.Guid == row["AaKey"].ToString())
                {
                    return row["AaKurzBez"].ToString();
                }
                if (assignment.Type == AssignmentMappingType.ServiceType && assignment.Guid == row["DaKey"].ToString())
                {
                    return row["DaBezeichnung"].ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Proof if the service type is mapped to the assignment types
        /// </summary>
        /// <param name="serviceTypeGuid">Guid of the service type</param>
        /// <param name="assignmentTypeName">Assignment types</param>
        /// <returns></returns>
        public bool IsServiceTypeMappedToAssignmentType(string serviceTypeGuid, string assignmentTypeName)
        {
            // assignmentTypeName is compared with the short name AaKurzBez, the same value
            // GetOrderTypes and GetTypeName return for order types. Both comparisons are exact and
            // case-sensitive.
            if (DataSetAssignmentBrowsing == null || string.IsNullOrEmpty(serviceTypeGuid))
            {
                return false;
            }
            foreach (DataRow row in DataSetAssignmentBrowsing.Tables["DA_AA"].Rows)
            {
                if (serviceTypeGuid == row["DaKey"].ToString() &&
                    assignmentTypeName == row["AaKurzBez"].ToString())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
