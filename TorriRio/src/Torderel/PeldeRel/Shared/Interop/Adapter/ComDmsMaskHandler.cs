/*
 * Receives the legacy mask object, the child control's window handle and a window title from COM.
 * It hands them to the IDmsMaskHandler service and then brings the mask's attribute state up to
 * date through IMaskSynchronizerService. SynchronizeMask performs only the second step, keyed by
 * the active control number instead of a window handle. Missing services are skipped without
 * logging an error, so both calls return without effect when the provider supplies nothing.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Presentation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Saperion.Presentation;

// ReSharper disable GCSuppressFinalizeForTypeWithoutDestructor

namespace Torderel.PeldeRel.Shared.Interop.Adapter
{
	/// <summary>
	/// COM-interface for DMS-MaskHandler.
	/// </summary>
	[ProgId("Torderel.PeldeRel.DmsMaskHandler")]
	[Guid(DmsGuids.ComDmsMaskHandler)]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	public sealed class ComDmsMaskHandler : IComDmsMaskHandler
	{
		#region IComDmsMaskHandler Members

		public void Init([In, MarshalAs(UnmanagedType.IDispatch)] object saperionMask,
						 int hwndChildControl,
						 string windowTitle)
		{
			// The handle is logged as eight uppercase hex digits; for example, 1234 becomes
			// 000004D2.
			using (DmsRecorder.RecordScope(Reasons.Invocation,
										   OpCodes.LegacyInfrastructureModule.Init,
										   "{0:X8} | {1}",
										   hwndChildControl,
										   windowTitle))
			{
				var maskHandler = DmsServiceProvider.GetService<IDmsMaskHandler>();
				if (maskHandler != null)
				{
					maskHandler.Init(saperionMask, hwndChildControl, windowTitle);

					// get real state of mask-attributes
					var maskSynchronizer = DmsServiceProvider.GetService<IMaskSynchronizerService>();
					// Synchronizing happens only after the mask handler was found and initialised;
					// without the handler no sync is attempted.
					if (maskSynchronizer != null)
					{
						maskSynchronizer.SynchronizeMaskStateByWindowHandle(saperionMask, hwndChildControl);
					}
				}
			}
		}

		public void SynchronizeMask([In, MarshalAs(UnmanagedType.IDispatch)] object saperionMask, int lActControlNr)
		{
			using (DmsRecorder.RecordScope(Reasons.Invocation,
										   OpCodes.LegacyInfrastructureModule.SynchronizeMask,
										   "{0:X8}",
										   lActControlNr))
			{
				var maskSynchronizer = DmsServiceProvider.GetService<IMaskSynchronizerService>();
				if (maskSynchronizer != null)
				{
					maskSynchronizer.SynchronizeMaskState(saperionMask, lActControlNr);
				}
			}
		}

		#endregion
	}
}
