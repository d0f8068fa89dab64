// Stands in for the DMS viewer plug-in's interface (PeldeRel.PlugIn.Viewer.Interface), as its callers (073) use it.
namespace PeldeRel.PlugIn.Viewer.Interface.BusinessObjects
{
    using System.Collections.Generic;
    using PeldeRel.Annotations.Interface;
    using PeldeRel.PlugIn.Viewer.Interface.BusinessObjects.Marker;

    /// <summary>One file a viewer shows, with its note, annotations, info message and markers.</summary>
    public interface IViewerItem
    {
        string Id { get; }

        string FilePath { get; set; }

        long FileReferenceId { get; set; }

        bool ReadOnlyMode { get; set; }

        string Note { get; set; }

        IList<IAnnotation> Annotations { get; set; }

        string InfoMessage { get; set; }

        ViewerMessageIcon InfoMessageIcon { get; set; }

        IList<ViewerMarker> Markers { get; set; }
    }
}
