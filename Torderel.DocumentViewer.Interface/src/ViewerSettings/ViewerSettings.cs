/*
 * The viewer's settings in memory, each starting at its type's default (tabs: thumbnails left,
 * the others right) until a host or the registry sets it.
 */
using Torderel.DocumentViewer.Contracts.Controls.Enums;

namespace Torderel.DocumentViewer.Interface.ViewerSettings
{
    public class ViewerSettings : IViewerSettings
    {
        public IViewerSetting<TabPlacement> OcrTabPlacement { get; private set; } = new ViewerSetting<TabPlacement>(TabPlacement.Right);

        public IViewerSetting<TabPlacement> ThumbnailTabPlacement { get; private set; } = new ViewerSetting<TabPlacement>(TabPlacement.Left);

        public IViewerSetting<TabPlacement> AttachmentTabPlacement { get; private set; } = new ViewerSetting<TabPlacement>(TabPlacement.Right);

        public IViewerSetting<TabPlacement> InvoiceTabPlacement { get; private set; } = new ViewerSetting<TabPlacement>(TabPlacement.Right);

        public IViewerSetting<TabPlacement> SearchTabPlacement { get; private set; } = new ViewerSetting<TabPlacement>(TabPlacement.Right);

        public IViewerSetting<bool> RightExpanderExpanded { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<double> RightExpanderWidth { get; private set; } = new ViewerSetting<double>(0);

        public IViewerSetting<bool> LeftExpanderExpanded { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<double> LeftExpanderWidth { get; private set; } = new ViewerSetting<double>(0);

        public IViewerSetting<bool> BottomExpanderExpanded { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<double> BottomExpanderHeight { get; private set; } = new ViewerSetting<double>(0);

        public IViewerSetting<bool> IsMagnifierAreaOpened { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<double> MagnifierAreaHeight { get; private set; } = new ViewerSetting<double>(0);

        public IViewerSetting<int> MagnifierZoomLevel { get; private set; } = new ViewerSetting<int>(0);

        public IViewerSetting<bool> IsFitToPageEnabled { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsFitToWidthEnabled { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsFeinAufloesungEnabled { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsMittelAufloesungEnabled { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsGrobAufloesungEnabled { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsAutomatischeAufloesungEnabled { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsKeineAnzeigeOptimierungEnabled { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsLeichteAnzeigeOptimierungEnabled { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsStarkeAnzeigeOptimierungEnabled { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> AnnotationsVisible { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> AdditionalInformationOfAnnotationsVisible { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsNoteEnabled { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsBildlaufEnabled { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsHotSpotNavigationEnabled { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<bool> IsShowPagesOfAttachmentEnabled { get; private set; } = new ViewerSetting<bool>(false);

        public IViewerSetting<double> MainZoomLevel { get; private set; } = new ViewerSetting<double>(0);

        /// <summary>A copy whose settings are new objects with the same values and flags.</summary>
        public ViewerSettings DeepCopy()
        {
            return new ViewerSettings
            {
                OcrTabPlacement = new ViewerSetting<TabPlacement>(OcrTabPlacement.Value) { CanOverrideRegistry = OcrTabPlacement.CanOverrideRegistry },
                ThumbnailTabPlacement = new ViewerSetting<TabPlacement>(ThumbnailTabPlacement.Value) { CanOverrideRegistry = ThumbnailTabPlacement.CanOverrideRegistry },
                AttachmentTabPlacement = new ViewerSetting<TabPlacement>(AttachmentTabPlacement.Value) { CanOverrideRegistry = AttachmentTabPlacement.CanOverrideRegistry },
                InvoiceTabPlacement = new ViewerSetting<TabPlacement>(InvoiceTabPlacement.Value) { CanOverrideRegistry = InvoiceTabPlacement.CanOverrideRegistry },
                SearchTabPlacement = new ViewerSetting<TabPlacement>(SearchTabPlacement.Value) { CanOverrideRegistry = SearchTabPlacement.CanOverrideRegistry },
                RightExpanderExpanded = new ViewerSetting<bool>(RightExpanderExpanded.Value) { CanOverrideRegistry = RightExpanderExpanded.CanOverrideRegistry },
                RightExpanderWidth = new ViewerSetting<double>(RightExpanderWidth.Value) { CanOverrideRegistry = RightExpanderWidth.CanOverrideRegistry },
                LeftExpanderExpanded = new ViewerSetting<bool>(LeftExpanderExpanded.Value) { CanOverrideRegistry = LeftExpanderExpanded.CanOverrideRegistry },
                LeftExpanderWidth = new ViewerSetting<double>(LeftExpanderWidth.Value) { CanOverrideRegistry = LeftExpanderWidth.CanOverrideRegistry },
                BottomExpanderExpanded = new ViewerSetting<bool>(BottomExpanderExpanded.Value) { CanOverrideRegistry = BottomExpanderExpanded.CanOverrideRegistry },
                BottomExpanderHeight = new ViewerSetting<double>(BottomExpanderHeight.Value) { CanOverrideRegistry = BottomExpanderHeight.CanOverrideRegistry },
                IsMagnifierAreaOpened = new ViewerSetting<bool>(IsMagnifierAreaOpened.Value) { CanOverrideRegistry = IsMagnifierAreaOpened.CanOverrideRegistry },
                MagnifierAreaHeight = new ViewerSetting<double>(MagnifierAreaHeight.Value) { CanOverrideRegistry = MagnifierAreaHeight.CanOverrideRegistry },
                MagnifierZoomLevel = new ViewerSetting<int>(MagnifierZoomLevel.Value) { CanOverrideRegistry = MagnifierZoomLevel.CanOverrideRegistry },
                IsFitToPageEnabled = new ViewerSetting<bool>(IsFitToPageEnabled.Value) { CanOverrideRegistry = IsFitToPageEnabled.CanOverrideRegistry },
                IsFitToWidthEnabled = new ViewerSetting<bool>(IsFitToWidthEnabled.Value) { CanOverrideRegistry = IsFitToWidthEnabled.CanOverrideRegistry },
                IsFeinAufloesungEnabled = new ViewerSetting<bool>(IsFeinAufloesungEnabled.Value) { CanOverrideRegistry = IsFeinAufloesungEnabled.CanOverrideRegistry },
                IsMittelAufloesungEnabled = new ViewerSetting<bool>(IsMittelAufloesungEnabled.Value) { CanOverrideRegistry = IsMittelAufloesungEnabled.CanOverrideRegistry },
                IsGrobAufloesungEnabled = new ViewerSetting<bool>(IsGrobAufloesungEnabled.Value) { CanOverrideRegistry = IsGrobAufloesungEnabled.CanOverrideRegistry },
                IsAutomatischeAufloesungEnabled = new ViewerSetting<bool>(IsAutomatischeAufloesungEnabled.Value) { CanOverrideRegistry = IsAutomatischeAufloesungEnabled.CanOverrideRegistry },
                IsKeineAnzeigeOptimierungEnabled = new ViewerSetting<bool>(IsKeineAnzeigeOptimierungEnabled.Value) { CanOverrideRegistry = IsKeineAnzeigeOptimierungEnabled.CanOverrideRegistry },
                IsLeichteAnzeigeOptimierungEnabled = new ViewerSetting<bool>(IsLeichteAnzeigeOptimierungEnabled.Value) { CanOverrideRegistry = IsLeichteAnzeigeOptimierungEnabled.CanOverrideRegistry },
                IsStarkeAnzeigeOptimierungEnabled = new ViewerSetting<bool>(IsStarkeAnzeigeOptimierungEnabled.Value) { CanOverrideRegistry = IsStarkeAnzeigeOptimierungEnabled.CanOverrideRegistry },
                AnnotationsVisible = new ViewerSetting<bool>(AnnotationsVisible.Value) { CanOverrideRegistry = AnnotationsVisible.CanOverrideRegistry },
                AdditionalInformationOfAnnotationsVisible = new ViewerSetting<bool>(AdditionalInformationOfAnnotationsVisible.Value) { CanOverrideRegistry = AdditionalInformationOfAnnotationsVisible.CanOverrideRegistry },
                IsNoteEnabled = new ViewerSetting<bool>(IsNoteEnabled.Value) { CanOverrideRegistry = IsNoteEnabled.CanOverrideRegistry },
                IsBildlaufEnabled = new ViewerSetting<bool>(IsBildlaufEnabled.Value) { CanOverrideRegistry = IsBildlaufEnabled.CanOverrideRegistry },
                IsHotSpotNavigationEnabled = new ViewerSetting<bool>(IsHotSpotNavigationEnabled.Value) { CanOverrideRegistry = IsHotSpotNavigationEnabled.CanOverrideRegistry },
                IsShowPagesOfAttachmentEnabled = new ViewerSetting<bool>(IsShowPagesOfAttachmentEnabled.Value) { CanOverrideRegistry = IsShowPagesOfAttachmentEnabled.CanOverrideRegistry },
                MainZoomLevel = new ViewerSetting<double>(MainZoomLevel.Value) { CanOverrideRegistry = MainZoomLevel.CanOverrideRegistry }
            };
        }
    }
}
