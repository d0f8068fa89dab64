/*
 * Exposes lookups by client number, year number and register number to COM callers, and forwards
 * each one to an IDdmaMasterDataTransferService. That service is fetched from DmsServiceProvider
 * on first use and kept in a field. Every lookup opens a recorder scope, logs its input, and
 * stores the boolean outcome as the scope's return value. When the service cannot be obtained, a
 * lookup answers false instead of throwing. The field stays null in that case, so the next call
 * tries the fetch again.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.MasterDataTransfer;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.Shared.Interop.Adapter
{
	/// <summary>
	/// COM-interface for DDMA Stammdaten Transfer Service.
	/// </summary>
	[ProgId("Torderel.PeldeRel.DdmaMasterDataTransferService")]
	[Guid(DmsGuids.ComDdmaMasterDataTransferService)]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	public class ComDdmaMasterDataTransferService : IComDdmaMasterDataTransferService
	{
		/// <summary>
		/// Caching of IDdmaMasterDataTransferService
		/// </summary>
		private IDdmaMasterDataTransferService _ddmaMasterDataTransferService;

		/// <summary>
		/// Request of IDdmaMasterDataTransferService.
		/// </summary>
		private IDdmaMasterDataTransferService GetDdmaMasterDataTransferService()
		{
			// The first non-null service is cached for the life of this instance. A null result is
			// not kept, so each later call asks the provider again and logs the error again until
			// a service is returned.
			if (_ddmaMasterDataTransferService == null)
			{
				_ddmaMasterDataTransferService = DmsServiceProvider.GetService<IDdmaMasterDataTransferService>();
				if (_ddmaMasterDataTransferService == null)
				{
					// This is logged on every failed fetch and never thrown; callers only see the
					// null return.
					DmsRecorder.RecordError(OpCodes.ComDdmaMasterDataTransferServiceModule.GetDdmaMasterDataTransferService,
											"IDdmaMasterDataTransferService == NULL! NukoLogin canceled?");
				}
			}

			return _ddmaMasterDataTransferService;
		}

		/// <summary>
		/// Stammdaten-Abruf
		/// </summary>
		/// <param name="clientNumber">Mandantennummer</param>
		public bool GetClient(string clientNumber)
		{
			using (var scope = DmsRecorder.RecordScope(Reasons.Invocation,
													   OpCodes.ComDdmaMasterDataTransferServiceModule.GetClient))
			{
				// Exceptions from the service are rethrown to the COM caller unchanged, and the
				// using block still disposes the scope on the way out.
				try
				{
					scope.RecordInformation("ClientIdentifier: {0}", clientNumber);

					var ddmaMasterDataTransferService = GetDdmaMasterDataTransferService();
					// A missing service reaches the COM caller as false, the same value a failed
					// lookup gives, so the two cases look identical from outside.
					if (ddmaMasterDataTransferService == null)
					{
						scope.SetScopeReturnValue(false);
						return false;
					}

					var result = ddmaMasterDataTransferService.GetClient(clientNumber);
					scope.SetScopeReturnValue(result);
					return result;
				}
				catch (Exception ex)
				{
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw;
				}
			}
		}

		/// <summary>
		/// Sachgebietsabruf
		/// </summary>
		/// <param name="yearNumber">Jahr-Sachgebiet</param>
		public bool GetOrder(string yearNumber)
		{
			using (var scope = DmsRecorder.RecordScope(Reasons.Invocation,
													   OpCodes.ComDdmaMasterDataTransferServiceModule.GetOrder))
			{
				try
				{
					scope.RecordInformation("YearNumber: {0}", yearNumber);
					
					// Same sequence as GetClient: log the input, resolve the cached service, and
					// answer false if it is missing.
					var ddmaMasterDataTransferService = GetDdmaMasterDataTransferService();
					if (ddmaMasterDataTransferService == null)
					{
						scope.SetScopeReturnValue(false);
						return false;
					}

					var result = ddmaMasterDataTransferService.GetOrder(yearNumber);
					scope.SetScopeReturnValue(result);
					return result;
				}
				catch (Exception ex)
				{
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw;
				}
			}
		}

		/// <summary>
		/// Aktenabruf
		/// </summary>
		/// <param name="registerNumber">Register</param>
		public bool GetCaseFile(string registerNumber)
		{
			using (var scope = DmsRecorder.RecordScope(Reasons.Invocation,
														OpCodes.ComDdmaMasterDataTransferServiceModule.GetCaseFile))
			{
				try
				{
					scope.RecordInformation("RegisterNumber: {0}", registerNumber);
					
					// Same sequence as GetClient, keyed by register number.
					var ddmaMasterDataTransferService = GetDdmaMasterDataTransferService();
					if (ddmaMasterDataTransferService == null)
					{
						scope.SetScopeReturnValue(false);
						return false;
					}

					var result = ddmaMasterDataTransferService.GetCaseFile(registerNumber);
					scope.SetScopeReturnValue(result);
					return result;
				}
				catch (Exception ex)
				{
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					throw;
				}
			}
		}
	}
}
