// Stands in for the DMS viewer plug-in's interface (PeldeRel.PlugIn.Viewer.Interface), as its callers (073) use it.
namespace PeldeRel.PlugIn.Viewer.Interface.BusinessObjects.UiConfiguration
{
    /// <summary>How a viewer looks and what it allows.</summary>
    public class ViewerUiConfiguration
    {
        public ViewerPlacement OcrViewPlacement { get; set; }

        public ViewerVisibility StatusBarVisibility { get; set; }

        public ViewerPlacement InvoiceViewPlacement { get; set; }

        public ViewerVisibility DocumentNavigatorDocumentNumberVisibility { get; set; }

        public bool NoteEditEnabled { get; set; }

        public int MaxLengthOfNote { get; set; }

        public ViewerVisibility DocumentNavigatorVisibility { get; set; }

        public bool MagnifierEnabled { get; set; }

        public bool AnnotationsEnabled { get; set; }

        public bool MoveToNextDocumentAlwaysEnabled { get; set; }

        public bool MoveToPreviousDocumentAlwaysEnabled { get; set; }

        public bool ShowApplicationTopMost { get; set; }
    }
}
