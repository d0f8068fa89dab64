/*
 * The viewer's settings in memory, each starting at its type's default (tabs: thumbnails left,
 * the others right) until a host or the registry sets it.
 */
using Torderel.DocumentViewer.Contracts.Controls.Enums;

namespace Torderel.DocumentViewer.Interface.ViewerSettings
{
    public class ViewerSettings : IViewerSettings
    {
        public IViewerSetting<TabPlacement> OcrTabPlacement { get; } = new ViewerSetting<TabPlacement>(TabPlacement.Right);

        public IViewerSetting<TabPlacement> ThumbnailTabPlacement { get; } = new ViewerSetting<TabPlacement>(TabPlacement.Left);

        public IViewerSetting<TabPlacement> AttachmentTabPlacement { get; } = new ViewerSetting<TabPlacement>(TabPlacement.Right);

        public IViewerSetting<TabPlacement> InvoiceTabPlacement { get; } = new ViewerSetting<TabPlacement>(TabPlacement.Right);

        public IViewerSetting<TabPlacement> SearchTabPlacement { get; } = new ViewerSetting<TabPlacement>(TabPlacement.Right);

        public IViewerSetting<bool> RightExpanderExpanded { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<double> RightExpanderWidth { get; } = new ViewerSetting<double>(0);

        public IViewerSetting<bool> LeftExpanderExpanded { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<double> LeftExpanderWidth { get; } = new ViewerSetting<double>(0);

        public IViewerSetting<bool> BottomExpanderExpanded { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<double> BottomExpanderHeight { get; } = new ViewerSetting<double>(0);

        public IViewerSetting<bool> IsMagnifierAreaOpened { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<double> MagnifierAreaHeight { get; } = new ViewerSetting<double>(0);

        public IViewerSetting<int> MagnifierZoomLevel { get; } = new ViewerSetting<int>(0);

        public IViewerSetting<bool> IsFitToPageEnabled { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsFitToWidthEnabled { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsFeinAufloesungEnabled { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsMittelAufloesungEnabled { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsGrobAufloesungEnabled { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsAutomatischeAufloesungEnabled { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsKeineAnzeigeOptimierungEnabled { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsLeichteAnzeigeOptimierungEnabled { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsStarkeAnzeigeOptimierungEnabled { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> AnnotationsVisible { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> AdditionalInformationOfAnnotationsVisible { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsNoteEnabled { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsBildlaufEnabled { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsHotSpotNavigationEnabled { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsShowPagesOfAttachmentEnabled { get; } = new ViewerSetting<bool>(false);

        public IViewerSetting<double> MainZoomLevel { get; } = new ViewerSetting<double>(0);
    }
}
