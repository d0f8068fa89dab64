/*
 * Turns an exception from the master-data transfer into a log entry, a user message or a process
 * exit. HandleException records the error and then tries fixed cases in order: access denied exits
 * with -1, a security exception with -2, a data-provider exception shows and logs its own message,
 * and a COM or unauthorized-access error whose text names a particular class ID or server start
 * failure shows DMS90010 and exits with -3. Any other exception gets an info dialog when a user is
 * present, or is sent silently as an error report when not. Init sets the title and root work item
 * that serve as fallbacks.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Diagnostics.Exceptions;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.EventModel;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.Security;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.WorkItemModel.Services;
using Torderel.Framework.PresentationModel.Workspaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions.MasterDataTransfer
{
	public static class DmsMasterDataTransferUnhandledExceptionHandler
	{
		/// <summary>
		/// Default title, replaced through Init or the setter; used for every info dialog and for
		/// the MessageBox shown when a message id is unknown.
		/// </summary>
		private static string _exceptionFormTitle = "PELDEREL classic Stammdatenübernahme";

		private static IMessageManager? _messageManager;

		/// <summary>
		/// Fallback when callers pass no work item; ignored wherever its status is Terminating.
		/// </summary>
		private static WorkItem? _rootWorkItem;

		public static string ExceptionFormTitle
		{
			get
			{
				return _exceptionFormTitle;
			}
			set
			{
				_exceptionFormTitle = value;
			}
		}

		/// <summary>
		/// No value is assigned in this class, so it stays null unless a caller sets it.
		/// </summary>
		public static Icon ExceptionFormIcon
		{
			get;
			set;
		}

		public static IMessageManager? MessageManager
		{
			get
			{
				return _messageManager;
			}
			set
			{
				_messageManager = value;
			}
		}

		public static WorkItem? RootWorkItem
		{
			get
			{
				return _rootWorkItem;
			}
			set
			{
				_rootWorkItem = value;
			}
		}

		/// <summary>
		/// Call once at start-up, before any exception is handled; until then the title is the
		/// default and the root work item fallback is null.
		/// </summary>
		public static void Init(IMessageManager messManager, string formTitle, WorkItem theRootWorkItem)
		{
			_messageManager = messManager;
			_exceptionFormTitle = formTitle;
			_rootWorkItem = theRootWorkItem;
		}

		/// <summary>
		/// Tests only the exception itself and not its inner exceptions, unlike the FindException
		/// search used by the handling paths.
		/// </summary>
		public static bool IsDmsException(Exception exception)
		{
			if (exception is DmsBaseException || exception is DmsDataProviderException)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A null exception is ignored. The private overload returns true for every non-null
		/// exception, so successful stays false only if recording or handling throws; then a dialog
		/// is shown for that secondary exception, and the finally block shows a second one for the
		/// original.
		/// </summary>
		public static void HandleException(Exception ex, Form? parentForm, UIWorkItem? workItem, OPCode opCode, string traceCategory)
		{
			if (ex == null)
			{
				return;
			}
			// Stays empty on every path through this method.
			string exceptionAppendix = string.Empty;
			bool successful = false;
			try
			{
				DmsRecorder.RecordError(Reasons.Exception, opCode, traceCategory, ex);
				successful = HandleException(ex, parentForm, workItem, exceptionAppendix, opCode, traceCategory);
			}
			catch (Exception handlerException)
			{
				ShowExceptionInfoDialog(parentForm, workItem, handlerException, string.Empty, opCode, traceCategory);
			}
			finally
			{
				if (!successful)
				{
					ShowExceptionInfoDialog(parentForm, workItem, ex, exceptionAppendix, opCode, traceCategory);
				}
			}
		}

		/// <summary>
		/// Builds display text, preferring the message object carried by a data-provider exception
		/// anywhere in the chain and otherwise using the outer exception's Message.
		/// </summary>
		public static string GetMessage(WorkItem? workItem, Exception? exception, bool includeMessageId)
		{
			if (exception == null)
			{
				return string.Empty;
			}
			if (workItem == null)
			{
				workItem = RootWorkItem;
			}
			// A work item being torn down is dropped, so the message lookup gets null instead.
			if (workItem != null && workItem.Status == WorkItemStatus.Terminating)
			{
				workItem = null;
			}
			string result = string.Empty;
			if (FindException(exception, typeof(DmsDataProviderException)) is DmsDataProviderException ex)
			{
				IMessageObject? containedMessageObject = ex.GetContainedMessageObject(workItem, throwException: false);
				if (containedMessageObject != null)
				{
					if (includeMessageId)
					{
						// With id DMS90010 and text T the result is "DMS90010 ", a line break,
						// then T.
						result = string.Format(CultureInfo.CurrentUICulture, "{0} {1}{2}", containedMessageObject.MessageId, Environment.NewLine, containedMessageObject.FormattedTextWithReplacedParameters);
					}
					else
					{
						result = containedMessageObject.FormattedTextWithReplacedParameters;
					}
				}
			}
			// Also covers the case where the message object exists but its formatted text is
			// blank.
			if (string.IsNullOrWhiteSpace(result))
			{
				result = exception.Message;
			}
			return result;
		}

		/// <summary>
		/// Returns true for every non-null exception: anything the specific cases do not handle
		/// gets the info dialog here.
		/// </summary>
		private static bool HandleException(Exception ex, Form? parentForm, UIWorkItem? workItem, string exceptionAppendix, OPCode opCode, string traceCategory)
		{
			bool successful = false;
			if (ex != null)
			{
				successful = HandleException(workItem, ex, opCode, traceCategory);
				if (!successful)
				{
					ShowExceptionInfoDialog(parentForm, workItem, ex, exceptionAppendix, opCode, traceCategory);
					successful = true;
				}
			}
			return successful;
		}

		/// <summary>
		/// Order matters because FindException searches the whole chain: a chain holding both an
		/// access-denied and a security exception exits with -1. Each branch returns true even when
		/// ShutDown only logs and returns, so no dialog follows.
		/// </summary>
		private static bool HandleException(UIWorkItem? workItem, Exception ex, OPCode opCode, string traceCategory)
		{
			if (ex != null)
			{
				if (FindException(ex, typeof(ApplicationAccessDeniedException)) is ApplicationAccessDeniedException)
				{
					if (!Environment.UserInteractive)
					{
						DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, "Close MasterDataTransfer - Aufgabenplanung/ohne Oberfläche");
					}
					ShutDown(-1, opCode, traceCategory);
					return true;
				}
				if (FindException(ex, typeof(FrameworkSecurityException)) is FrameworkSecurityException)
				{
					if (!Environment.UserInteractive)
					{
						DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, "Close MasterDataTransfer - Aufgabenplanung/ohne Oberfläche");
					}
					ShutDown(-2, opCode, traceCategory);
					return true;
				}
				if (FindException(ex, typeof(DmsDataProviderException)) is DmsDataProviderException dataProviderException)
				{
					// The message box appears only with a user present, but the text is logged in
					// both modes.
					if (Environment.UserInteractive)
					{
						dataProviderException.ShowMessage(workItem, throwException: false);
					}
					IMessageObject? containedMessageObject = dataProviderException.GetContainedMessageObject(workItem, throwException: false);
					if (containedMessageObject != null && !string.IsNullOrWhiteSpace(containedMessageObject.TextWithReplacedParameters))
					{
						DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, containedMessageObject.TextWithReplacedParameters);
					}
					return true;
				}
				string errorMessage = string.Empty;
				// An UnauthorizedAccessException is looked at only when the chain holds no
				// COMException.
				if (FindException(ex, typeof(System.Runtime.InteropServices.COMException)) is System.Runtime.InteropServices.COMException comException)
				{
					errorMessage = comException.Message;
				}
				else if (FindException(ex, typeof(UnauthorizedAccessException)) is UnauthorizedAccessException accessException)
				{
					errorMessage = accessException.Message;
				}
				// Matches substrings of the exception message, so any wording that contains either
				// fragment triggers the -3 exit.
				if (!string.IsNullOrEmpty(errorMessage) && (errorMessage.Contains("CLSID {42A01000-7CD8-11CF-BF51-00AA0057893A}") || errorMessage.Contains("0x80080005 (CO_E_SERVER_EXEC_FAILURE)")))
				{
					try
					{
						ShowMessage(workItem, "DMS90010", opCode, traceCategory);
						string message = string.Format("Appendix: No access to saperion to get DMS-DB-Connection Environment.UserInteractive: {0}", Environment.UserInteractive);
						DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, message);
					}
					catch (Exception messageException)
					{
						DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, "Exception while handle dmsDataAccessException.");
						DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, messageException);
					}
					finally
					{
						// In finally so the process exit is attempted even when showing or logging
						// the message fails.
						ShutDown(-3, opCode, traceCategory);
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Hands the exception to the tracer as an error report including expensive details. Its
		/// only caller runs when no user is present, so GUI on send errors is always false in
		/// practice.
		/// </summary>
		private static void SendSilentToTorderel(Exception? ex, string exceptionReportAppendix, OPCode opCode, string traceCategory)
		{
			if (ex == null)
			{
				return;
			}
			try
			{
				bool allowGuiOnSendError = Environment.UserInteractive;
				Tracer.ForceDefaultExceptionTraceAndSend(new ExceptionTraceAndSendInformation
				{
					Exception = ex,
					AllowGuiOnSendError = allowGuiOnSendError,
					IncludeInformationNotToBeSent = false,
					ExceptionReportAppendix = exceptionReportAppendix,
					IncludeExpensiveInformation = true
				});
			}
			catch (Exception sendException)
			{
				// Failures of the send are logged and swallowed, so the handler never throws from
				// here.
				DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, "Exception in Tracer.ForceDefaultExceptionTraceAndSend ", exceptionReportAppendix);
				DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, sendException);
			}
		}

		/// <summary>
		/// Shows and logs a message from the catalogue by id; an empty id does nothing, and every
		/// exception is caught and logged.
		/// </summary>
		private static void ShowMessage(UIWorkItem? workItem, string? messageId, OPCode opCode, string traceCategory)
		{
			try
			{
				if (string.IsNullOrEmpty(messageId))
				{
					return;
				}
				// Returns null when no work item is given and no manager was set, and then nothing
				// is shown or logged.
				IMessageManager messageManager = GetMessageManager(workItem, ensureExists: false);
				if (messageManager == null)
				{
					return;
				}
				// ReturnNull makes a missing id take the else branch below instead of throwing.
				IMessageObject messageObject = messageManager.GetMessageObject(messageId, MessageNotFoundBehaviour.ReturnNull);
				if (messageObject != null)
				{
					if (Environment.UserInteractive)
					{
						messageManager.Show(workItem, messageObject);
					}
					DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, messageObject.TextWithReplacedParameters);
				}
				else
				{
					string text = "No message for id found: " + messageId;
					if (Environment.UserInteractive)
					{
						MessageBox.Show(text, _exceptionFormTitle);
					}
					DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, text);
				}
			}
			catch (Exception ex)
			{
				DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, "Exception in ShowMessage messagId: " + messageId);
				DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, ex);
			}
		}

		/// <summary>
		/// Looks in the given work item's services; without a work item the manager set through
		/// Init or the setter is used.
		/// </summary>
		private static IMessageManager? GetMessageManager(WorkItem? workItem, bool ensureExists)
		{
			if (workItem != null)
			{
				return workItem.Services.Get<IMessageManager>(ensureExists);
			}
			return _messageManager;
		}

		/// <summary>
		/// Picks the richest dialog available: with a live work item the dialog gets work item and
		/// appendix, otherwise only the exception; each with or without an owner form. Without a
		/// user the exception is sent silently instead.
		/// </summary>
		private static void ShowExceptionInfoDialog(Form? parentForm, UIWorkItem? uiWorkItem, Exception ex, string? exceptionAppendix, OPCode opCode, string traceCategory)
		{
			if (parentForm == null)
			{
				parentForm = GetParentForm(uiWorkItem);
			}
			WorkItem? workItem = uiWorkItem;
			if (uiWorkItem == null)
			{
				workItem = RootWorkItem;
			}
			if (Environment.UserInteractive)
			{
				if (workItem != null && workItem.Status != WorkItemStatus.Terminating)
				{
					if (parentForm != null)
					{
						ExceptionInfoDialog.Show(parentForm, ExceptionFormTitle, ExceptionFormIcon, workItem, exceptionAppendix, ex);
					}
					else
					{
						ExceptionInfoDialog.Show(ExceptionFormTitle, ExceptionFormIcon, workItem, exceptionAppendix, ex);
					}
				}
				else if (parentForm != null)
				{
					ExceptionInfoDialog.Show(parentForm, ExceptionFormTitle, ExceptionFormIcon, ex);
				}
				else
				{
					ExceptionInfoDialog.Show(ExceptionFormTitle, ExceptionFormIcon, ex);
				}
			}
			else
			{
				SendSilentToTorderel(ex, "ShowExceptionInfoDialog: Exception bei PELDEREL Stammdatenübernahme eingerichtet als Aufgabenplanung/ohne Oberfläche", opCode, traceCategory);
			}
		}

		/// <summary>
		/// Takes the shell workspace from the services, or else from the workspace named
		/// "ShellWorkspace", and uses its main window as owner.
		/// </summary>
		private static Form? GetParentForm(UIWorkItem? workItem)
		{
			Form form = null;
			if (workItem != null && ((WorkItem)workItem).Services != null && workItem.Workspaces != null)
			{
				IShellWorkspace shellWorkspace = ((WorkItem)workItem).Services.Get<IShellWorkspace>(false) ?? (workItem.Workspaces["ShellWorkspace"] as IShellWorkspace);
				if (shellWorkspace != null)
				{
					form = (shellWorkspace.MainWindow.PlatformObject as Form);
					// A disposed form, or one owned by another thread (InvokeRequired), cannot own
					// the dialog, so null is returned and the dialog opens without an owner.
					if (form == null || form.IsDisposed || form.InvokeRequired)
					{
						form = null;
					}
				}
			}
			return form;
		}

		/// <summary>
		/// Depth-first search returning the first match, outer exceptions before inner ones.
		/// </summary>
		private static Exception? FindException(Exception exception, Type exceptionType)
		{
			Guard.ArgumentNotNull(exception, "exception");
			Guard.ArgumentNotNull(exceptionType, "exceptionType");
			for (Exception ex = exception; ex != null; ex = ex.InnerException)
			{
				if (exceptionType.IsInstanceOfType(ex))
				{
					return ex;
				}
				// An EventTopicException holds several exceptions; each is searched recursively
				// before the walk continues with its InnerException.
				if (ex is EventTopicException { Exceptions: var exceptions })
				{
					foreach (Exception topicException in exceptions)
					{
						Exception match = FindException(topicException, exceptionType);
						if (match != null)
						{
							return match;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Ends the process with the given exit code, logging it first when no user is present.
		/// </summary>
		public static void ShutDown(int exitCode, OPCode opCode, string traceCategory)
		{
			// When hosted in a process of another name this only logs and returns, so callers
			// carry on after the call.
			if (string.Compare(CurrentProcessInfo.Process.ProcessName, "MasterDataTransfer", StringComparison.OrdinalIgnoreCase) != 0)
			{
				DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, "Close MasterDataTransfer - ProcessName was not MasterDataTransfer!");
				return;
			}
			if (!Environment.UserInteractive)
			{
				if (exitCode == 0)
				{
					DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, "Close MasterDataTransfer - Information - Aufgabenplanung/ohne Oberfläche", exitCode);
				}
				else
				{
					DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, "Close MasterDataTransfer - ExitCode: {0} - Aufgabenplanung/ohne Oberfläche", exitCode);
				}
			}
			try
			{
				// Environment.Exit does not return on success; the catch only logs if the exit
				// itself throws.
				Environment.Exit(exitCode);
			}
			catch (Exception ex)
			{
				DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, "Close MasterDataTransfer -  ShutDown was not successfull!", exitCode);
				DmsRecorder.RecordError(Reasons.Information, opCode, traceCategory, ex);
			}
		}
	}
}
