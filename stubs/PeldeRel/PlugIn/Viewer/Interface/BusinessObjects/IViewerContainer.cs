// Stands in for the DMS viewer plug-in's interface (PeldeRel.PlugIn.Viewer.Interface), as its callers (073) use it.
namespace PeldeRel.PlugIn.Viewer.Interface.BusinessObjects
{
    using System.Collections.Generic;

    /// <summary>What a viewer shows at once: its items under one identifier.</summary>
    public interface IViewerContainer
    {
        string Identifier { get; }

        IList<IViewerItem> ViewerItems { get; }
    }
}
