/*
 * Provides order readers for the document system: every public method first runs a version check
 * of the back-office, then builds an OrderDataReader for an order type and employee/partner format
 * from a list of "name;value" filter strings. The readers for all orders, a year, a client, a
 * case-file subset or one order add the completed-orders and GUID flags to their own filter.
 * Change-based reading uses the fixed FilterChangedOrders set instead. Each call runs inside a
 * DmsRecorder scope. Failures other than DmsDataProviderException are logged and, unless they
 * count as system exceptions, wrapped in one.
 */
using System;
using System.Globalization;
using Torderel.PeldeRel.Shared.Base.Data.DataProvider;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;

using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using OpCodes = Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes;

namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    /// <summary>
    /// Registers the class as the IOrderDataProvider service, so the plug-in framework builds it
    /// and injects the WorkItem through the ServiceDependency constructor parameter.
    /// </summary>
    [Service(typeof(IOrderDataProvider))]
    public sealed class OrderDataProvider: IOrderDataProvider
    {
        #region Properties

        Torderel.Framework.Environment.IEnvironmentManager? _environmentManager;
        /// <summary>
        /// Resolved from the WorkItem's services on first access and cached, so the lookup happens
        /// only when the version check first needs it.
        /// </summary>
        private Torderel.Framework.Environment.IEnvironmentManager EnvironmentManager 
        {
            get { 
                if (_environmentManager == null) 
                { 
                    _environmentManager = _workItem.Services.Get<IEnvironmentManager>(true);
                } 
                return _environmentManager; 
            }
        }

        #endregion Properties

        #region Constants

        /// <summary>
        /// Filter entries are "name;value" strings passed to OrderDataReader. This one and
        /// FilterIncludeCompletedOrders are added to every reader built here except the
        /// changed-orders one, whose list repeats the same two entries as literals.
        /// </summary>
        private const string FilterIncludeGuids = "KZMitGuids;1";

        private const string FilterIncludeCompletedOrders = "DatErl;1";

        private const string FilterOrdersWithCaseFile = "MitAkte;1";
        /// <summary>
        /// Format templates in which {0} is filled by string.Format with a year, a formatted order
        /// year-number or a client Guid.
        /// </summary>
        private const string FilterSpecificAj = "Aj;{0}";
        private const string FilterSpecificOrderYearNumber = "Auftrid;{0}";
        private const string FilterSpecificMdtGuid = "MdtGuid;{0}";

        #endregion Constants

        #region Constructor

        public OrderDataProvider([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }
        #endregion Constructor

        #region OrderDataProvider members

        private readonly Torderel.Framework.WorkItemModel.WorkItem _workItem;
        /// <summary>
        /// Null until a version check finishes, true after a success and false after a
        /// DmsDataProviderException; any other exception leaves it null, so the check runs again on
        /// the next call.
        /// </summary>
        private bool? checkKisVersion;

        /// <summary>
        /// Every public method calls this before its try block, so a failed check reaches the
        /// caller as the original DmsDataProviderException rather than being logged or wrapped
        /// there.
        /// </summary>
        private void CheckKisVersion()
        {
            // Once a true result is stored, later calls skip the check and return at once; a false
            // result lets the check run again.
            if (this.checkKisVersion != true)
            {
                using var scope = DmsRecorder.RecordScope(Reasons.Input, OpCodes.OrderDataProviderModule.CheckKisVersion, null, Namespace.TraceCategory, this);
                try
                {
                    KisEnvironmentValidationService.CheckValidKisVersionInstalled(EnvironmentManager);
                    this.checkKisVersion = true;
                    scope.SetScopeReturnValue(this.checkKisVersion);
                }
                catch (DmsDataProviderException)
                {
                    // Sets the scope's return value before rethrowing, so the trace shows false
                    // for this check.
                    this.checkKisVersion = false;
                    scope.SetScopeReturnValue(this.checkKisVersion);
                    throw;
                }
            }
        }

        /// <summary>
        /// Builds two readers in turn, one for client orders and one for managed orders, both with
        /// FilterChangedOrders and no employee/partner format, and disposes each before opening the
        /// next.
        /// </summary>
        public Boolean ExistsLastDateTimeForMasterDataTransferOfChangedOrders()
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Output, OpCodes.OrderDataProviderModule.ExistsLastDateTimeForMasterDataTransferOfChangedOrders, null, Namespace.TraceCategory, this);
            this.CheckKisVersion();


            try
            {
                string dateTimeClient, dateTimeManage;
                using (var reader = new OrderDataReader(OrderType.Client, FormatTypeResponsibleEmployeeOrPartner.None, FilterChangedOrders))
                {
                    dateTimeClient = reader.GetLastDateTimeMasterDataTransferOfChangedOrders();
                    DmsRecorder.RecordInformation(Reasons.Input, OpCodes.OrderDataProviderModule.ExistsLastDateTimeForMasterDataTransferOfChangedOrders, Namespace.TraceCategory, "OrderTyp: Client, LastDateTime: {0}", dateTimeClient);
                }
                
                using (var reader = new OrderDataReader(OrderType.Manage, FormatTypeResponsibleEmployeeOrPartner.None, FilterChangedOrders))
                {
                    dateTimeManage = reader.GetLastDateTimeMasterDataTransferOfChangedOrders();
                    DmsRecorder.RecordInformation(Reasons.Input, OpCodes.OrderDataProviderModule.ExistsLastDateTimeForMasterDataTransferOfChangedOrders, Namespace.TraceCategory, "OrderTyp: Manage, LastDateTime: {0}", dateTimeManage);
                }

                // Returns true only when both order types have a non-blank last-transfer
                // timestamp; for example, an empty client value together with a set manage value
                // returns false.
                if (!string.IsNullOrWhiteSpace(dateTimeClient) && !string.IsNullOrWhiteSpace(dateTimeManage))
                {
                    return true;
                }

                return false;
            }
            catch (DmsDataProviderException)
            {
                // This is already the provider's own exception type, so it passes through without
                // being logged or wrapped.
                throw;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(Reasons.External, OpCodes.OrderDataProviderModule.ExistsLastDateTimeForMasterDataTransferOfChangedOrders, Namespace.TraceCategory, ex);

                // Exceptions that DmsExceptionHelper classes as system exceptions keep their type;
                // all others are wrapped, so callers see a DmsDataProviderException with the
                // original as its inner exception.
                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
                throw new DmsDataProviderException("exists the last datetime for masterdatatransfer of changed orders.", ex);
            }
        }


        /// <summary>
        /// Same lookup as above, but for one order type and with the caller's format. The reader is
        /// disposed once its timestamp string is read, and that string is returned unchanged.
        /// </summary>
        public String GetLastDateTimeForMasterDataTransferOfChangedOrders(OrderType orderType, FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Output, OpCodes.OrderDataProviderModule.GetLastDateTimeForMasterDataTransferOfChangedOrders, null, Namespace.TraceCategory, this);
            this.CheckKisVersion();

            try
            {
                using (var reader = new OrderDataReader(orderType, formatTypeResponsibleEmployeeOrPartner, FilterChangedOrders))
                {
                    var ret = reader.GetLastDateTimeMasterDataTransferOfChangedOrders();
                    DmsRecorder.RecordInformation(Reasons.Input, OpCodes.OrderDataProviderModule.GetLastDateTimeForMasterDataTransferOfChangedOrders, Namespace.TraceCategory, "OrderTyp: {0}, LastDateTime: {1}", orderType, ret);
                    return ret;
                }
            }
            catch (DmsDataProviderException)
            {
                throw;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(Reasons.External, OpCodes.OrderDataProviderModule.GetLastDateTimeForMasterDataTransferOfChangedOrders, Namespace.TraceCategory, ex);

                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
                throw new DmsDataProviderException("gets the last datetime for masterdatatransfer of changed orders.", ex);
            }
        }

        /// <summary>
        /// The returned reader is not disposed here, so the caller owns it; the recorder scope
        /// closes when this method returns, not when reading ends.
        /// </summary>
        public IOrderDataReader CreateReaderAllOrders(OrderType orderType, FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Output, OpCodes.OrderDataProviderModule.CreateReaderAllOrders, null, Namespace.TraceCategory, this);
            this.CheckKisVersion();

            try
            {
                // Only the completed-orders and GUID flags are set, so no narrowing filter
                // applies. The last argument is false here, unlike in the changed-orders reader.
                return new OrderDataReader(orderType, formatTypeResponsibleEmployeeOrPartner, new string[] { FilterIncludeCompletedOrders, FilterIncludeGuids }, false);
            }
            catch (DmsDataProviderException)
            {
                throw;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(Reasons.External, OpCodes.OrderDataProviderModule.CreateReaderAllOrders, Namespace.TraceCategory, ex);

                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
                throw new DmsDataProviderException("create reader of all orders.", ex);
            }
        }




        /// <summary>
        /// This factory method has no try/catch, so an exception from the OrderDataReader
        /// constructor reaches the caller unlogged and in its original type.
        /// </summary>
        public IOrderDataReader CreateReaderFilterChangedOrders(OrderType orderType, FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Output, OpCodes.OrderDataProviderModule.CreateReaderFilterChangedOrders, null, Namespace.TraceCategory, this);
            this.CheckKisVersion();

            // Passes the fixed FilterChangedOrders list and true as the last argument; it is the
            // only reader created here with true.
            return new OrderDataReader(orderType, formatTypeResponsibleEmployeeOrPartner, FilterChangedOrders, true);
        }

        public IOrderDataReader CreateReaderFilterOrderYear(OrderType orderType, FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, Int32 year)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Output, OpCodes.OrderDataProviderModule.CreateReaderFilterOrderYear, null, Namespace.TraceCategory, this);
            this.CheckKisVersion();

            try
            {
                // string.Format uses the current culture here; for year 2024 the filter reads
                // "Aj;2024".
                var filterYear = string.Format(FilterSpecificAj, year);
                return new OrderDataReader(orderType, formatTypeResponsibleEmployeeOrPartner, new string[] { filterYear, FilterIncludeCompletedOrders, FilterIncludeGuids }, false);
            }
            catch (DmsDataProviderException)
            {
                throw;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(Reasons.External, OpCodes.OrderDataProviderModule.CreateReaderFilterOrderYear, Namespace.TraceCategory, ex);

                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
                throw new DmsDataProviderException("create reader filter order year: " + year, ex);
            }
        }

        public IOrderDataReader CreateReaderFilterClient(OrderType orderType, FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, Guid clientGuid)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Output, OpCodes.OrderDataProviderModule.CreateReaderFilterClient, null, Namespace.TraceCategory, this);
            this.CheckKisVersion();

            try
            {
                // A Guid formats in its default hyphenated form, giving "MdtGuid;" followed by the
                // 36-character value.
                string mdtGuid = string.Format(FilterSpecificMdtGuid, clientGuid);
                return new OrderDataReader(orderType, formatTypeResponsibleEmployeeOrPartner, new string[] { mdtGuid, FilterIncludeCompletedOrders, FilterIncludeGuids }, false);
            }
            catch (DmsDataProviderException)
            {
                throw;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(Reasons.External, OpCodes.OrderDataProviderModule.CreateReaderFilterClient, Namespace.TraceCategory, ex);

                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
                throw new DmsDataProviderException("create reader of all orders for a client.", ex);
            }
        }

        public IOrderDataReader CreateReaderFilterAllOrderTypeClientHavingCaseFile(FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Output, OpCodes.OrderDataProviderModule.CreateReaderFilterAllOrderTypeClientHavingCaseFile, null, Namespace.TraceCategory, this);
            this.CheckKisVersion();
            try
            {
                // The order type is fixed to Client whatever the caller wants, and
                // FilterOrdersWithCaseFile is added in front of the usual two flags.
                return new OrderDataReader(OrderType.Client, formatTypeResponsibleEmployeeOrPartner, new string[] { FilterOrdersWithCaseFile, FilterIncludeCompletedOrders, FilterIncludeGuids }, false);
            }
            catch (DmsDataProviderException)
            {
                throw;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(Reasons.External, OpCodes.OrderDataProviderModule.CreateReaderFilterAllOrderTypeClientHavingCaseFile, Namespace.TraceCategory, ex);

                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
                throw new DmsDataProviderException("create reader of all orders having casefiles.", ex);
            }
        }
        public IOrderDataReader CreateReaderFilterSpecificOrder(OrderType orderType, FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, string yearNumber)
        {
            using var scope = DmsRecorder.RecordScope(Reasons.Output, OpCodes.OrderDataProviderModule.CreateReaderFilterSpecificOrder, null, Namespace.TraceCategory, this);
            this.CheckKisVersion();

            try
            {
                // This runs inside the try, so a null yearNumber is logged and then either
                // rethrown or wrapped, depending on how DmsExceptionHelper classes the guard's
                // exception.
                Guard.ArgumentNotNull(yearNumber, nameof(yearNumber));

                // The input is converted by DmsDataFormater before it goes into the Auftrid
                // filter. If that conversion succeeds, the error message below shows the converted
                // value rather than the caller's.
                yearNumber = DmsDataFormater.FormatOrderYearForKis(yearNumber);

                // Setze unsere Filter
                string specificYearFilter = string.Format(CultureInfo.InvariantCulture, FilterSpecificOrderYearNumber, yearNumber);

                // The specific-order filter comes first and is built with the invariant culture,
                // followed by the completed-orders and GUID flags.
                return new OrderDataReader(orderType,
                    formatTypeResponsibleEmployeeOrPartner,
                    new string[] { specificYearFilter,
                    FilterIncludeCompletedOrders,
                    FilterIncludeGuids },
                    false);
            }
            catch (DmsDataProviderException)
            {
                throw;
            }
            catch (Exception ex)
            {
                DmsRecorder.RecordError(Reasons.External, OpCodes.OrderDataProviderModule.CreateReaderFilterSpecificOrder, Namespace.TraceCategory, ex);

                if (DmsExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
                throw new DmsDataProviderException("create reader for a specific order: " + yearNumber, ex);
            }
        }

        #endregion OrderDataProvider members

        #region additional methods

        /// <summary>
        /// Filter set for reading changed orders, used by both timestamp lookups and by
        /// CreateReaderFilterChangedOrders; one static array is passed to every such reader.
        /// </summary>
        private static readonly string[] FilterChangedOrders = new string[]
        {
            "DatErl;1",
            "KompID;K0000128",
            "KZUpdate;1",
            "KZMitGuids;1"
        };

        #endregion additional methods
    }
}
