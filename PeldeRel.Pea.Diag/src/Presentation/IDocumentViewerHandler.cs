/*
 * Contract for a document viewer control in a Windows Forms screen. The viewer is created, wrapped
 * in an ElementHost for WPF hosting, shown a TIFF, given highlight areas, then cleared and
 * disposed.
 */
using System.Collections.Generic;
using System.Windows.Forms.Integration;
using PeldeRel.Pea.Diag.Business;
using Torderel.DocumentViewer.Interface;

namespace PeldeRel.Pea.Diag.Presentation
{
    public interface IDocumentViewerHandler
    {
        // initialize and show viewer
        IDocumentViewerUC CreateViewer();
        ElementHost InitializeViewer(IDocumentViewerUC viewer);
        void ShowTiffFile(IDocumentViewerUC viewer, byte[] document, string fileName);
        /// <summary>
        /// The areas arrive as IGeometry entries, each holding a page and a rectangle.
        /// </summary>
        void HighlightArea(IDocumentViewerUC viewer, List<IGeometry> geometries);
        // clear and dispose viewer
        void ClearViewer(IDocumentViewerUC viewer);
        void DisposeViewer(IDocumentViewerUC viewer);
        // update viewer
        string GetFileName(IDocumentViewerUC viewer);
    }
}
