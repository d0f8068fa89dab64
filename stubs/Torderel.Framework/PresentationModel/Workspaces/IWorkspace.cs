// Stand-in for the vendor framework's workspace: a place that shows smart parts.
namespace Torderel.Framework.PresentationModel.Workspaces
{
    using Torderel.Framework.PresentationModel.SmartParts;

    public interface IWorkspace
    {
        /// <summary>Raised when a smart part shown in the workspace is closed.</summary>
        event System.EventHandler<WorkspaceEventArgs> SmartPartClosed;

        /// <summary>Raised before a smart part shown in the workspace closes; a handler may cancel it.</summary>
        event System.EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        object ActiveSmartPart { get; }

        void Show(object smartPart);

        void Show(object smartPart, ISmartPartInfo smartPartInfo);

        void Close(object smartPart);
    }
}
