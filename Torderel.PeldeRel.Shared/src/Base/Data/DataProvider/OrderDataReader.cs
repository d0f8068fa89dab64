/*
 * Reads the back-office's (KIS) orders through its field-exchange order component: the order type
 * selects the component's mode, each "name;value" filter narrows the records, GetFirst and GetNext
 * walk them and map the current record to an IOrder through the shared layer's data mapping
 * service (which reads the fields through GetTextValue and GetDateValue). The component keeps the
 * time of the last transfer of changed orders in the field LastTransferField; a reader created for
 * changed orders deletes it when it is closed, unless CancelTimeStamp was called (or
 * DeleteLastTimestampOnClose set to false) before. CountNo counts the same records on a second
 * connection, apart from the walk.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.DataProvider
{
    using System;
    using Torderel.PeldeRel.Shared.Data.DataProvider;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services;

    /// <summary>
    /// The reader holds one open connection from construction until Dispose, and every public
    /// method except CountNo works on that connection and its current record.
    /// </summary>
    public sealed class OrderDataReader : IOrderDataReader
    {
        public const string ProgId = "TORDEREL.FieldExchange.KISAuftrag";

        public const string LastTransferField = "LetzteUebertragung";

        /// <summary>
        /// Never null after construction, because CountNo passes it to Open again to rebuild the
        /// same selection on a new connection.
        /// </summary>
        private readonly string[] filters;
        private FieldExchangeDataProvider fieldExchange;
        private IDmsDataMappingService dataMappingService;
        /// <summary>
        /// Count fills this from the walk connection only once and returns the stored number on
        /// every later call, even if the records change in the meantime.
        /// </summary>
        private long? count;
        /// <summary>
        /// Makes Dispose idempotent, so the timestamp is deleted at most once per reader.
        /// </summary>
        private bool disposed;

        public OrderDataReader(OrderType orderType, FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, string[] filters)
            : this(orderType, formatTypeResponsibleEmployeeOrPartner, filters, false)
        {
        }

        public OrderDataReader(OrderType orderType, FormatTypeResponsibleEmployeeOrPartner formatTypeResponsibleEmployeeOrPartner, string[] filters, bool deleteLastTimestampOnClose)
        {
            using (DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.OrderDataReaderModule.Init, null, Namespace.TraceCategory, this))
            {
                this.OrderType = orderType;
                this.FormatTypeResponsibleEmployeeOrPartner = formatTypeResponsibleEmployeeOrPartner;
                this.DeleteLastTimestampOnClose = deleteLastTimestampOnClose;
                // A null filter array becomes empty, so Open only sets the mode and applies no
                // filters.
                this.filters = filters ?? new string[0];
                // Open can throw while connecting, setting the mode or filtering. The exception
                // then leaves the constructor and no reader is returned.
                this.fieldExchange = Open(orderType, this.filters);
            }
        }

        public OrderType OrderType { get; }

        public FormatTypeResponsibleEmployeeOrPartner FormatTypeResponsibleEmployeeOrPartner { get; }

        /// <summary>
        /// Read only in Dispose, so setting it anywhere before Dispose decides whether
        /// LastTransferField is deleted. The three-argument constructor passes false.
        /// </summary>
        public bool DeleteLastTimestampOnClose { get; set; }

        private IDmsDataMappingService DataMappingService
        {
            // The mapping service is looked up on the first GetFirst or GetNext that maps a
            // record, and the same instance is reused after that.
            get { return this.dataMappingService ?? (this.dataMappingService = DmsServiceProvider.GetService<IDmsDataMappingService>()); }
        }

        public string GetLastDateTimeMasterDataTransferOfChangedOrders()
        {
            using (DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.OrderDataReaderModule.GetLastDateTimeMasterDataTransferOfChangedOrders, null, Namespace.TraceCategory, this))
            {
                // Errors are not raised as exceptions and the boolean result is ignored, so a
                // failed read gives null. The method then returns an empty string.
                this.fieldExchange.GetTextValue(LastTransferField, false, true, out string value);
                return value ?? string.Empty;
            }
        }

        public void CancelTimeStamp()
        {
            using (DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.OrderDataReaderModule.CancelTimeStamp, null, Namespace.TraceCategory, this))
            {
                this.DeleteLastTimestampOnClose = false;
            }
        }

        public long Count()
        {
            using (DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.OrderDataReaderModule.InitCount, null, Namespace.TraceCategory, this))
            {
                if (!this.count.HasValue)
                {
                    // Counts on the walk connection itself, unlike CountNo.
                    this.count = this.fieldExchange.Count();
                }

                return this.count.Value;
            }
        }

        public long CountNo()
        {
            using (DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.OrderDataReaderModule.InitCountNo, null, Namespace.TraceCategory, this))
            {
                // Uses the same order type and filters as the constructor, so both connections
                // select the same records. Each call opens and disposes its own connection without
                // using the count cache, so the walk's position is not affected.
                using (var counter = Open(this.OrderType, this.filters))
                {
                    return counter.Count();
                }
            }
        }

        public IOrder GetFirst()
        {
            using (DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.OrderDataReaderModule.GetFirst, null, Namespace.TraceCategory, this))
            {
                // Fills the count cache before the walk starts, so a later Count call does not
                // query the provider again.
                this.Count();
                // A return code other than 4 positions the component on a record, and the mapper
                // then reads that record through this reader's GetTextValue and GetDateValue. A
                // return code of 4 gives null.
                return this.fieldExchange.GetFirst() != 4 ? this.DataMappingService.MapToDto<IOrder, OrderDataReader>(this) : null;
            }
        }

        public IOrder GetNext()
        {
            using (DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.OrderDataReaderModule.GetNext, null, Namespace.TraceCategory, this))
            {
                // Same rule as GetFirst, so a caller loops on GetNext until it returns null.
                return this.fieldExchange.GetNext() != 4 ? this.DataMappingService.MapToDto<IOrder, OrderDataReader>(this) : null;
            }
        }

        public bool GetTextValue(string fieldName, bool errorAsException, bool trimWhiteSpace, out string textValue)
        {
            using (DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.OrderDataReaderModule.GetTextValue, fieldName))
            {
                return this.fieldExchange.GetTextValue(fieldName, errorAsException, trimWhiteSpace, out textValue);
            }
        }

        public bool GetDateValue(string fieldName, bool errorAsException, out DateTime? dateValue)
        {
            using (DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.OrderDataReaderModule.GetDateValue, fieldName))
            {
                return this.fieldExchange.GetDateValue(fieldName, errorAsException, out dateValue);
            }
        }

        public void Dispose()
        {
            using (DmsRecorder.RecordScope(Reasons.DataAccess, OpCodes.OrderDataReaderModule.Dispose, null, Namespace.TraceCategory, this))
            {
                // A second Dispose returns here, after only the recorder scope has run.
                if (this.disposed)
                {
                    return;
                }

                this.disposed = true;
                if (this.fieldExchange != null)
                {
                    if (this.DeleteLastTimestampOnClose)
                    {
                        // The delete must run before fieldExchange.Dispose, while the connection
                        // is still open.
                        this.fieldExchange.DeleteValue(LastTransferField);
                    }

                    this.fieldExchange.Dispose();
                    // After this, calls that use fieldExchange, such as GetNext or GetTextValue,
                    // throw NullReferenceException.
                    this.fieldExchange = null;
                }
            }
        }

        /// <summary>
        /// The order type's integer value selects the mode. The filters are then applied one after
        /// another in array order, and the first filter with a non-zero return code throws, naming
        /// that filter and the code.
        /// </summary>
        private static FieldExchangeDataProvider Open(OrderType orderType, string[] filters)
        {
            var exchange = new FieldExchangeDataProvider();
            try
            {
                exchange.ConnectAndLogin(ProgId);
            }
            catch
            {
                // Releases the new provider when login fails and then rethrows the original
                // exception unchanged.
                exchange.Dispose();
                throw;
            }
            int returnCode = exchange.Mode((int)orderType);
            if (returnCode != 0)
            {
                throw new DmsDataProviderException("Error: OrderDataReader:Mode not succeed. OrderType: " + orderType + " ReturnCode: " + returnCode);
            }

            foreach (string filter in filters)
            {
                returnCode = exchange.Filter(filter);
                if (returnCode != 0)
                {
                    throw new DmsDataProviderException("Error: OrderDataReader:Filter not succeed. Filter: " + filter + " ReturnCode: " + returnCode);
                }
            }

            return exchange;
        }
    }
}
