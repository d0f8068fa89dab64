/*
 * Finds company nominal accounts for a browse dialog by a free-text filter, either across all
 * clients or within one client, and turns them into browse rows. Public list reads go through
 * CompanyNominalAccountDtoToBrowseNominalAccount, which replaces a null filter with an empty one,
 * queries via ReadCompanyNominalAccountsByFilter and maps each record with
 * TransformCompanyNominalAccount. GetCompanyNominalAccountCount runs the same predicates as a
 * count query, so a count matches the length of the list read with the same arguments. A chosen
 * row is resolved back to its record through its Id, and all data access uses one lazily fetched
 * service held per reader instance.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Torderel.PeldeRel.AppComponents.PrivateInterface;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes.DataBrowseDialog;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.PeldeRel.Shared.Interfaces.Services.Extensions;
using Torderel.Framework.PlugInModel;

#endregion

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
    /// <summary>
    ///    Reader to read all availiable nominal accounts
    /// </summary>
    [Service(typeof (IDataBrowseCompanyNominalAccountReader))]
    public class DataBrowseCompanyNominalAccountReader : IDataBrowseCompanyNominalAccountReader
    {
        /// <summary>
        /// Cached service, filled on the first use of DmsDataModelAccessSerice and reused for the
        /// lifetime of this reader.
        /// </summary>
        private IDmsDataModelAccessService _dmsDataModelAccessService;

        /// <summary>
        /// The lookup runs only while the cache is null, so a null result from GetService is looked
        /// up again on the next access.
        /// </summary>
        private IDmsDataModelAccessService DmsDataModelAccessSerice =>
            _dmsDataModelAccessService ?? (_dmsDataModelAccessService = DmsServiceProvider.GetService<IDmsDataModelAccessService>(null));

        /// <summary>
        /// Searches all clients, the same as passing a null preFilter.
        /// </summary>
        public IList<IBrowseCompanyNominalAccount> ReadBrowseCompanyNominalAccount(string filter)
        {
            return CompanyNominalAccountDtoToBrowseNominalAccount(filter);
        }

        public IList<IBrowseCompanyNominalAccount> ReadBrowseCompanyNominalAccount(string filter,
                                                                                    object preFilter)
        {
            return CompanyNominalAccountDtoToBrowseNominalAccount(filter, preFilter);
        }

        /// <summary>
        /// Counts the records the matching list read would return without loading them. A null
        /// preFilter searches all clients, an IClient limits the search to that client, and any
        /// other object type matches neither branch, so the result stays 0.
        /// </summary>
        public int GetCompanyNominalAccountCount(string filter, object preFilter)
        {
            int result = 0;
            if (filter == null)
            {
                filter = string.Empty;
            }

            try
            {
                IDmsDataModelAccess<ICompanyNominalAccount> dataModelAccess =
                    DmsDataModelAccessSerice.AsDataModelAccess<ICompanyNominalAccount>();

                // Across all clients the filter is also matched against the client number, so
                // filter "12" hits every account of client "112" as well as accounts whose number
                // contains 12. An empty filter makes every Contains true for non-null fields,
                // counting every record whose SysIndexState is below 65000.
                if ((dataModelAccess != null) && (preFilter == null))
                {
                    result =
                        dataModelAccess.AsExtendedAccess()
                                       .QueryOperator(
                                                      cna =>
                                                      (cna.AccountDescription.Contains(filter) ||
                                                       cna.AccountNumber.Contains(filter) ||
                                                       cna.ClientNumber.Contains(filter)) &&
                                                      (cna.SysIndexState < 65000)).Count();
                }

                // Within one client the client number must equal client.Number exactly, so only
                // description and account number are searched; with client "5" and filter "40",
                // account "4000" of client 5 counts but the same account of client 15 does not.
                if ((dataModelAccess != null) && (preFilter is IClient))
                {
                    IClient client = preFilter as IClient;
                    // string.Copy gives the query expression its own local strings to capture
                    // instead of the client's property or the method parameter.
                    string clientNumber = string.Copy(client.Number);
                    string companyNominalAccountFilter = string.Copy(filter);
                    result =
                        dataModelAccess.AsExtendedAccess()
                                       .QueryOperator(
                                                      cna =>
                                                      (cna.AccountDescription.Contains(companyNominalAccountFilter) ||
                                                       cna.AccountNumber.Contains(companyNominalAccountFilter)) &&
                                                      (cna.ClientNumber == clientNumber) &&
                                                      (cna.SysIndexState < 65000)).Count();
                }
            }
            catch (Exception ex)
            {
                // The error is recorded under this method's module code and rethrown with its
                // original stack trace, so callers still receive the exception.
                DmsRecorder.RecordError(DataBrowseModule.GetCompanyNominalAccountCount, ex);
                throw;
            }

            return result;
        }

        /// <summary>
        /// Looks the record up by Identifier, matched against the row's Id. A null row or missing
        /// data access returns null without a query, and errors here are not recorded.
        /// </summary>
        public ICompanyNominalAccount ReadCompanyNominalAccountByBrowseCompanyNominalAccount(
            IBrowseCompanyNominalAccount browseCompanyNominalAccount)
        {
            IDmsDataModelAccess<ICompanyNominalAccount> dataModelAccess =
                DmsDataModelAccessSerice.AsDataModelAccess<ICompanyNominalAccount>();

            ICompanyNominalAccount companyNominalAccount = null;
            if ((null != browseCompanyNominalAccount) && (null != dataModelAccess))
            {
                companyNominalAccount = dataModelAccess.ReadSingle(cna => cna.Identifier == browseCompanyNominalAccount.Id);
            }

            return companyNominalAccount;
        }

        /// <summary>
        /// Returns a list with one placeholder row rather than no items, so its Count is 1.
        /// </summary>
        public IList<IBrowseCompanyNominalAccount> GetEmptyList()
        {
            return new List<IBrowseCompanyNominalAccount> {new EmptyBrowseNominalAccount()};
        }

        /// <summary>
        /// Returns a new empty list when data access is null or preFilter is neither null nor an
        /// IClient. Expects a non-null filter, which the caller guarantees; its predicates must
        /// stay in step with GetCompanyNominalAccountCount so counts agree with list lengths.
        /// </summary>
        private IList<ICompanyNominalAccount> ReadCompanyNominalAccountsByFilter(string filter, object preFilter)
        {
            IList<ICompanyNominalAccount> companyNominalAccounts = new List<ICompanyNominalAccount>();
            try
            {
                IDmsDataModelAccess<ICompanyNominalAccount> dataModelAccess =
                    DmsDataModelAccessSerice.AsDataModelAccess<ICompanyNominalAccount>();

                if ((dataModelAccess != null) && (preFilter == null))
                {
                    string localFilter = string.Copy(filter);
                    companyNominalAccounts =
                        dataModelAccess.Read(
                                             cna =>
                                             (cna.AccountDescription.Contains(localFilter) ||
                                              cna.AccountNumber.Contains(localFilter) ||
                                              cna.ClientNumber.Contains(localFilter)) && (cna.SysIndexState < 65000))
                                       .ToList();
                }

                if ((dataModelAccess != null) && (preFilter is IClient))
                {
                    IClient client = preFilter as IClient;
                    string clientNumber = string.Copy(client.Number);
                    string companyNominalAccountFilter = string.Copy(filter);
                    companyNominalAccounts =
                        dataModelAccess.Read(
                                             cna =>
                                             (cna.AccountDescription.Contains(companyNominalAccountFilter) ||
                                              cna.AccountNumber.Contains(companyNominalAccountFilter)) &&
                                             (cna.ClientNumber == clientNumber) && (cna.SysIndexState < 65000)).ToList();
                }
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(DataBrowseModule.ReadCompanyNominalAccountsByFilter, ex);
                throw;
            }

            return companyNominalAccounts;
        }

        /// <summary>
        /// preFilter defaults to null, which is the all-clients search used by the single-argument
        /// overload.
        /// </summary>
        private IList<IBrowseCompanyNominalAccount> CompanyNominalAccountDtoToBrowseNominalAccount(string filter,
                                                                                        object preFilter = null)
        {
            if (null == filter)
            {
                // The empty filter lets every record through the index-state limit, so a null
                // filter lists everything.
                filter = string.Empty;
            }

            IList<ICompanyNominalAccount> companyNominalAccounts = ReadCompanyNominalAccountsByFilter(filter, preFilter);
            IList<IBrowseCompanyNominalAccount> browseCompanyNominalAccounts =
                new List<IBrowseCompanyNominalAccount>();

            foreach (ICompanyNominalAccount companyNominalAccount in companyNominalAccounts)
            {
                IBrowseCompanyNominalAccount browseCompanyNominalAccount =
                    TransformCompanyNominalAccount(companyNominalAccount);
                if (browseCompanyNominalAccount != null)
                {
                    browseCompanyNominalAccounts.Add(browseCompanyNominalAccount);
                }
            }
            return browseCompanyNominalAccounts;
        }

        /// <summary>
        /// Copies Identifier into Id, which ReadCompanyNominalAccountByBrowseCompanyNominalAccount
        /// later matches on to find the record again.
        /// </summary>
        private IBrowseCompanyNominalAccount TransformCompanyNominalAccount(ICompanyNominalAccount companyNominalAccount)
        {
            BrowseCompanyNominalAccount result = new BrowseCompanyNominalAccount();
            {
                result.Id = companyNominalAccount.Identifier;
                result.CompanyNominalAccountName = companyNominalAccount.AccountDescription;
                result.CompanyNominalAccountNumber = companyNominalAccount.AccountNumber;
                // Convert.ToInt32 turns "0012" into 12 and null into 0, but throws FormatException
                // for a non-numeric client number, which ends the whole list read.
                result.ClientNumber = Convert.ToInt32(companyNominalAccount.ClientNumber);
            }
            return result;
        }
    }
}
