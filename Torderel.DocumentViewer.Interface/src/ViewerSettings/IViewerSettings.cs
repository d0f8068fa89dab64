/*
 * The viewer's settings: tab places, expander sizes, magnifier, zoom and fit, resolution and
 * display-optimisation levels, annotation and navigation switches.
 */
using Torderel.DocumentViewer.Contracts.Controls.Enums;

namespace Torderel.DocumentViewer.Interface.ViewerSettings
{
    /// <summary>
    /// Every member is get-only, so the IViewerSetting objects themselves can't be swapped; callers
    /// change a setting through its Value and CanOverrideRegistry setters.
    /// </summary>
    public interface IViewerSettings
    {
        IViewerSetting<TabPlacement> OcrTabPlacement { get; }

        IViewerSetting<TabPlacement> ThumbnailTabPlacement { get; }

        IViewerSetting<TabPlacement> AttachmentTabPlacement { get; }

        IViewerSetting<TabPlacement> InvoiceTabPlacement { get; }

        IViewerSetting<TabPlacement> SearchTabPlacement { get; }

        /// <summary>
        /// Right and left expanders have a width, the bottom one a height, each paired with an
        /// expanded flag.
        /// </summary>
        IViewerSetting<bool> RightExpanderExpanded { get; }

        IViewerSetting<double> RightExpanderWidth { get; }

        IViewerSetting<bool> LeftExpanderExpanded { get; }

        IViewerSetting<double> LeftExpanderWidth { get; }

        IViewerSetting<bool> BottomExpanderExpanded { get; }

        IViewerSetting<double> BottomExpanderHeight { get; }

        IViewerSetting<bool> IsMagnifierAreaOpened { get; }

        IViewerSetting<double> MagnifierAreaHeight { get; }

        /// <summary>
        /// The magnifier zoom is an int, while MainZoomLevel at the end is a double.
        /// </summary>
        IViewerSetting<int> MagnifierZoomLevel { get; }

        IViewerSetting<bool> IsFitToPageEnabled { get; }

        IViewerSetting<bool> IsFitToWidthEnabled { get; }

        /// <summary>
        /// The four resolution levels and the three display-optimisation levels below are separate
        /// bools; nothing in this interface keeps just one of each group true.
        /// </summary>
        IViewerSetting<bool> IsFeinAufloesungEnabled { get; }

        IViewerSetting<bool> IsMittelAufloesungEnabled { get; }

        IViewerSetting<bool> IsGrobAufloesungEnabled { get; }

        IViewerSetting<bool> IsAutomatischeAufloesungEnabled { get; }

        IViewerSetting<bool> IsKeineAnzeigeOptimierungEnabled { get; }

        IViewerSetting<bool> IsLeichteAnzeigeOptimierungEnabled { get; }

        IViewerSetting<bool> IsStarkeAnzeigeOptimierungEnabled { get; }

        /// <summary>
        /// AnnotationsVisible and AdditionalInformationOfAnnotationsVisible have settable
        /// counterparts of the same names on IDocumentViewerUC.
        /// </summary>
        IViewerSetting<bool> AnnotationsVisible { get; }

        IViewerSetting<bool> AdditionalInformationOfAnnotationsVisible { get; }

        IViewerSetting<bool> IsNoteEnabled { get; }

        IViewerSetting<bool> IsBildlaufEnabled { get; }

        IViewerSetting<bool> IsHotSpotNavigationEnabled { get; }

        IViewerSetting<bool> IsShowPagesOfAttachmentEnabled { get; }

        IViewerSetting<double> MainZoomLevel { get; }
    }
}
