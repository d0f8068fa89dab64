// Stands in for the DMS viewer plug-in's interface (PeldeRel.PlugIn.Viewer.Interface), as its callers (073) use it.
namespace PeldeRel.PlugIn.Viewer.Interface.Workflow
{
    using System;
    using PeldeRel.PlugIn.Viewer.Interface.BusinessObjects;
    using PeldeRel.PlugIn.Viewer.Interface.BusinessObjects.UiConfiguration;

    /// <summary>A document viewer: shows a container's items in a workspace, pages through them, carries menu entries.</summary>
    public interface IViewer
    {
        event EventHandler NextContainerRequested;

        event EventHandler PreviousContainerRequested;

        ViewerUiConfiguration UiConfiguration { get; }

        void Show(Torderel.Framework.PresentationModel.Workspaces.IWorkspace workspace);

        void SetContent(IViewerContainer container);

        void UpdateViewerItemNote(string viewerItemId, string note);

        void MoveToNextPage();

        void MoveToPreviousPage();

        void AddMenuEntry(ViewerMenuEntryConfiguration menuEntry);
    }
}
