/*
 * Wraps a FieldExchangeDataProvider connection to read the subject groups of one company, record
 * by record. Each record is mapped to an ISubjectGroup. The constructor connects and logs in, and
 * SetFilter restricts the records to a company ID. A call to GetFirst followed by repeated GetNext
 * calls walks the records, and null is returned once the field exchange answers with code 4. Each
 * record is mapped by handing the reader itself to IDmsDataMappingService. GetTextValue and
 * GetIntValue read fields of the current record. The connection lives until Dispose releases it.
 */
namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    using System;
    using Torderel.PeldeRel.Shared.Base.Data.DataProvider;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
    using Torderel.PeldeRel.Shared.Interfaces.Services;
    using OpCodes = Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes;

    /// <summary>
    /// Data Reader for KIS subject groups.
    /// </summary>
    public sealed class KisSubjectGroupDataReader : IDisposable
    {
        /// <summary>
        /// Created once by Open from the constructor and set to null by Dispose. Every read goes
        /// through it.
        /// </summary>
        private FieldExchangeDataProvider fieldExchange;
        private IDmsDataMappingService dataMappingService;
        /// <summary>
        /// Gets <see cref="IDmsDataMappingService" /> instance.
        /// </summary>
        private IDmsDataMappingService DataMappingService 
        {
            get
            {
                // Looked up from DmsServiceProvider on first use and then cached, so later
                // mappings reuse the same instance.
                if (dataMappingService == null)
                {
                     dataMappingService = DmsServiceProvider.GetService<IDmsDataMappingService>();
                }

                return dataMappingService;
            }
        }
        /// <summary>
        /// Record count for the current filter. It stays null until SetFilter or GetCount fills it,
        /// and each SetFilter refreshes it.
        /// </summary>
        private long? count;
        /// <summary>
        /// Set by Dispose so that a second call does nothing.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Initializes a new instance of the <see cref="KisSubjectGroupDataReader" /> class.
        /// </summary>
        public KisSubjectGroupDataReader()
        {
            ////Open instance and connect field exchange server.
            Open();
        }
        /// <summary>
        /// Sets the Filter.
        /// </summary>
        /// <param name="companyId">Id of <see cref="Company"/>.</param>
        public void SetFilter(int companyId)
        {
            using (DmsRecorder.RecordScope(Reasons.DmsService, OpCodes.KisSubjectGroupDataReaderModule.SetFilter, null, Namespace.TraceCategory, this))
            {
                try
                {
                    //// generate a filter expression which contains the filter fields for different subject group filter types
                    string filter = string.Format("{0}{1}", "Untid;", companyId);
                    // The filter is "Untid;" followed by the company ID, so company 42 gives
                    // "Untid;42". Any return code other than 0 is turned into an exception that
                    // names the filter and the code.
                    int returnCode = fieldExchange.Filter(filter);
                    if (returnCode != 0)
                    {
                        throw new DmsDataProviderException("Error: KisSubjectGroupDataReader:SetFilter not succeed. Filter: " +
                        filter + " ReturnCode: " + returnCode.ToString());
                    }
                    // The count is read right after filtering, so GetCount reports the filtered
                    // set without another call to the field exchange.
                    count = fieldExchange.Count();
                }
                catch (DmsDataProviderException)
                {
                    // The provider's own exceptions, like the one above, pass through unchanged.
                    // Other errors are logged, rethrown as is when DmsExceptionHelper deems them
                    // system exceptions, and otherwise wrapped with the company ID in the message.
                    // The other public methods follow the same pattern.
                    throw;
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(Reasons.DmsServiceAppServer, OpCodes.KisSubjectGroupDataReaderModule.SetFilter, Namespace.TraceCategory, exception);
                    if (DmsExceptionHelper.IsSystemException(exception))
                    {
                        throw;
                    }
                    else
                    {
                        throw new DmsDataProviderException("Error while set filter. companyId: " + companyId.ToString(), exception);
                    }
                }
            }
        }
        /// <summary>
        /// Opens the instance.
        /// </summary>
        private void Open()
        {
            // The early return keeps an existing connection instead of opening a second one.
            if (fieldExchange != null)
            {
                return;
            }
            //// connect to field exchange server and login
            fieldExchange = new FieldExchangeDataProvider();
            // Connects under this fixed name. A failure here releases the provider and then
            // propagates out of the constructor.
            try
            {
                fieldExchange.ConnectAndLogin("TORDEREL.FieldExchange.KISSachgebiet");
            }
            catch
            {
                fieldExchange.Dispose();
                fieldExchange = null;
                throw;
            }
        }
        /// <summary>
        /// Gets the Count.
        /// </summary>
        /// <returns>The count of items</returns>
        public long GetCount()
        {
            using (DmsRecorder.RecordScope(Reasons.DmsService, OpCodes.KisSubjectGroupDataReaderModule.GetCount, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The count is fetched only when neither SetFilter nor an earlier call has
                    // cached it.
                    if (!count.HasValue)
                    {
                        count = fieldExchange.Count();
                    }

                    return count.Value;
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(Reasons.DmsServiceAppServer, OpCodes.KisSubjectGroupDataReaderModule.GetCount, Namespace.TraceCategory, exception);
                    if (DmsExceptionHelper.IsSystemException(exception))
                    {
                        throw;
                    }
                    else
                    {
                        throw new DmsDataProviderException("Error while get count.", exception);
                    }
                }
            }
        }
        /// <summary>
        /// Gets the First item.
        /// </summary>
        /// <returns><see cref="ISubjectGroup" /> or null nothing found.</returns>
        public ISubjectGroup GetFirst()
        {
            using (DmsRecorder.RecordScope(Reasons.DmsService, OpCodes.KisSubjectGroupDataReaderModule.GetFirst, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // Makes sure the count is filled before iteration starts. The returned value
                    // is not used here.
                    GetCount();

                    var returnCode = fieldExchange.GetFirst();
                    // Code 4 means there is no record and gives null. Every other code is treated
                    // as a current record and mapped.
                    if (returnCode != 4)
                    {
                        return CreateSubjectGroupFromFieldExchange();
                    }

                    return null;
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(Reasons.DmsServiceAppServer, OpCodes.KisSubjectGroupDataReaderModule.GetFirst, Namespace.TraceCategory, exception);
                    if (DmsExceptionHelper.IsSystemException(exception))
                    {
                        throw;
                    }
                    else
                    {
                        throw new DmsDataProviderException("Error while get first.", exception);
                    }
                }
            }
        }
        /// <summary>
        /// Gets the Next item.
        /// </summary>
        /// <returns><see cref="ISubjectGroup" /> or null nothing found.</returns>
        public ISubjectGroup GetNext()
        {
            using (DmsRecorder.RecordScope(Reasons.DmsService, OpCodes.KisSubjectGroupDataReaderModule.GetNext, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // Moves on from the field exchange's current position, which GetFirst sets.
                    // Code 4 again ends the walk with null.
                    var returnCode = fieldExchange.GetNext();
                    if (returnCode != 4)
                    {
                        return CreateSubjectGroupFromFieldExchange();
                    }

                    return null;
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(Reasons.DmsServiceAppServer, OpCodes.KisSubjectGroupDataReaderModule.GetNext, Namespace.TraceCategory, exception);
                    if (DmsExceptionHelper.IsSystemException(exception))
                    {
                        throw;
                    }
                    else
                    {
                        throw new DmsDataProviderException("Error while get next.", exception);
                    }
                }
            }
        }
        /// <summary>
        /// Gets the TextValue.
        /// </summary>
        /// <param name="feldName">The name of the field you want to read.</param>
        /// <param name="errorAsException">true: if error then exception will be thrown, false: error will be ignored.</param>
        /// <param name="trimWhiteSpace">true: white spaces will be trimmed from text, false: whtie spaces will be returned.</param>
        /// <param name="textValue">TextValue.</param>
        /// <returns>true: Arithmetically valid, false: Arithmetically invalid.</returns>
        public bool GetTextValue(string feldName, bool errorAsException, bool trimWhiteSpace, out string textValue)
        {
            using (DmsRecorder.RecordScope(Reasons.DmsService, OpCodes.KisSubjectGroupDataReaderModule.GetTextValue, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // Delegates unchanged to the field exchange for the current record, so
                    // errorAsException and trimWhiteSpace take effect there.
                    return fieldExchange.GetTextValue(feldName, errorAsException, trimWhiteSpace, out textValue);
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(Reasons.DmsServiceAppServer, OpCodes.KisSubjectGroupDataReaderModule.GetTextValue, Namespace.TraceCategory, exception);
                    if (DmsExceptionHelper.IsSystemException(exception))
                    {
                        throw;
                    }
                    else
                    {
                        throw new DmsDataProviderException("Error while gettextvalue. fieldname: " + feldName, exception);
                    }
                }
            }
        }
        /// <summary>
        /// Gets the IntValue.
        /// </summary>
        /// <param name="feldName">The name of the field you want to read.</param>
        /// <param name="errorAsException">true: if error then exception will be thrown, false: error will be ignored.</param>
        /// <param name="intValue">IntValue.</param>
        /// <returns>true: Arithmetically valid, false: Arithmetically invalid.</returns>
        public bool GetIntValue(string feldName, bool errorAsException, out int? intValue)
        {
            using (DmsRecorder.RecordScope(Reasons.DmsService, OpCodes.KisSubjectGroupDataReaderModule.GetIntValue, null, Namespace.TraceCategory, this))
            {
                try
                {
                    // The same delegation for integer fields. The out value is a nullable int, as
                    // the field exchange call declares it.
                    return fieldExchange.GetIntValue(feldName, errorAsException, out intValue);
                }
                catch (DmsDataProviderException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    DmsRecorder.RecordError(Reasons.DmsServiceAppServer, OpCodes.KisSubjectGroupDataReaderModule.GetIntValue, Namespace.TraceCategory, exception);
                    if (DmsExceptionHelper.IsSystemException(exception))
                    {
                        throw;
                    }
                    else
                    {
                        throw new DmsDataProviderException("Error while getIntValue. fieldname: " + feldName, exception);
                    }
                }
            }
        }
        /// <summary>
        /// Create <see cref="ISubjectGroup" /> instance from actual field exchange data.
        /// </summary>
        /// <returns><see cref="ISubjectGroup" /></returns>
        private ISubjectGroup CreateSubjectGroupFromFieldExchange()
        {
            // Passes this reader as the source, so the mapping works on the record that the last
            // GetFirst or GetNext reached.
            return DataMappingService.MapToDto<ISubjectGroup, KisSubjectGroupDataReader>(this);
        }
        /// <summary>
        /// Cleanup unmanaged ressources.
        /// </summary>
        /// <param name="disposing">true: will free managed and unmanaged ressources.</param>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Releases the connection and clears the field whether or not disposing is true.
                if (fieldExchange != null)
                {
                    fieldExchange.Dispose();
                    fieldExchange = null;
                }
                // disposed is set only on the disposing path. The public Dispose always takes that
                // path, so later calls return at once.
                if (disposing)
                {
                    disposed = true;
                }
            }
        }
        /// <summary>
        /// Cleanup instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
    }
}
