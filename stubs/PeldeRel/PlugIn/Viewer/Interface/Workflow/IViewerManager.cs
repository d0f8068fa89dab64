// Stands in for the DMS viewer plug-in's interface (PeldeRel.PlugIn.Viewer.Interface), as its callers (073) use it.
namespace PeldeRel.PlugIn.Viewer.Interface.Workflow
{
    using System.Collections.Generic;
    using PeldeRel.PlugIn.Viewer.Interface.BusinessObjects;
    using PeldeRel.PlugIn.Viewer.Interface.BusinessObjects.UiConfiguration;

    /// <summary>Creates viewers and the containers and items they show.</summary>
    public interface IViewerManager
    {
        IViewer CreateViewer(ViewerUiConfiguration uiConfiguration);

        void TerminateViewer(IViewer viewer);

        IViewerContainer CreateViewerContainer();

        IViewerContainer CreateViewerContainer(IList<IViewerItem> viewerItems, string identifier);

        IViewerItem CreateViewerItem();
    }
}
