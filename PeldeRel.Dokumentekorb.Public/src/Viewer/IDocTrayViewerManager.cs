// The document tray's viewer contract (project's own), written from its callers (002's mask presentations).
using System.Collections.Generic;

namespace PeldeRel.Dokumentekorb.Public.Viewer
{
    /// <summary>The tray's viewer as the filing masks drive it: its tab header, status bar, panels and highlighted areas.</summary>
    public interface IDocTrayViewerManager
    {
        void SetTabHeader(string tabHeader);

        void HideStatusBar();

        void HidePanels();

        /// <summary>Highlights the given areas, replacing the ones shown before (an empty list clears them).</summary>
        void HighlightAreas(IList<ViewerGeometry> areas);
    }
}
