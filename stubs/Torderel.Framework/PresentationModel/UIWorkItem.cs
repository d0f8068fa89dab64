// Stand-in for the framework's UI work item: a work item whose run can go on on a thread of its own
// (SupportsAsyncRun: OnRunStartedAsync runs there after OnRunStarted) and that is told when it is disposed.
namespace Torderel.Framework.PresentationModel
{
    using System;
    using System.Threading;
    using Torderel.Framework.WorkItemModel;

    public class UIWorkItem : WorkItem
    {
        public UIWorkItem()
        {
            this.Terminating += (sender, e) => this.OnDisposed();
        }

        public bool SupportsAsyncRun { get; set; }

        protected override void OnRunStarted()
        {
            base.OnRunStarted();
            if (this.SupportsAsyncRun)
            {
                new Thread(this.OnRunStartedAsync) { IsBackground = true, Name = this.GetType().Name }.Start();
            }
        }

        protected virtual void OnRunStartedAsync()
        {
        }

        protected virtual void OnDisposed()
        {
        }
    }
}
