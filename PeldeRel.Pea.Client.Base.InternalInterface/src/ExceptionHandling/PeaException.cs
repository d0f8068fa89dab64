/*
 * Defines an exception that carries two identifiers: an error key handed to the framework base
 * class and an optional message id. ShowMessage uses the message registered under that id when one
 * exists. Otherwise it falls back to the framework's generic exception display. The two-argument
 * constructor chains with a null message id, so those exceptions always take the fallback.
 */
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Messages;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;
using System;

namespace PeldeRel.Pea.Client.Base.InternalInterface.ExceptionHandling
{
    /// <summary>
    /// PEA-spezifische <see cref="Exception"/>
    /// </summary>
    public class PeaException : FrameworkException
    {
        /// <summary>
        /// <see cref="IMessageObject"/> id
        /// </summary>
        public string MessageId { get; set; }

        /// <summary>
        /// Wohldefinierte <see cref="Exception"/> für Methodenkonsumenten
        /// </summary>
        /// <param name="exceptionId">Torderel Fehlerschlüssel</param>
        /// <param name="exception">Innere <see cref="Exception"/></param>
        public PeaException(string exceptionId, Exception exception) : this(exceptionId, (string) null, exception)
        {
        }

        /// <summary>
        /// Wohldefinierte <see cref="Exception"/> für Methodenkonsumenten
        /// </summary>
        /// <param name="exceptionId">Torderel Fehlerschlüssel</param>
        /// <param name="exception">Innere <see cref="Exception"/></param>
        public PeaException(string exceptionId, string messageId, Exception exception) : base(exception, exceptionId)
        {
            MessageId = messageId;
        }
        
        /// <summary>
        /// Attempts to find messageObject and message manager in workitem and displays message.
        /// If one of them is not available, it calles torderel.framework ExceptionInfo.
        /// </summary>
        public void ShowMessage(UIWorkItem workItem)
        {
            // A null or empty id skips the lookup and goes straight to the fallback.
            if (!string.IsNullOrEmpty(MessageId))
            {
                var messageManager = GetMessageManager(workItem, ensureExists: false);

                // The null-conditional call means a missing manager, or a null object from the
                // lookup, leads to the fallback below.
                var messageObject = messageManager?.GetMessageObject(MessageId);

                if (messageObject != null)
                {
                    messageManager.Show(workItem, messageObject);
                    // Returning here keeps the failure from being shown a second time by the
                    // fallback.
                    return;
                }
            }

            ExceptionInfo.ShowException(workItem, this);
        }

        /// <summary>
        /// Message manager for a workitem
        /// </summary>
        private static IMessageManager GetMessageManager(WorkItem workItem, bool ensureExists = false)
        {
            // A null work item or null Services yields null instead of throwing. ShowMessage
            // passes ensureExists as false, and the flag goes straight to Services.Get.
            return workItem?.Services?.Get<IMessageManager>(ensureExists);
        }
    }
}
