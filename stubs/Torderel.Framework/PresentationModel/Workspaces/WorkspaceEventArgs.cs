// Stand-in for the vendor framework's workspace event data: the smart part the event is about.
namespace Torderel.Framework.PresentationModel.Workspaces
{
    using System;

    public class WorkspaceEventArgs : EventArgs
    {
        public WorkspaceEventArgs(object smartPart)
        {
            this.SmartPart = smartPart;
        }

        public object SmartPart { get; }

    }
}
