/*
 * Shows the report of restore results. ShowReportDialogForCurrentWorkflow checks its arguments,
 * shows a wait dialog on its own thread, and closes it once it has the row count. With no rows it
 * returns. If the rows fit within MaxEntries, the report is built from the container's headers and
 * rows; otherwise it gets a single notice. The report dialog is then shown. Both dialog services
 * are fetched lazily and cached, any failure is wrapped in DmsAppComponentsWorkflowException, and
 * the finally block closes the wait dialog and the report on every path.
 */
using System;
using System.Linq;

using Torderel.PeldeRel.AppComponents.Interfaces.WaitDialog;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Exceptions;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.DocumentActions;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.Microparts;
using Torderel.PeldeRel.AppComponents.Workflow.Microparts;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.Framework.SystemServices;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.AppComponents.Workflow.RestoreService
{
	[WorkItem("Torderel.PeldeRel.AppComponents.DocumentActions.RestoreReportDialogWorkitem")]
	public class DmsRestoreReportWorkItem : DmsBaseMicropartWorkItem, Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions.IDmsRestoreReportWorkItem
	{
		#region fields

		private IWaitDialogManager _waitDialogManager;
		private IDmsReportDialogService _reportDialogService;

		#endregion

		#region Implementation of IDmsRestoreReportWorkItem

		public void ShowReportDialogForCurrentWorkflow(int userId, DateTime startDateTime, string archiveName, ref ReportContextContainer reportContextContainer)
		{
			if (string.IsNullOrEmpty(archiveName))
			{
				throw new ArgumentNullException("archiveName", "NO archive name given!");
			}

			if (reportContextContainer == null)
			{
				throw new ArgumentNullException("reportContextContainer", "NO ReportContextContainer given!");
			}

			var waitDialogThread = WaitDialogManager.CreateWaitDialogInOwnThreadIndeterminateShowSubStatusText(this, false, false, null, "Hole Daten für Report");

			try
			{
				int rowCount = reportContextContainer.ColumnTextsPerRow.Count;

				// The wait dialog closes before any report is built, so it is never open at the
				// same time as the report.
				waitDialogThread.Close();
				if (rowCount <= 0)
				{
					//Es ist nichts zu tun, da keine Zeilen vorhanden sind.
					return;
				}
				else if (rowCount <= reportContextContainer.MaxEntries)
				{
					InitializeReportByContextInformation(reportContextContainer);
				}
				else //Too many entries
				{
					// With MaxEntries 100 and 150 rows, a one-line notice reporting 150 is shown
					// in place of the rows.
					InitializeReportTooManyEntries(rowCount);
				}

				ReportDialogService.ShowReport(true);
			}
			catch (Exception exception)
			{
				throw new DmsAppComponentsWorkflowException("Fehler beim Anzeigen des Report-Dialogs", exception);
			}
			finally
			{
				// Repeating the Close here shuts the wait dialog even when reading the row count
				// throws.
				waitDialogThread?.Close();
				// This runs after the early return too, so it resolves the report service even
				// when no report was shown.
				ReportDialogService?.CloseReport();
			}
		}

		#endregion

		#region private properties

		private IWaitDialogManager WaitDialogManager
		{
			get
			{
				// The manager is fetched once and then reused on later calls.
				return _waitDialogManager ?? (_waitDialogManager = Services.Get<IWaitDialogManager>(true));
			}
		}

		private IDmsReportDialogService ReportDialogService
		{
			get
			{
				return _reportDialogService ?? (_reportDialogService = DmsServiceProvider.GetService<IDmsReportDialogService>());
			}
		}

		#endregion

		#region private methods

		private void InitializeReportByContextInformation(ReportContextContainer reportContextContainer)
		{
			// HeaderText and every row are indexed with ElementAt up to ColumnCount. Any of them
			// with fewer entries throws an ArgumentOutOfRangeException, which the caller wraps.
			ReportDialogService.Init(string.Empty, reportContextContainer.ColumnCount);
			ReportDialogService.SetTitle(reportContextContainer.Title);

			for (short curCol = 0; curCol < reportContextContainer.ColumnCount; curCol++)
			{
				ReportDialogService.SetColHeaderText(curCol, reportContextContainer.HeaderText.ElementAt(curCol));
			}

			foreach (var columnText in reportContextContainer.ColumnTextsPerRow)
			{
				// Items are added row by row, one per column, in the same column order as the
				// headers.
				for (short curCol = 0; curCol < reportContextContainer.ColumnCount; curCol++)
				{
					ReportDialogService.AddReportItem(curCol, columnText.ElementAt(curCol));
				}
			}
		}

		private void InitializeReportTooManyEntries(int count)
		{
			// The notice uses a single column, so only column index 0 is set.
			ReportDialogService.Init(string.Empty, 1);
			ReportDialogService.SetTitle("Ergebnis des Löschvorgangs");

			ReportDialogService.SetColHeaderText(0, "Hinweistext");
			ReportDialogService.AddReportItem(0, $"Es wurden mehr als 100 Dokumente nicht in den Papierkorb verschoben (insgesamt {count}). Eine Anzeige ist nicht möglich.");
		}
		#endregion
	}
}
