/*
 * Works on the full-text markers of the viewer's active document: reports whether any is selected,
 * selects all of them, and copies the selected markers' text to the clipboard.
 */
using System.Collections.Generic;
using System.Linq;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Controls;
using Torderel.DocumentViewer.Utils.FileSystem;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public class FullTextMarkerManager
    {
        private readonly DocumentViewer _documentViewer;

        public FullTextMarkerManager(DocumentViewer documentViewer)
        {
            _documentViewer = documentViewer;
        }

        public bool AreMarkersSelected
        {
            get
            {
                // Null-conditional access makes this false when there is no viewer, no active
                // document, or a marker collection that is not an IList<IMarker>.
                if ((_documentViewer?.ActiveDocument?.FullTextMarkers) is not IList<IMarker> markers)
                    return false;

                return markers.Any((marker) => marker.IsSelected);
            }
        }

        public bool CanCopySelectedMarkers()
        {
            return AreMarkersSelected;
        }

        public void CopySelectedMarkers()
        {
            if ((_documentViewer.ActiveDocument.FullTextMarkers) is not IList<IMarker> markers)
                return;

            // Selected texts are joined with single spaces in list order, e.g. "Total" and "42"
            // give "Total 42". With none selected, an empty string is copied.
            var textsFromSelectedMarkers = markers.Where((marker) => marker.IsSelected)
                .Select((marker) => marker.MarkerValue);

            ClipboardWrapper.SetText(string.Join(" ", textsFromSelectedMarkers));
        }

        public void SelectAll()
        {
            if ((_documentViewer.ActiveDocument.FullTextMarkers) is not IList<IMarker> markers)
                return;

            foreach (IMarker marker in markers)
            {
                marker.IsSelected = true;
            }
        }
    }
}
