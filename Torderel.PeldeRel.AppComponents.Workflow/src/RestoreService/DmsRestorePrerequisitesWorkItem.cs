/*
 * Decides whether a restore request may go ahead. If there are no documents at all, a message is
 * shown and the request stops. If some documents are selected, the user is asked whether only
 * those should be used: Yes sets UseOnlySelected and proceeds, No clears the flag but stops. Any
 * other answer, or having documents without a selection, also stops.
 */
using System;

using Torderel.Framework.Messages;
using Torderel.Framework.WorkItemModel;

using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;
using Torderel.PeldeRel.AppComponents.Workflow.Microparts;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.AppComponents.Workflow.RestoreService
{
	[WorkItem("Torderel.PeldeRel.AppComponents.DocumentActions.RestorePrerequisitesWorkitem")]
	public sealed class DmsRestorePrerequisitesWorkItem : DmsBaseMicropartWorkItem, IDmsPrerequisitesBaseWorkItem
	{
		/// <summary>
		/// Queries the document list.
		/// </summary>
		/// <param name="requestData">The request data.</param>
		/// <returns></returns>
		public bool QueryDocumentList(MultiIndexRequestData requestData)
		{
			if (requestData == null)
			{
				throw new ArgumentNullException("requestData", "NO request-data given!");
			}

			//Whether there is any selected or checked document at all
			bool continueWork = ExistsDocuments(requestData);

			// Because of this check, a request with no documents never reaches the selection
			// prompt.
			if (continueWork)
			{
				continueWork = SelectDocumentList(requestData);
			}
			return continueWork;
		}

		/// <summary>
		/// Displays a warning for the corresponding request (<see cref="RestoreService"/>), in case that no document is selected or 
		/// ckecked. The result states whether or not to proceed with the request.
		/// </summary>
		/// <param name="requestData">The requesting <see cref="MultiIndexRequestData"/>Object.</param>
		/// <returns></returns>
		private bool ExistsDocuments(MultiIndexRequestData requestData)
		{
			bool result = false;

			if (requestData == null)
			{
				throw new ArgumentNullException("requestData", "NO request-data given!");
			}
			
			// Both counts must be zero for the warning, so having any documents at all passes this
			// check.
			if (requestData.AllDocumentsCount == 0 && requestData.SelectedDocumentsCount == 0)
			{
				MessageManager.Show<MessageResult>("DMS89302");
			}
			else
			{
				result = true;
			}

			return result;
		}

		/// <summary>
		/// Displays a a selection message (<see cref="RestoreService"/>), in case that documents are selected. 
		/// The result states whether or not to proceed with the request and whether or not to use only selected 
		/// documents.
		/// </summary>
		/// <param name="requestData">The requesting <see cref="MultiIndexRequestData"/>Object.</param>
		/// <returns></returns>
		private bool SelectDocumentList(MultiIndexRequestData requestData)
		{
			bool result = false;

			if (requestData == null)
			{
				throw new ArgumentNullException("requestData", "NO request-data given!");
			}
			
			if (requestData.SelectedDocumentsCount > 0)
			{
				MessageResult msgResult;

				// A single selected document gets its own message, and larger selections get one
				// that shows the count.
				if (requestData.SelectedDocumentsCount == 1)
				{
					msgResult = MessageManager.Show<MessageResult>("DMS89305");
				}
				else
				{
					msgResult = MessageManager.Show<MessageResult>("DMS89301", new object[] { requestData.SelectedDocumentsCount });
				}

				//User indicated: only selected
				if (msgResult == MessageResult.Yes)
				{
					requestData.UseOnlySelected = true;
					result = true;
				}
				//User indicated: all (only setting a flag!)
				else if (msgResult == MessageResult.No)
				{
					// This branch only clears the flag; result stays false, so the request does
					// not proceed.
					requestData.UseOnlySelected = false;
				}
			}
			else
			{
				// Reached when documents exist but none is selected, and the method returns false.
				MessageManager.Show<MessageResult>("DMS89303");
			}

			return result;
		}
	}
}
