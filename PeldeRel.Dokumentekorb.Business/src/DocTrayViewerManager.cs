/*
 * The document tray's viewer as the filing masks drive it (written for the tray from its callers, 002's mask
 * presentations; the viewer control itself is not in the repository): what the viewer shows, its tab header, whether
 * its status bar and panels show, and the areas it highlights, for the viewer to read when it draws.
 */
namespace PeldeRel.Dokumentekorb.Business
{
    using System.Collections.Generic;
    using PeldeRel.Dokumentekorb.Public.Viewer;
    using Torderel.Framework.PlugInModel;

    [Service(typeof(IDocTrayViewerManager))]
    public sealed class DocTrayViewerManager : IDocTrayViewerManager
    {
        public string TabHeader { get; private set; }

        public bool StatusBarVisible { get; private set; } = true;

        public bool PanelsVisible { get; private set; } = true;

        public IList<ViewerGeometry> HighlightedAreas { get; } = new List<ViewerGeometry>();

        public void SetTabHeader(string tabHeader) => this.TabHeader = tabHeader;

        public void HideStatusBar() => this.StatusBarVisible = false;

        public void HidePanels() => this.PanelsVisible = false;

        public void HighlightAreas(IList<ViewerGeometry> areas)
        {
            this.HighlightedAreas.Clear();
            foreach (var area in areas ?? new List<ViewerGeometry>())
            {
                this.HighlightedAreas.Add(area);
            }
        }
    }
}
