/*
 * Presents the recognition job queue to the view and forwards user actions to the queue work item.
 * Every public method returns nothing and reads no result back. The entry list reaches this
 * controller only through the QueueEntries state. The framework delivers changes of that state to
 * OnQueueEntriesChanged on the user interface thread, and the property setter then raises
 * PropertyChanged for the view.
 */
using System;
using System.Collections.Generic;

using Torderel.Framework.PresentationModel;
using Torderel.Framework.EventModel;
using Torderel.Framework.UIModel.Commands;
using Torderel.Framework.UIModel;
using Torderel.Framework.StateModel;
using System.ComponentModel;
using PeldeRel.Pea.Diag.Interfaces.BusinessObjects;
using Torderel.Framework.MicroKernel;
using PeldeRel.Pea.Diag.Workflow;
using PeldeRel.Recognition;

namespace PeldeRel.Pea.Diag.Presentation
{
    /// <summary>
    /// The DdaQueueController is used to manage the ui.
    /// </summary>
    public sealed class DdaQueueController : Controller, INotifyPropertyChanged
    {
        private List<ExtendedQueueEntry> queueEntries;

		/// <summary>
		/// Cached after the first lookup made by the DdaQueueWorkItem property.
		/// </summary>
		private IDdaQueueWorkItem ddaQueueWorkItem;


		/// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The QueueEntries.
        /// </summary>
        [State("QueueEntries")]
		public List<ExtendedQueueEntry> QueueEntries
		{
			get
			{
				return this.queueEntries;
			}

			set
			{
				this.queueEntries = value;

                // Check that the event has a subscriber
                if (this.PropertyChanged != null)
                {
					this.PropertyChanged(this, new PropertyChangedEventArgs("QueueEntries"));
				}
			}
		}

		///<summary>
		///Gets the PEA WorkItem instance.
		///</summary>
		private IDdaQueueWorkItem DdaQueueWorkItem
		{
			get
			{
				if (this.ddaQueueWorkItem == null)
				{
					// The service is resolved on first use instead of in a constructor, so
					// WorkItem must be set before any public method here is called.
					this.ddaQueueWorkItem = this.WorkItem.Services.Get<IDdaQueueWorkItem>();
				}

				return this.ddaQueueWorkItem;
			}
		}

		#region Event handlers
		[StateChanged("QueueEntries", ThreadOption = ThreadOption.UserInterface)]
        public void OnQueueEntriesChanged(object sender, StateChangedEventArgs e)
        {
			if (e != null)
			{
				// A state value that is not a List of ExtendedQueueEntry becomes null through the
				// as cast.
				this.QueueEntries = e.NewValue as List<ExtendedQueueEntry>;
			}
        }
		#endregion

		/// <summary>
		/// Calling with no arguments passes a null userId and the All value for status, progress
		/// and error type. Each argument narrows the request on its own.
		/// </summary>
		public void ShowQueueEntries(string userId = null, RecognitionStatus status = RecognitionStatus.None, RecognitionProgress progress = RecognitionProgress.None, ErrorType errorType = ErrorType.None)
		{
			this.DdaQueueWorkItem.SetQueueEntries(userId, status, progress, errorType);
		}

		/// <summary>
		/// The guid list is handed to the work item unchanged, including when it is empty or null.
		/// </summary>
		public void ResetStatus(List<System.Guid> guids)
		{
			this.DdaQueueWorkItem.ResetStatus(guids);
		}

		public void DeleteFromQueue(List<System.Guid> guids)
		{
			this.DdaQueueWorkItem.DeleteFromQueue(guids);
		}

		/// <summary>
		/// Only starts the lookup for one queue entry; the loaded result is not read here.
		/// </summary>
		public void UpdateAnalyseResult(Guid guid)
		{
			this.DdaQueueWorkItem.GetAnalyseResult(guid);
		}
	}
}
