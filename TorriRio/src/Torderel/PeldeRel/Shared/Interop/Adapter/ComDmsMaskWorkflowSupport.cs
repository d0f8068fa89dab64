/*
 * Clears a mask for COM callers by resynchronizing the mask's state by its window handle through
 * IMaskSynchronizerService. ClearMask wraps that step so that only exceptions DmsExceptionHelper
 * treats as system exceptions reach the caller. All others, including the ArgumentNullException
 * for a null mask, are logged under ClearMask and swallowed.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Saperion.Presentation;

// ReSharper disable GCSuppressFinalizeForTypeWithoutDestructor

namespace Torderel.PeldeRel.Shared.Interop.Adapter
{
	/// <summary>
	/// COM-interface for mask support around DMS workflows.
	/// </summary>
	[System.Runtime.InteropServices.ProgId("Torderel.PeldeRel.DmsMaskWorkflowSupport")]
	[System.Runtime.InteropServices.Guid(DmsGuids.ComDmsMaskWorkflowSupport)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public sealed class ComDmsMaskWorkflowSupport : IComDmsMaskWorkflowSupport
	{
		#region IComDmsMaskWorkflowSupport Members

		public void ClearMask([In, MarshalAs(UnmanagedType.IDispatch)] object saperionMask, int hwndChildControl)
		{
			try
			{
				SynchronizeMaskState(saperionMask, hwndChildControl);
			}
			catch (Exception ex)
			{
				if (DmsExceptionHelper.IsSystemException(ex))
				{
					throw;
				}
				// all other exceptions are annoying but NOT fatal
				DmsRecorder.RecordError(OpCodes.LegacyInfrastructureModule.ClearMask, ex);
			}
		}

		#endregion

		/// <summary>
		/// Synchronizes masks' state by their associated Handle.
		/// </summary>
		private void SynchronizeMaskState(object saperionMask, int hwndChildControl)
		{
			// Checked before the scope opens, so a null mask leaves no SynchronizeMaskState scope
			// entry, only the error that ClearMask records.
			if (saperionMask == null)
			{
				throw new ArgumentNullException("saperionMask", "NO saperionMask given!");
			}

			using (var scope = DmsRecorder.RecordScope(Reasons.Infrastructure,
													   OpCodes.LegacyInfrastructureModule.SynchronizeMaskState,
													   hwndChildControl.ToString(CultureInfo.CurrentCulture)))
			{
				var maskSynchronizer = DmsServiceProvider.GetService<IMaskSynchronizerService>();
				if (maskSynchronizer != null)
				{
					maskSynchronizer.SynchronizeMaskStateByWindowHandle(saperionMask, hwndChildControl);
					scope.RecordInformation("sync DONE");
				}
				else
				{
					// A missing synchronizer is not an error: the call completes and ClearMask
					// returns normally.
					scope.RecordInformation("NO synchronizer-service!");
				}
			}
		}
	}
}
