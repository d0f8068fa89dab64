/*
 * Implements INoteDialogService on top of a legacy COM note dialog, which is created from its
 * ProgId via DmsServiceProvider on first use and held until disposed. Callers start with Init,
 * then use the setters for title, subject, document number and text, then ShowNotiz, and read
 * NoteText afterwards. Each call forwards its arguments by ref and runs inside a recorder scope.
 * Init and Dispose release the COM instance with FinalReleaseComObject, so the next access creates
 * a fresh one.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

// ReSharper disable GCSuppressFinalizeForTypeWithoutDestructor

namespace Torderel.PeldeRel.Shared.Interop.Adapter.ServiceFacades
{
	/// <summary>
	/// COM wrapper for NoteDialog service.
	/// </summary>
	[DmsServiceAttribute(typeof(INoteDialogService))]
	public sealed class NoteDialogComWrapperService : INoteDialogService, IDisposable
	{
		#region Private members

		/// <summary>
		/// ProgId of COM-componeent.
		/// </summary>
		private const string ProgIdNoteDialog = "TorriRio.CNotiz";

		private TorriRio.CNotiz _noteDialog;

		#endregion

		#region INoteDialogService implementation

		public string NoteText
		{
			get
			{
				string result = null;
				// Reading NoteText never creates the dialog: with no instance yet it returns null
				// instead of starting the COM server.
				if (_noteDialog != null)
				{
					using (DmsRecorder.RecordScope(Reasons.Infrastructure, OpCodes.LegacyNotizModule.NoteText))
					{
						NoteDialog.GetNotizText(ref result);
					}
				}
				return result;
			}
		}

		public bool Init(string bemerkung, string dateTimeStamp, NoteDialogMode mode)
		{
			bool result;
			// The enum is narrowed to a short local because the COM method takes the mode as a
			// short by reference.
			short modeValue = (short)mode;
			using (DmsRecorder.RecordScope(Reasons.Infrastructure, OpCodes.LegacyNotizModule.Init))
			{
				// Releasing any earlier instance first means Init always runs on a newly created
				// COM object.
				if (_noteDialog != null)
				{
					// Dialog already open: so close it.
					Dispose();
				}
				result = NoteDialog.Init(ref bemerkung, ref dateTimeStamp, ref modeValue);
			}
			return result;
		}

		public void SetTitle(string title)
		{
			using (DmsRecorder.RecordScope(Reasons.Infrastructure, OpCodes.LegacyNotizModule.SetTitle))
			{
				NoteDialog.SetTitle(ref title);
			}
		}

		public void SetBetreff(string subject)
		{
			using (DmsRecorder.RecordScope(Reasons.Infrastructure, OpCodes.LegacyNotizModule.SetBetreff))
			{
				NoteDialog.SetBetreff(ref subject);
			}
		}

		public void SetDokNr(string documentNumber)
		{
			using (DmsRecorder.RecordScope(Reasons.Infrastructure, OpCodes.LegacyNotizModule.SetDokNr))
			{
				NoteDialog.SetDokNr(ref documentNumber);
			}
		}

		public void SetNotizText(string noteText)
		{
			using (DmsRecorder.RecordScope(Reasons.Infrastructure, OpCodes.LegacyNotizModule.SetNotizText))
			{
				NoteDialog.SetNotizText(ref noteText);
			}
		}

		public NoteDialogResult ShowNotiz(bool showModal)
		{
			NoteDialogResult result;
			short resultValue = 0;

			using (var scope = DmsRecorder.RecordScope(Reasons.Infrastructure, OpCodes.LegacyNotizModule.ShowNotiz))
			{
				// The flag is boxed into an object local because the COM method takes it as a
				// by-ref object.
				object value = showModal;
				NoteDialog.ShowNotiz(ref value);
				NoteDialog.GetResult(ref resultValue);
				// The short code is cast straight to NoteDialogResult, so an unknown code yields
				// an unnamed enum value rather than an exception.
				result = (NoteDialogResult)resultValue;

				scope.RecordInformation("DialogResult = {0}", result.ToString());
			}

			return result;
		}

		public void Dispose()
		{
			using (DmsRecorder.RecordScope(Reasons.Infrastructure, OpCodes.LegacyNotizModule.Dispose))
			{
				Dispose(true);
			}
		}

		#endregion

		private TorriRio.CNotiz NoteDialog
		{
			get
			{
				if (_noteDialog == null)
				{
					_noteDialog =
						(TorriRio.CNotiz)DmsServiceProvider.GetLegacyComServerInstance(ProgIdNoteDialog);
				}
				return _noteDialog;
			}
		}

		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Release slim-server instance.
				try
				{
					// FinalReleaseComObject drops every runtime-callable-wrapper reference at
					// once. Clearing the field then makes the NoteDialog getter create a new
					// instance on its next use.
					if (_noteDialog != null && Marshal.IsComObject(_noteDialog))
					{
						Marshal.FinalReleaseComObject(_noteDialog);
						_noteDialog = null;
					}
				}
				catch (Exception ex)
				{
					// Only DmsInfrastructureException passes through unchanged; every other
					// non-system error is logged and then wrapped in one.
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					DmsRecorder.RecordError(OpCodes.LegacyNotizModule.Dispose, ex);
					if (DmsExceptionHelper.IsOfType<DmsInfrastructureException>(ex))
					{
						throw;
					}
					throw new DmsInfrastructureException("Error in Dispose -> see inner-exception", ex);
				}
			}
		}
	}
}
