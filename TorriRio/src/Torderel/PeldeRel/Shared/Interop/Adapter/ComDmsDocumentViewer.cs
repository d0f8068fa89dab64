/*
 * Lets COM callers show a document, ask whether the viewer is running, and close it, all by
 * delegating to an IDocumentViewerOrchestrationService fetched lazily from DmsServiceProvider.
 * Each call first checks a process-wide cached flag, filled from DmsConfigDb, that says whether
 * the orchestration component is installed. The service is touched only when the flag is set;
 * otherwise the call just records that no service exists. RequestShowDocument differs from
 * ShowDocument only in that its check is explicit, so a missing component also shows the user a
 * message box. CreateWindow and getViewer do nothing beyond satisfying the interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.Shared.Interop.Adapter
{
	/// <summary>
	/// COM-interface for DMS-document-viewer.
	/// </summary>
	[ProgId("Torderel.PeldeRel.DmsDocumentViewer")]
	[Guid(DmsGuids.ComDmsDocumentViewer)]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	public sealed class ComDmsDocumentViewer : IComDmsDocumentViewer
	{
		#region IComDmsDocumentViewer implementation

		public void ShowDocument(string documentId)
		{
			using (var scope = DmsRecorder.RecordScope(Reasons.Invocation,
													   OpCodes.DocumentViewerModule.ShowDocument,
													   documentId))
			{
				// Passing false keeps this call silent toward the user when the component is
				// missing; only the recorder notes it.
				if (IsOrchestrationServiceAvailable(false))
				{
					DocumentOrchestrator.ShowDocument(documentId);
					scope.RecordInformation("document {0} shown", documentId);
				}
				else
				{
					scope.RecordInformation("NO orchestration-service");
				}
			}
		}

		public void CreateWindow()
		{
			// NULL-OP
		}

		public bool isViewerStarted()
		{
			// Stays false when the component is missing, so callers cannot tell "not installed"
			// apart from "not started".
			var viewerState = false;

			using (var scope = DmsRecorder.RecordScope(Reasons.Invocation,
													   OpCodes.DocumentViewerModule.IsViewerStarted))
			{
				if (IsOrchestrationServiceAvailable(false))
				{
					viewerState = DocumentOrchestrator.ViewerStarted;
					scope.SetScopeReturnValue(viewerState.ToString());
				}
				else
				{
					scope.RecordInformation("NO orchestration-service");
				}
			}

			return viewerState;
		}

		public Panel getViewer()
		{
			// No panel is ever handed out; every caller receives null.
			return null;
		}

		public void CloseViewer()
		{
			using (var scope = DmsRecorder.RecordScope(Reasons.Invocation,
													   OpCodes.DocumentViewerModule.CloseViewer))
			{
				if (IsOrchestrationServiceAvailable(false))
				{
					DocumentOrchestrator.CloseViewer();
					scope.RecordInformation("document-viewer closed!");
				}
				else
				{
					scope.RecordInformation("NO orchestration-service");
				}
			}
		}

		#endregion

		#region Torderel-classic-only

		/// <summary>
		/// TORDEREL-classic-only
		/// </summary>
		public void RequestShowDocument(string documentId)
		{
			using (var scope = DmsRecorder.RecordScope(Reasons.Invocation,
													   OpCodes.DocumentViewerModule.RequestShowDocument,
													   documentId))
			{
				// Passing true makes the availability check show the information box when the
				// component is missing.
				if (IsOrchestrationServiceAvailable(true))
				{
					DocumentOrchestrator.ShowDocument(documentId);
					scope.RecordInformation("document {0} shown", documentId);
				}
				else
				{
					scope.RecordInformation("NO orchestration-service");
				}
			}
		}

		#endregion

		/// <summary>
		/// Caching of <see cref="IDocumentViewerOrchestrationService" />
		/// </summary>
		private IDocumentViewerOrchestrationService _documentOrchestrator;

		/// <summary>
		/// Get's <see cref="IDocumentViewerOrchestrationService" /> instance from ServicePool.
		/// </summary>
		private IDocumentViewerOrchestrationService DocumentOrchestrator
		{
			get
			{
				// This cache is per instance, unlike the static availability flag, and a null
				// result is not stored, so the provider is asked again on the next access.
				if (_documentOrchestrator == null)
				{
					_documentOrchestrator = DmsServiceProvider.GetService<IDocumentViewerOrchestrationService>();
				}

				return _documentOrchestrator;
			}
		}

		/// <summary>
		/// Caching of 'orchestration-service installed'
		/// </summary>
		private static bool? _orchestrationServiceAvailable;

		/// <summary>
		/// Determines whether the orchestration-service is installed.
		/// </summary>
		/// <param name="explicitRequest">
		/// OPTIONAL:
		/// if ('explicitRequest' == TRUE) show user information if ('orchestration-service' NOT available);
		/// </param>
		/// <returns>If TRUE the orchestration-service IS AVAILABLE else there is NO orchestration-service.</returns>
		private static bool IsOrchestrationServiceAvailable(bool explicitRequest)
		{
			var retVal = false;

			// The flag is static, so DmsConfigDb is queried once per process, whether the query
			// succeeds or throws. After that, every instance reuses the stored answer.
			if (_orchestrationServiceAvailable == null)
			{
				try
				{
					_orchestrationServiceAvailable =
						DmsConfigDb.IsComponentInstalled(DmsComponentId.DmsOrchestrationService);
					retVal = _orchestrationServiceAvailable.Value;
				}
				catch (Exception ex)
				{
					// Any failure of the installation query is logged once and stored as false, so
					// later calls skip the query and also report no service.
					DmsRecorder.RecordError(OpCodes.DocumentViewerModule.OrchestrationServiceAvailable, ex);
					// unexpected error means: 'NO orchestration-service available'
					_orchestrationServiceAvailable = false;
				}
			}
			else
			{
				retVal = _orchestrationServiceAvailable.Value;
			}


			// The box appears on every explicit request while the component is missing, not just
			// the first, because it depends on retVal and not on whether the cache was just
			// filled.
			if (!retVal && explicitRequest)
			{
				MessageBox.Show(
								"Das Programm 'Dokumenten-Viewer' ist ein Bestandteil der TORDEREL Arbeitsplatz-Installation.\n" +
								"Diese steht auf der Server-Plattform nicht oder nicht in vollem Umfang zur Verf\u00fcgung.\n\n" +
								"Aus diesem Grund ist das Programm 'Dokumenten-Viewer' in dieser Umgebung nicht verf\u00fcgbar.",
								"PELDEREL classic",
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);
			}

			return retVal;
		}
	}
}
