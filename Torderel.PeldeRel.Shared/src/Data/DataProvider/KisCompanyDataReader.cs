/*
 * Reads company records from a field-exchange provider and maps each one into an ICompany through
 * the shared mapping service. Unlike the branch and cost-centre readers it has no filter, so the
 * count and the walk cover every record the source returns. The constructor connects, GetFirst
 * caches the count and positions the first record, and GetNext advances until null. The mapping
 * service gets the reader itself and so reads the current record. Public calls trace a scope,
 * rethrow DmsDataProviderException unchanged, and log other failures before rethrowing system
 * exceptions or wrapping the rest.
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
	public sealed class KisCompanyDataReader : IDisposable
	{
		/// <summary>
		/// Provider connection owned by this reader; set once by Open and released by Dispose.
		/// </summary>
		private FieldExchangeDataProvider fieldExchange;

		private IDmsDataMappingService dataMappingService;

		/// <summary>
		/// Holds the count after the first GetCount; with no filter method it is never refreshed,
		/// so later calls reuse it.
		/// </summary>
		private long? count;

		private bool disposed;

		/// <summary>
		/// The mapping service is resolved only when the first record is mapped, then reused.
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
		/// The connection is made immediately; a connect failure surfaces from the constructor
		/// without logging or wrapping.
		/// </summary>
		public KisCompanyDataReader()
		{
			Open();
		}

		public long GetCount()
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisCompanyDataReaderModule.GetCount, null, Namespace.TraceCategory, this))
			{
				try
				{
					// The provider is queried once; every later call returns the cached number.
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
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisCompanyDataReaderModule.GetCount, Namespace.TraceCategory, ex);
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw new DmsDataProviderException("Error while get count.", ex);
				}
			}
		}

		public ICompany GetFirst()
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisCompanyDataReaderModule.GetFirst, null, Namespace.TraceCategory, this))
			{
				try
				{
					// Fills the count cache ahead of the first read; the value itself is ignored
					// here.
					GetCount();
					// A result of 4 returns null; any other result maps the current record.
					if (fieldExchange.GetFirst() != 4)
					{
						return CreateCompanyFromFieldExchange();
					}
					return null;
				}
				catch (DmsDataProviderException)
				{
					throw;
				}
				catch (Exception ex)
				{
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisCompanyDataReaderModule.GetFirst, Namespace.TraceCategory, ex);
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw new DmsDataProviderException("Error while get first.", ex);
				}
			}
		}

		public ICompany GetNext()
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisCompanyDataReaderModule.GetNext, null, Namespace.TraceCategory, this))
			{
				try
				{
					// Steps from the provider's current position; 4 again means null, ending the
					// walk.
					if (fieldExchange.GetNext() != 4)
					{
						return CreateCompanyFromFieldExchange();
					}
					return null;
				}
				catch (DmsDataProviderException)
				{
					throw;
				}
				catch (Exception ex)
				{
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisCompanyDataReaderModule.GetNext, Namespace.TraceCategory, ex);
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw new DmsDataProviderException("Error while get next.", ex);
				}
			}
		}

		/// <summary>
		/// Reads a text field from the current record, with both flags handed to the provider
		/// unchanged.
		/// </summary>
		public bool GetTextValue(string feldName, bool errorAsException, bool trimWhiteSpace, out string textValue)
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisCompanyDataReaderModule.GetTextValue, null, Namespace.TraceCategory, this))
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
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisCompanyDataReaderModule.GetTextValue, Namespace.TraceCategory, ex);
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw new DmsDataProviderException("Error while get textValue. fieldname: " + feldName, ex);
				}
			}
		}

		/// <summary>
		/// Integer version of GetTextValue; the provider sets the nullable out value and the return
		/// flag.
		/// </summary>
		public bool GetIntValue(string feldName, bool errorAsException, out int? intValue)
		{
			using (DmsRecorder.RecordScope(Reasons.RestApi, OpCodes.KisCompanyDataReaderModule.GetIntValue, null, Namespace.TraceCategory, this))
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
					DmsRecorder.RecordError(Reasons.Error, OpCodes.KisCompanyDataReaderModule.GetIntValue, Namespace.TraceCategory, ex);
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
			// Keeps Open from creating a second provider when one already exists.
			if (fieldExchange != null)
			{
				return;
			}
			fieldExchange = new FieldExchangeDataProvider();
			try
			{
				fieldExchange.ConnectAndLogin("TORDEREL.FieldExchange.KISUnternehmen");
			}
			catch
			{
				fieldExchange.Dispose();
				fieldExchange = null;
				throw;
			}
		}

		private ICompany CreateCompanyFromFieldExchange()
		{
			// Mapping receives this reader, so its result depends on the record last positioned by
			// GetFirst or GetNext.
			return DataMappingService.MapToDto<ICompany, KisCompanyDataReader>(this);
		}

		/// <summary>
		/// Releases and nulls the provider. Because Dispose passes true, the flag is set and later
		/// calls skip this body.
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
			Dispose(disposing: true);
		}
	}
}
