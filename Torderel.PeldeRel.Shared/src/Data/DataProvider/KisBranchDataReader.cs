/*
 * Reads branch records from a field-exchange provider and turns each one into an IBranch through
 * the shared mapping service. The constructor connects to a fixed source. SetFilter optionally
 * restricts the records to one company and refreshes the cached count. GetFirst then GetNext
 * iterate until null comes back. Mapping receives the reader itself and so reflects the provider's
 * current record. Each public call runs inside a trace scope and rethrows DmsDataProviderException
 * unchanged. Any other exception is logged, then rethrown as it is if the helper deems it a system
 * exception, or wrapped otherwise.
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
	public sealed class KisBranchDataReader : IDisposable
	{
		/// <summary>
		/// Created once by Open and released and nulled by Dispose; all reads go through this
		/// instance.
		/// </summary>
		private FieldExchangeDataProvider fieldExchange;

		private IDmsDataMappingService dataMappingService;

		/// <summary>
		/// Cached record count; null means not yet asked. SetFilter overwrites it, and GetCount
		/// fills it only when empty.
		/// </summary>
		private long? count;

		private bool disposed;

		/// <summary>
		/// Resolves the mapping service lazily and keeps it for the reader's lifetime.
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
		/// Connecting in the constructor leaves the reader ready for SetFilter or GetFirst; a
		/// connect failure propagates without logging or wrapping.
		/// </summary>
		public KisBranchDataReader()
		{
			Open();
		}

		public void SetFilter(int companyId)
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisBranchDataReaderModule.SetFilter, null, Namespace.TraceCategory, this))
			{
				try
				{
					// The filter text is the literal prefix plus the id, e.g. companyId 7 becomes
					// "Untid;7".
					string text = string.Format("{0}{1}", "Untid;", companyId);
					int returnCode = fieldExchange.Filter(text);
					// A non-zero code is raised at once as the reader's own exception type, which
					// the first catch passes through untouched.
					if (returnCode != 0)
					{
						throw new DmsDataProviderException("Error: KisBranchDataReader:SetFilter not succeed. Filter: " + text + " ReturnCode: " + returnCode);
					}
					// Refreshes the cache so that a later GetCount returns the filtered total, not
					// a count from before the filter.
					count = fieldExchange.Count();
				}
				catch (DmsDataProviderException)
				{
					throw;
				}
				catch (Exception ex)
				{
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisBranchDataReaderModule.SetFilter, Namespace.TraceCategory, ex);
					// The helper decides which exceptions keep their type; all the rest are
					// wrapped together with the company id.
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw new DmsDataProviderException("Error while assign guids for zmsd-clients. companyId: " + companyId, ex);
				}
			}
		}

		public long GetCount()
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisBranchDataReaderModule.GetCount, null, Namespace.TraceCategory, this))
			{
				try
				{
					// Asks the provider only while nothing is cached; afterwards the stored value
					// is returned without a provider call.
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
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisBranchDataReaderModule.GetCount, Namespace.TraceCategory, ex);
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw new DmsDataProviderException("Error while get count.", ex);
				}
			}
		}

		public IBranch GetFirst()
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisBranchDataReaderModule.GetFirst, null, Namespace.TraceCategory, this))
			{
				try
				{
					// Makes sure the count is cached before the cursor moves; the returned value
					// is not used.
					GetCount();
					// Only a provider result of 4 gives null; every other result maps the record
					// now under the cursor.
					if (fieldExchange.GetFirst() != 4)
					{
						return CreateBranchFromFieldExchange();
					}
					return null;
				}
				catch (DmsDataProviderException)
				{
					throw;
				}
				catch (Exception ex)
				{
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisBranchDataReaderModule.GetFirst, Namespace.TraceCategory, ex);
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw new DmsDataProviderException("Error while get first.", ex);
				}
			}
		}

		public IBranch GetNext()
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisBranchDataReaderModule.GetNext, null, Namespace.TraceCategory, this))
			{
				try
				{
					// Moves on from wherever the provider's cursor stands, using the same
					// 4-means-null rule as GetFirst.
					if (fieldExchange.GetNext() != 4)
					{
						return CreateBranchFromFieldExchange();
					}
					return null;
				}
				catch (DmsDataProviderException)
				{
					throw;
				}
				catch (Exception ex)
				{
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisBranchDataReaderModule.GetNext, Namespace.TraceCategory, ex);
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw new DmsDataProviderException("Error while get next.", ex);
				}
			}
		}

		/// <summary>
		/// Delegates to the provider for the current record, passing errorAsException and
		/// trimWhiteSpace through unchanged.
		/// </summary>
		public bool GetTextValue(string feldName, bool errorAsException, bool trimWhiteSpace, out string textValue)
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisBranchDataReaderModule.GetTextValue, null, Namespace.TraceCategory, this))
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
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisBranchDataReaderModule.GetTextValue, Namespace.TraceCategory, ex);
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw new DmsDataProviderException("Error while get textvalue. fieldname: " + feldName, ex);
				}
			}
		}

		/// <summary>
		/// Same pattern as GetTextValue for integer fields; the nullable out value comes straight
		/// from the provider.
		/// </summary>
		public bool GetIntValue(string feldName, bool errorAsException, out int? intValue)
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisBranchDataReaderModule.GetIntValue, null, Namespace.TraceCategory, this))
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
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisBranchDataReaderModule.GetIntValue, Namespace.TraceCategory, ex);
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw new DmsDataProviderException("Error while get intValue. fieldname: " + feldName, ex);
				}
			}
		}

		private void Open()
		{
			// Guards against a second connection if Open is reached with a live provider.
			if (fieldExchange != null)
			{
				return;
			}
			fieldExchange = new FieldExchangeDataProvider();
			try
			{
				fieldExchange.ConnectAndLogin("TORDEREL.FieldExchange.KISNiederlassung");
			}
			catch
			{
				fieldExchange.Dispose();
				fieldExchange = null;
				throw;
			}
		}

		private IBranch CreateBranchFromFieldExchange()
		{
			// The reader itself is handed to the mapping service, so mapping must happen while the
			// wanted record is current.
			return DataMappingService.MapToDto<IBranch, KisBranchDataReader>(this);
		}

		/// <summary>
		/// Frees the provider once. disposed becomes true only on the disposing path, which is the
		/// path the public Dispose takes.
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

		public void Dispose()
		{
			// Repeated calls are harmless, since the flag set on the first call skips the body.
			Dispose(disposing: true);
		}
	}
}
