/*
 * Keeps a cache of look-up-table rows per company number and copies one company's rows into a
 * data-bound list. RefreshLookUpTable is the entry point: AddItemsForCompany reads a company's
 * rows only the first time that company is asked for, and RefreshMultiSelectField then swaps the
 * bound list's contents for the cached rows. The caller owns the cache dictionary and passes it in
 * on every call. Each company is therefore read at most once per dictionary, and later refreshes
 * only rebind.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Torderel.PeldeRel.DocTrayPlugIn.Data;
using Torderel.PeldeRel.DocTrayPlugIn.Data.Dms;
using Torderel.PeldeRel.DocTrayPlugIn.Interface.Business.Dms;
using static Torderel.PeldeRel.DocTrayPlugIn.Interface.OfficeComponent;
using Torderel.PeldeRel.DocTrayPlugIn.Public.Interface.Data.Dms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business.Dms.Company
{
    /// <summary>
    /// Manager class to work with company related data
    /// </summary>
    public partial class CompanyLookUpTableManager : ICompanyLookUpTableManager
    {
        /// <summary>
        /// Container the data-access service is resolved from on first use.
        /// </summary>
        private readonly WorkItem workItem;
        /// <summary>
        /// Cached data-access service, filled lazily by DmsDataAccess.
        /// </summary>
        private IDmsDataAccess dmsDataAccess;
        /// <summary>
        /// Shape of the reader that GetLookUpTableDelegate returns for a table name: it takes a
        /// company number and yields that company's rows.
        /// </summary>
        private delegate IList<IDmsBaseField> ReadLookUpTableDelegate(string companyNumber);

        /// <summary>
        /// ObjectBuilder constructor
        /// </summary>
        /// <param name="workItem">dependency injection for the WorkItem</param>
        [InjectionConstructor]
        public CompanyLookUpTableManager([ServiceDependency] WorkItem workItem)
        {
            this.workItem = workItem;
        }

        /// <summary>
        /// Service for the data access to the dms
        /// </summary>
        private IDmsDataAccess DmsDataAccess
        {
            get
            {
                using (IMethodTrace methodTrace = Tracer.TraceMethod(Namespace.TraceCategory, this, null))
                {
                    // ??= resolves the service only while the field is still null, so later reads
                    // reuse the cached instance. If Get returns null, the next access tries again.
                    IDmsDataAccess result = this.dmsDataAccess ??= workItem.Services.Get<IDmsDataAccess>();

                    Tracer.SetMethodReturnValue(methodTrace, result);

                    return result;
                }
            }
        }

        #region ICompanyLookUpTableManager

        /// <summary>
        /// Use this method to refresh the look-up-table of the specified type for the specifiedcompany
        /// </summary>
        /// <param name="tableName">name of the look-up-table to read</param>
        /// <param name="companyNumber">number of the relevant base of consultancy</param>
        /// <param name="itemDictionary">Reference to the dictionary in which the data from the specifiedcompany is stored</param>
        /// <param name="boundList">Reference to a list sourced by data binding</param>
        public void RefreshLookUpTable(string tableName,
                                       string companyNumber,
                                       IDictionary<string, IList<IDmsBaseField>> itemDictionary,
                                       BindingList<IDmsBaseField> boundList)
        {
            // A blank company number leaves both the dictionary and the bound list untouched.
            if (string.IsNullOrWhiteSpace(companyNumber))
            {
                return;
            }

            // This must run before the indexer below, because it guarantees the key exists for any
            // non-blank company number.
            AddItemsForCompany(tableName, companyNumber, itemDictionary);

            // Binds the cached rows whether they were just read or came from an earlier call.
            RefreshMultiSelectField(boundList, itemDictionary[companyNumber]);
        }

        /// <summary>
        /// Replaces all items in the binding list with the new items without losing the databind
        /// </summary>
        /// <param name="currentList">the binding list to replace the items</param>
        /// <param name="newList">the new items</param>
        public void RefreshMultiSelectField(BindingList<IDmsBaseField> currentList, IList<IDmsBaseField> newList)
        {
            using (Tracer.TraceMethod(Namespace.TraceCategory, this, null))
            {
                using (TraceScope traceScope = new TraceScope(WorkflowModule.CreateNewIndexData, "RefreshMultiSelectField"))
                {
                    // Events are switched off while the list is rebuilt, so bound controls do not
                    // react to the Clear and to every single Add.
                    currentList.RaiseListChangedEvents = false;
                    currentList.Clear();

                    foreach (IDmsBaseField item in newList)
                    {
                        currentList.Add(item);
                    }

                    currentList.RaiseListChangedEvents = true;
                    // With events back on, ResetBindings raises one reset notification, so
                    // controls redraw once. The BindingList instance stays the same, so existing
                    // data bindings keep working.
                    currentList.ResetBindings();

                    traceScope.Done();
                }
            }
        }

        #endregion

        #region private helper methods

        private void AddItemsForCompany(string tableName, string companyNumber, IDictionary<string, IList<IDmsBaseField>> itemDictionary)
        {
            using (TraceScope traceScope = new TraceScope(WorkflowModule.CreateNewIndexData, "AddItemsForCompany"))
            {
                // An existing key means the company was already loaded, so no second read happens
                // for it.
                if (string.IsNullOrWhiteSpace(companyNumber) || itemDictionary.ContainsKey(companyNumber))
                {
                    return;
                }

                // The empty list is stored before the read. If the reader throws, that empty entry
                // is removed again, so a later call for the same company reads again.
                itemDictionary.Add(companyNumber, new List<IDmsBaseField>());

                IList<IDmsBaseField> fields;
                try
                {
                    fields = GetLookUpTableDelegate(tableName).Invoke(companyNumber);
                }
                catch
                {
                    itemDictionary.Remove(companyNumber);
                    throw;
                }

                // Replaces the empty list with the rows that were read.
                itemDictionary[companyNumber] = fields;

                traceScope.Done();
            }
        }

        #endregion
    }
}
