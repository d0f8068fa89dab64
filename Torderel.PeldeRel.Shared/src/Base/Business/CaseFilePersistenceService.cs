/*
 * Exposes case file reads, writes and link refreshes as a plugin service. Its collaborators are
 * resolved from the work item on first use and kept for later calls. Reads and single writes go
 * through the typed data model access for ICaseFile. Refreshes of derived links and the XML bulk
 * save are handed to the case file consistency manager. Data access failures, and for reads also
 * InvalidOperationException, are rethrown as DmsBusinessException with the original as inner
 * exception, so callers handle one exception type. Refresh methods run inside a recorder scope and
 * return quietly when the argument or its key is missing.
 */
using System;
using System.Collections.Generic;
using Torderel.Framework;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.PeldeRel.Shared.Base.Data.PlugIn;

namespace Torderel.PeldeRel.Shared.Base.Business
{
    /// <summary>
    /// The attribute ties this class to ICaseFilePersistenceService for the plugin framework; the
    /// class holds no state besides the work item and the cached collaborators.
    /// </summary>
    [Torderel.Framework.PlugInModel.Service(typeof(ICaseFilePersistenceService))]
    public sealed class CaseFilePersistenceService : ICaseFilePersistenceService
    {
        /// <summary>
        /// Work item whose service collection supplies every collaborator; it is the only field set
        /// at construction.
        /// </summary>
        private readonly WorkItem _workItem;
        /// <summary>
        /// These three caches stay null until the matching property below is first read.
        /// </summary>
        private IDmsDataModelAccessService _dataModelAccessService;
        private IDmsDataModelAccess<ICaseFile> _caseFileDataModelAccess;
        private ICaseFileDataConsistencyManager _caseFileDataConsistencyManager;

