// Stand-in for the Sdd user interface's window service: shows a browsing (a selection window of master data) for a
// work item and fills the BrowsingInfo with the result; true when the browsing was shown.
namespace Torderel.Sdd.UI.ClientInterfaces
{
    using Torderel.Framework.WorkItemModel;

    public interface IWindowPresentationService
    {
        bool ShowBrowsing(BrowsingInfo browsingInfo, WorkItem workItem);

        /// <summary>Shows the browsing without an owner work item.</summary>
        bool ShowBrowsing(BrowsingInfo browsingInfo);

        /// <summary>Shows the master-data editor for the request; what the user does in it comes back as the events.</summary>
        void ShowEditor(EditorInfo editorInfo);

        event System.EventHandler<EditorDataActionEventArgs> EditorDataActionOccurred;

        event System.EventHandler<EditorApplicationActionEventArgs> EditorApplicationActionOccurred;
    }
}
