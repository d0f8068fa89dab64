/*
 * Shows the application-wide wait cursor while an instance lives, and can clear it when a work
 * item event topic fires. The constructor turns the cursor on. If the topic key resolves, it also
 * subscribes OnEventTopicFired on a background thread. The handler and Dispose each drop that
 * subscription and turn the cursor off.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Torderel.Framework.EventModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Interface.Common
{
    public sealed class HourGlassWaitCursor : IDisposable
    {
        private WorkItem workItem;
        private EventTopic eventTopic;
        private SynchronizationContext syncContext;

        #region WinApi Functions

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        #endregion

        public HourGlassWaitCursor()
        {
            Enabled = true;
        }

        public HourGlassWaitCursor(WorkItem workItem, string eventTopicKey)
        {
            this.workItem = workItem;
            this.syncContext = SynchronizationContext.Current;
            if (workItem != null && !string.IsNullOrEmpty(eventTopicKey))
            {
                // With no work item or an empty key, no topic is looked up, and the instance then
                // only reacts to Dispose.
                this.eventTopic = workItem.EventTopics.Get(eventTopicKey);
            }

            if (eventTopic != null)
            {
                this.eventTopic.AddSubscription(this, nameof(OnEventTopicFired), workItem, ThreadOption.BackgroundThread);
            }

            Enabled = true;
        }

        /// <summary>
        /// Static and backed by Application.UseWaitCursor, so any instance, or any direct setter,
        /// turns the cursor off for every holder.
        /// </summary>
        public static bool Enabled
        {
            get { return System.Windows.Forms.Application.UseWaitCursor; }
            set
            {
                // An unchanged value returns early, so the message to the active form is sent only
                // on a real change.
                if (value == System.Windows.Forms.Application.UseWaitCursor)
                {
                    return;
                }

                System.Windows.Forms.Application.UseWaitCursor = value;
                Form form = Form.ActiveForm;
                if (form != null)
                {
                    HourGlassWaitCursor.SendMessage(form.Handle, 32, form.Handle, (IntPtr)1);
                }
            }
        }

        public void OnEventTopicFired(object sender, EventArgs e)
        {
            if (workItem != null && eventTopic != null && eventTopic.ContainsSubscription(this, nameof(OnEventTopicFired)))
            {
                eventTopic.RemoveSubscription(this, nameof(OnEventTopicFired));
            }

            SynchronizationContext context = syncContext;
            if (context != null && SynchronizationContext.Current != context)
            {
                context.Post(_ => Enabled = false, null);
                return;
            }

            Enabled = false;
        }

        public void Dispose()
        {
            if (workItem != null && eventTopic != null && eventTopic.ContainsSubscription(this, nameof(OnEventTopicFired)))
            {
                eventTopic.RemoveSubscription(this, nameof(OnEventTopicFired));
            }

            eventTopic = null;
            workItem = null;
            Enabled = false;
        }
    }
}