        public CaseFilePersistenceService([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        /// <summary>
        /// Resolves the service from the work item on first read and stores it. If the lookup
        /// yields null, the field stays null and the next read looks it up again.
        /// </summary>
        private IDmsDataModelAccessService DataModelAccessService
        {
            get
            {
                return _dataModelAccessService
                      ?? (_dataModelAccessService = _workItem.Services.Get<IDmsDataModelAccessService>());
            }
        }

        /// <summary>
        /// Resolved lazily like DataModelAccessService; every refresh method and SaveCaseFiles
        /// reach the consistency manager only through this property.
        /// </summary>
        private ICaseFileDataConsistencyManager CaseFileDataConsistencyManager
        {
            get
            {
                return _caseFileDataConsistencyManager
                       ?? (_caseFileDataConsistencyManager = _workItem.Services.Get<ICaseFileDataConsistencyManager>());
            }
        }

        /// <summary>
        /// Built from DataModelAccessService, so the first read of this property may trigger both
        /// lookups, the service first and then the typed access.
        /// </summary>
        private IDmsDataModelAccess<ICaseFile> CaseFileDataModelAccess
        {
            get
            {
                return _caseFileDataModelAccess
                       ?? (_caseFileDataModelAccess = DataModelAccessService.AsDataModelAccess<ICaseFile>());
            }
        }

        /// <summary>
        /// Returns whatever Read yields, with no SysIndexState condition, unlike the single reads
        /// below.
        /// </summary>
        public IEnumerable<ICaseFile> GetCaseFilees()
        {
            try
            {
                return CaseFileDataModelAccess.Read();
            }
            catch (InvalidOperationException e)
            {
                throw new DmsBusinessException("Error while reading all caseFilees.", e);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while reading all caseFilees.", e);
            }
        }

        /// <summary>
        /// Passes the caller's filter together with the fixed condition SysIndexState &lt; 65000 to
        /// ReadSingle, so callers do not have to add that condition themselves.
        /// </summary>
        public ICaseFile GetCaseFile(System.Linq.Expressions.Expression<System.Func<ICaseFile, bool>> filterExpression)
        {
            try
            {
                return CaseFileDataModelAccess.ReadSingle(
                    filterExpression,
                    cf => cf.SysIndexState < 65000);
            }
            catch (InvalidOperationException e)
            {
                throw new DmsBusinessException("Error while reading single case file.", e);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while reading single case file.", e);
            }
        }

        public ICaseFile GetCaseFileByGuid(Guid guid)
        {
            try
            {
                // The Guid is compared as its ToString() text, which is lowercase and hyphenated,
                // for example 0f8fad5b-d9cb-469f-a165-70867728950e. It is compared together with
                // SysIndexState below 65000.
                return CaseFileDataModelAccess.ReadSingle(
                    c => c.Guid == guid.ToString()
                    && c.SysIndexState < 65000);
            }
            catch (InvalidOperationException e)
            {
                throw new DmsBusinessException("Error while reading caseFile by guid : " + guid, e);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while reading caseFile by : " + guid, e);
            }
        }

        public ICaseFile GetCaseFileByNumber(string number)
        {
            // A null number is rejected before any data access; an empty string passes the guard
            // and is simply compared against CaseFileReference.Number.
            Torderel.Framework.Diagnostics.Guard.ArgumentNotNull(number, "number");

            try
            {
                return CaseFileDataModelAccess.ReadSingle(
                    c => c.CaseFileReference.Number == number
                    && c.SysIndexState < 65000);
            }
            catch (InvalidOperationException e)
            {
                throw new DmsBusinessException("Error while reading caseFile by number.", e);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while reading caseFile by number.", e);
            }
        }

        public ICaseFile InsertCaseFile(ICaseFile caseFile)
        {
            try
            {
                // The same instance that was passed in is returned, not a re-read copy; only
                // DmsDataAccessException is translated here.
                CaseFileDataModelAccess.Insert(caseFile);
                return caseFile;
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while inserting a caseFile.", e);
            }
        }

        public void UpdateCaseFile(ICaseFile caseFile)
        {
            try
            {
                // Update failures are translated the same way; nothing is returned, so the caller
                // keeps working with its own instance.
                CaseFileDataModelAccess.Update(caseFile);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while updating a caseFile.", e);
            }
        }

        public ICaseFile SaveCaseFile(ICaseFile caseFile)
        {
            try
            {
                // Unlike InsertCaseFile and UpdateCaseFile, this delegates to Save; the given
                // instance is returned.
                CaseFileDataModelAccess.Save(caseFile);
                return caseFile;
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while saving a caseFile.", e);
            }
        }

        public void RefreshRedundantRelationCompanyAndStructures(ICompany company)
        {
            // The recorder scope opens before the guards, so calls that return early also run
            // inside it and leave it through Dispose.
            using (DmsRecorder.RecordScope(Reasons.WCF2, OpCodes.CaseFilePersistenceServiceModule.RefreshRedundantRelationCompanyAndStructures))
            {
                if (company == null)
                {
                    return;
                }

                // A company whose Identifier is 0 or -1 is skipped without error; only positive
                // identifiers reach the consistency manager.
                if (company.Identifier <= 0)
                {
                    return;
                }

                try
                {
                    CaseFileDataConsistencyManager.RefreshRedundantRelationCompanyAndStructures(company.Identifier);
                }
                catch (DmsDataAccessException e)
                {
                    throw new DmsBusinessException(
                        "Error while refreshing redundant case file data - company and structures - companyId: "
                        + company.Identifier,
                        e);
                }
            }
        }

        public void RefreshRedundantRelationCompaniesAndStructures()
        {
            // Refreshes the links for all companies at once; with no argument to guard, the only
            // work here is translating data access failures.
            using (DmsRecorder.RecordScope(Reasons.WCF2, OpCodes.CaseFilePersistenceServiceModule.RefreshRedundantRelationCompaniesAndStructures))
            {
                try
                {
                    CaseFileDataConsistencyManager.RefreshRedundantRelationCompaniesAndStructures();
                }
                catch (DmsDataAccessException e)
                {
                    throw new DmsBusinessException(
                        "Error while refreshing redundant case file data - company and structures.",
                        e);
                }
            }
        }

        public void RefreshRedundantRelationClient(IClient client)
        {
            using (DmsRecorder.RecordScope(Reasons.WCF2, OpCodes.CaseFilePersistenceServiceModule.RefreshRedundantRelationClient))
            {
                if (client == null)
                {
                    return;
                }

                // The client Identifier is a string, so null, an empty string and whitespace such
                // as " " all end the call before any data access.
                if (string.IsNullOrWhiteSpace(client.Identifier))
                {
                    return;
                }

                try
                {
                    CaseFileDataConsistencyManager.RefreshRedundantRelationClient(client.Identifier);
                }
                catch (DmsDataAccessException e)
                {
                    throw new DmsBusinessException(
                        "Error while refreshing redundant case file data - clientId: " + client.Identifier,
                        e);
                }
            }
        }

        public void RefreshRedundantRelationClients()
        {
            using (DmsRecorder.RecordScope(Reasons.WCF2, OpCodes.CaseFilePersistenceServiceModule.RefreshRedundantRelationClients))
            {
                try
                {
                    CaseFileDataConsistencyManager.RefreshRedundantRelationClients();
                }
                catch (DmsDataAccessException e)
                {
                    throw new DmsBusinessException("Error while refreshing redundant case file data - clients.", e);
                }
            }
        }

        public void RefreshRedundantRelationOrderForOder(IOrder order)
        {
            // The recorder opcode is named RefreshRedundantRelationOrderForOrder, while the method
            // name is spelled differently; callers must use the method name as it stands.
            using (DmsRecorder.RecordScope(Reasons.WCF2, OpCodes.CaseFilePersistenceServiceModule.RefreshRedundantRelationOrderForOrder))
            {
                if (order == null)
                {
                    return;
                }

                // The order is keyed by its YearNumber; a blank YearNumber returns without
                // touching the consistency manager.
                if (string.IsNullOrWhiteSpace(order.YearNumber))
                {
                    return;
                }

                try
                {
                    CaseFileDataConsistencyManager.RefreshRedundantRelationOrderForYearNumber(order.YearNumber);
                }
                catch (DmsDataAccessException e)
                {
                    throw new DmsBusinessException(
                        "Error while refreshing redundant case file data - order: " + order.YearNumber,
                        e);
                }
            }
        }

        public void RefreshRedundantRelationOrderForCaseFile(ICaseFile caseFile)
        {
            using (DmsRecorder.RecordScope(Reasons.WCF2, OpCodes.CaseFilePersistenceServiceModule.RefreshRedundantRelationOrderForCaseFile))
            {
                if (caseFile == null)
                {
                    return;
                }

                // The case file's CaseFileReference.Number is used as the key, and the same value
                // goes into the error message if the refresh fails.
                if (string.IsNullOrWhiteSpace(caseFile.CaseFileReference.Number))
                {
                    return;
                }

                try
                {
                    CaseFileDataConsistencyManager.RefreshRedundantRelationOrderForNumber(caseFile.CaseFileReference.Number);
                }
                catch (DmsDataAccessException e)
                {
                    throw new DmsBusinessException(
                        "Error while refreshing redundant case file data - caseFile: "
                        + caseFile.CaseFileReference.Number,
                        e);
                }
            }
        }

        public void RefreshRedundantRelationOrders()
        {
            // This covers every order in one call, while RefreshRedundantRelationOrderForCaseFile
            // above covers only the orders for one case file number.
            using (DmsRecorder.RecordScope(Reasons.WCF2, OpCodes.CaseFilePersistenceServiceModule.RefreshRedundantRelationOrders))
            {
                try
                {
                    CaseFileDataConsistencyManager.RefreshRedundantRelationOrders();
                }
                catch (DmsDataAccessException e)
                {
                    throw new DmsBusinessException("Error while refreshing redundant case file data - orders.", e);
                }
            }
        }

        /// <summary>
        /// Saving many case files in one step as xml.
        /// </summary>
        /// <param name="xml">
        /// The xml.
        /// </param>
        /// <param name="sysModifyUserName">
        /// The user name to set in the modify property for every case file.
        /// </param>
        public void SaveCaseFiles(string xml, string sysModifyUserName)
        {
            try
            {
                // Neither the XML nor the user name is checked here; parsing and applying them are
                // left to the consistency manager, and only DmsDataAccessException is translated.
                CaseFileDataConsistencyManager.SaveCaseFiles(xml, sysModifyUserName);
            }
            catch (DmsDataAccessException e)
            {
                throw new DmsBusinessException("Error while saving casefiles as xml.", e);
            }
        }
    }
}
