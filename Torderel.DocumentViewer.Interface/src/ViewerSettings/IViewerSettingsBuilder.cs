/*
 * Sets viewer settings for a host in chained calls; a value set this way is kept even if the
 * user's registry holds another.
 */
using Torderel.DocumentViewer.Contracts.Controls.Enums;

namespace Torderel.DocumentViewer.Interface.ViewerSettings
{
    /// <summary>
    /// Has one setter for each of the 30 IViewerSettings properties and returns itself from each so
    /// calls can chain; Build ends the chain with the finished settings.
    /// </summary>
    public interface IViewerSettingsBuilder
    {
        IViewerSettingsBuilder SetOcrTabPlacement(TabPlacement tabPlacement);

        IViewerSettingsBuilder SetThumbnailTabPlacement(TabPlacement tabPlacement);

        IViewerSettingsBuilder SetAttachmentTabPlacement(TabPlacement tabPlacement);

        IViewerSettingsBuilder SetInvoiceTabPlacement(TabPlacement tabPlacement);

        IViewerSettingsBuilder SetSearchTabPlacement(TabPlacement tabPlacement);

        IViewerSettingsBuilder SetRightExpanderExpanded(bool expanded);

        IViewerSettingsBuilder SetRightExpanderWidth(double width);

        IViewerSettingsBuilder SetLeftExpanderExpanded(bool expanded);

        IViewerSettingsBuilder SetLeftExpanderWidth(double width);

        IViewerSettingsBuilder SetBottomExpanderExpanded(bool expanded);

        IViewerSettingsBuilder SetBottomExpanderHeight(double width);

        /// <summary>
        /// Setter names do not always match the property: this one corresponds to
        /// IsMagnifierAreaOpened, SetMagnifierAreaZoomLevel to MagnifierZoomLevel.
        /// </summary>
        IViewerSettingsBuilder SetMagnifierAreaOpened(bool enabled);

        IViewerSettingsBuilder SetMagnifierAreaHeight(double height);

        IViewerSettingsBuilder SetMagnifierAreaZoomLevel(int zoomLevel);

        /// <summary>
        /// FitToPage and FitToWidth correspond to the IsFitToPageEnabled and IsFitToWidthEnabled
        /// settings.
        /// </summary>
        IViewerSettingsBuilder SetFitToPage(bool enabled);

        IViewerSettingsBuilder SetFitToWidth(bool enabled);

        /// <summary>
        /// Each resolution and display-optimisation setter takes a bool for its own level; several
        /// can be passed true in one chain, as nothing here ties them together.
        /// </summary>
        IViewerSettingsBuilder SetFeinAufloesung(bool enabled);

        IViewerSettingsBuilder SetMittelAufloesung(bool enabled);

        IViewerSettingsBuilder SetGrobAufloesung(bool enabled);

        IViewerSettingsBuilder SetKeineAnzeigeOptimierung(bool enabled);

        IViewerSettingsBuilder SetLeichteAnzeigeOptimierung(bool enabled);

        IViewerSettingsBuilder SetStarkeAnzeigeOptimierung(bool enabled);

        IViewerSettingsBuilder SetAnnotationsVisible(bool enabled);

        /// <summary>
        /// Corresponds to AdditionalInformationOfAnnotationsVisible despite the different name.
        /// </summary>
        IViewerSettingsBuilder SetAdditionalInformationsVisible(bool enabled);

        /// <summary>
        /// Listed after the annotation setters, unlike IsAutomatischeAufloesungEnabled, which sits
        /// with the other resolution levels in IViewerSettings.
        /// </summary>
        IViewerSettingsBuilder SetAutomatischeAufloesung(bool enabled);

        IViewerSettingsBuilder SetNoteEnabled(bool enabled);

        IViewerSettingsBuilder SetBildlaufEnabled(bool enabled);

        IViewerSettingsBuilder SetHotSpotNavigationEnabled(bool enabled);

        IViewerSettingsBuilder SetShowPagesOfAttachmentEnabled(bool enabled);

        IViewerSettingsBuilder SetMainZoomLevel(double value);

        IViewerSettings Build();
    }
}
