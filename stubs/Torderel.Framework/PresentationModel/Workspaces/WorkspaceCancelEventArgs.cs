// Stand-in for the vendor framework's cancellable workspace event data: the smart part about to close.
namespace Torderel.Framework.PresentationModel.Workspaces
{
    using System.ComponentModel;

    public class WorkspaceCancelEventArgs : CancelEventArgs
    {
        public WorkspaceCancelEventArgs(object smartPart)
        {
            this.SmartPart = smartPart;
        }

        public object SmartPart { get; }
    }
}
