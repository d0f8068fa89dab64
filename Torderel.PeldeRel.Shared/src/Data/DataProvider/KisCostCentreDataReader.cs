/*
 * Reads cost-centre records from a field-exchange provider one at a time and turns each one into
 * an ICostCentre through the shared mapping service. The constructor connects straight away.
 * SetFilter can narrow the records to one company and caches the new count. GetFirst and then
 * GetNext walk the records until they return null. The mapping service receives the reader itself,
 * so it works on whatever record the provider currently holds. Every public call opens a trace
 * scope and rethrows DmsDataProviderException unchanged. Other failures are logged, then rethrown
 * if the helper treats them as system exceptions, or wrapped otherwise.
 */
using Torderel.PeldeRel.Shared.Base.Data.DataProvider;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services;
using System;
using OpCodes = Torderel.PeldeRel.Shared.Base.Data.DataProvider.OpCodes;

namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
	public sealed class KisCostCentreDataReader : IDisposable
	{
		/// <summary>
		/// The only connection this reader uses; Open creates it once and Dispose releases it and
		/// sets it to null.
		/// </summary>
		private FieldExchangeDataProvider fieldExchange;

		private IDmsDataMappingService dataMappingService;

		/// <summary>
		/// Null until SetFilter or GetCount fills it, so the provider is asked for the count once
		/// per filter rather than on every call.
		/// </summary>
		private long? count;

		private bool disposed;

		/// <summary>
		/// Looked up from the service provider on first use and then kept, so a reader that never
		/// maps a record never resolves the service.
		/// </summary>
		private IDmsDataMappingService DataMappingService
		{
			get
			{
				if (dataMappingService == null)
				{
					dataMappingService = DmsServiceProvider.GetService<IDmsDataMappingService>();
				}
				return dataMappingService;
			}
		}

		/// <summary>
		/// Open releases the provider and rethrows, so a connect failure leaves the constructor as
		/// raised by the provider, unlogged and unwrapped.
		/// </summary>
		public KisCostCentreDataReader()
		{
			Open();
		}

		public void SetFilter(int companyId)
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisCostCentreDataReaderModule.SetFilter, null, Namespace.TraceCategory, this))
			{
				try
				{
					// The company id is appended to the literal prefix, so companyId 42 gives the
					// filter text "Untid;42".
					string text = string.Format("{0}{1}", "Untid;", companyId);
					int returnCode = fieldExchange.Filter(text);
					// Any non-zero code counts as failure; the exception thrown here is of the
					// reader's own type, so the first catch below passes it on without logging.
					if (returnCode != 0)
					{
						throw new DmsDataProviderException("Error: KisCostCentreDataReader:SetFilter not succeed. Filter: " + text + " ReturnCode: " + returnCode);
					}
					// Recounting here replaces any earlier cached value, so GetCount reports the
					// filtered set.
					count = fieldExchange.Count();
				}
				catch (DmsDataProviderException)
				{
					throw;
				}
				catch (Exception ex)
				{
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisCostCentreDataReaderModule.SetFilter, Namespace.TraceCategory, ex);
					// Exceptions the helper classes as system exceptions keep their original type;
					// all others are wrapped with the company id for context.
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw new DmsDataProviderException("Error while set filtercompany. Id: " + companyId, ex);
				}
			}
		}

		public long GetCount()
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisCostCentreDataReaderModule.GetCount, null, Namespace.TraceCategory, this))
			{
				try
				{
					// Only the first call after construction asks the provider, unless SetFilter
					// has already filled the cache; later calls return the stored value.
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
				catch (Exception ex)
				{
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisCostCentreDataReaderModule.GetCount, Namespace.TraceCategory, ex);
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw new DmsDataProviderException("Error while get count.", ex);
				}
			}
		}

		public ICostCentre GetFirst()
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisCostCentreDataReaderModule.GetFirst, null, Namespace.TraceCategory, this))
			{
				try
				{
					// Called only to fill the count cache before the cursor moves; its return
					// value is discarded.
					GetCount();
					// A provider result of 4 yields null; any other result is taken as a current
					// record and mapped.
					if (fieldExchange.GetFirst() != 4)
					{
						return CreateCostCentreFromFieldExchange();
					}
					return null;
				}
				catch (DmsDataProviderException)
				{
					throw;
				}
				catch (Exception ex)
				{
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisCostCentreDataReaderModule.GetFirst, Namespace.TraceCategory, ex);
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw new DmsDataProviderException("Error while get first.", ex);
				}
			}
		}

		public ICostCentre GetNext()
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisCostCentreDataReaderModule.GetNext, null, Namespace.TraceCategory, this))
			{
				try
				{
					// Advances from the provider's current position with the same rule as
					// GetFirst: 4 ends the walk with null.
					if (fieldExchange.GetNext() != 4)
					{
						return CreateCostCentreFromFieldExchange();
					}
					return null;
				}
				catch (DmsDataProviderException)
				{
					throw;
				}
				catch (Exception ex)
				{
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisCostCentreDataReaderModule.GetNext, Namespace.TraceCategory, ex);
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw new DmsDataProviderException("Error while get netxt.", ex);
				}
			}
		}

		/// <summary>
		/// Reads one text field of the current record. Both flags go to the provider as given, so
		/// the provider decides whether a bad field throws or returns false.
		/// </summary>
		public bool GetTextValue(string feldName, bool errorAsException, bool trimWhiteSpace, out string textValue)
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisCostCentreDataReaderModule.GetTextValue, null, Namespace.TraceCategory, this))
			{
				try
				{
					return fieldExchange.GetTextValue(feldName, errorAsException, trimWhiteSpace, out textValue);
				}
				catch (DmsDataProviderException)
				{
					throw;
				}
				catch (Exception ex)
				{
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisCostCentreDataReaderModule.GetTextValue, Namespace.TraceCategory, ex);
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw new DmsDataProviderException("Error while get textvalue. fieldname: " + feldName, ex);
				}
			}
		}

		/// <summary>
		/// Integer counterpart of GetTextValue with the same error handling; the provider fills the
		/// nullable out value.
		/// </summary>
		public bool GetIntValue(string feldName, bool errorAsException, out int? intValue)
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisCostCentreDataReaderModule.GetIntValue, null, Namespace.TraceCategory, this))
			{
				try
				{
					return fieldExchange.GetIntValue(feldName, errorAsException, out intValue);
				}
				catch (DmsDataProviderException)
				{
					throw;
				}
				catch (Exception ex)
				{
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisCostCentreDataReaderModule.GetIntValue, Namespace.TraceCategory, ex);
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw new DmsDataProviderException("Error while get intvalue. fieldname: " + feldName, ex);
				}
			}
		}

		private void Open()
		{
			// Returns early when a connection already exists, so Open never replaces a live
			// provider.
			if (fieldExchange != null)
			{
				return;
			}
			fieldExchange = new FieldExchangeDataProvider();
			try
			{
				fieldExchange.ConnectAndLogin("TORDEREL.FieldExchange.KISKostenstelle");
			}
			catch
			{
				fieldExchange.Dispose();
				fieldExchange = null;
				throw;
			}
		}

		private ICostCentre CreateCostCentreFromFieldExchange()
		{
			// Passes the reader itself rather than copied values, so the result depends on the
			// record the last GetFirst or GetNext positioned.
			return DataMappingService.MapToDto<ICostCentre, KisCostCentreDataReader>(this);
		}

		/// <summary>
		/// Releases the provider and clears the field. The flag is set only when disposing is true,
		/// and Dispose always passes true.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (fieldExchange != null)
				{
					fieldExchange.Dispose();
					fieldExchange = null;
				}
				if (disposing)
				{
					disposed = true;
				}
			}
		}

		/// <summary>
		/// A second call does nothing, because the first one sets the disposed flag.
		/// </summary>
		public void Dispose()
		{
			Dispose(disposing: true);
		}
	}
}
