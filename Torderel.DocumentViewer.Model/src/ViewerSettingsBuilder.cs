/*
 * Applies a chosen set of viewer options to one IViewerSettings instance and returns the result of
 * DeepCopy on it. Every setter writes one option's Value, sets that option's CanOverrideRegistry
 * to false, and returns the builder so calls can be chained. Options the caller never sets keep
 * the Value and CanOverrideRegistry the instance already had. The two fit modes are mutually
 * exclusive, and so is each of two groups of three flags: switching one on switches its partners
 * off and clears their CanOverrideRegistry too. Build fills in a default for the Aufloesung group
 * when nothing in it is set.
 */
using System;
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Interface.ViewerSettings;
using Torderel.DocumentViewer.Utils;
#pragma warning disable 1591

namespace Torderel.DocumentViewer.Model
{
    /// <summary>
    /// Works directly on the instance given to the constructor, so the caller's object sees every
    /// setter call as it happens; only what Build returns comes from DeepCopy.
    /// </summary>
    public class ViewerSettingsBuilder : IViewerSettingsBuilder
    {
        /// <summary>
        /// Shared target of every setter and of Build. It is never replaced after construction, so
        /// calling Build twice applies its defaults to the same instance again.
        /// </summary>
        private readonly IViewerSettings _viewerSettings;

        public ViewerSettingsBuilder(IViewerSettings viewerSettings)
        {
            // Rejecting null here lets every setter and Build dereference _viewerSettings without
            // further checks.
            if (viewerSettings == null)
            {
                throw new ArgumentNullException(nameof(viewerSettings));
            }

            _viewerSettings = viewerSettings;
        }

        public IViewerSettingsBuilder SetOcrTabPlacement(TabPlacement tabPlacement)
        {
            _viewerSettings.OcrTabPlacement.Value = tabPlacement;
            // Clearing CanOverrideRegistry marks the option as set by the builder; every setter
            // below pairs its Value write with this step for the same option.
            _viewerSettings.OcrTabPlacement.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetThumbnailTabPlacement(TabPlacement tabPlacement)
        {
            _viewerSettings.ThumbnailTabPlacement.Value = tabPlacement;
            _viewerSettings.ThumbnailTabPlacement.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetAttachmentTabPlacement(TabPlacement tabPlacement)
        {
            _viewerSettings.AttachmentTabPlacement.Value = tabPlacement;
            _viewerSettings.AttachmentTabPlacement.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetInvoiceTabPlacement(TabPlacement tabPlacement)
        {
            _viewerSettings.InvoiceTabPlacement.Value = tabPlacement;
            _viewerSettings.InvoiceTabPlacement.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetSearchTabPlacement(TabPlacement tabPlacement)
        {
            _viewerSettings.SearchTabPlacement.Value = tabPlacement;
            _viewerSettings.SearchTabPlacement.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetRightExpanderExpanded(bool expanded)
        {
            _viewerSettings.RightExpanderExpanded.Value = expanded;
            _viewerSettings.RightExpanderExpanded.CanOverrideRegistry = false;

            return this;
        }

        /// <summary>
        /// No range check is made: zero, negative or NaN widths are stored as given, and the same
        /// holds for the other width, height and zoom setters.
        /// </summary>
        public IViewerSettingsBuilder SetRightExpanderWidth(double width)
        {
            _viewerSettings.RightExpanderWidth.Value = width;
            _viewerSettings.RightExpanderWidth.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetLeftExpanderExpanded(bool expanded)
        {
            _viewerSettings.LeftExpanderExpanded.Value = expanded;
            _viewerSettings.LeftExpanderExpanded.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetLeftExpanderWidth(double width)
        {
            _viewerSettings.LeftExpanderWidth.Value = width;
            _viewerSettings.LeftExpanderWidth.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetBottomExpanderExpanded(bool expanded)
        {
            _viewerSettings.BottomExpanderExpanded.Value = expanded;
            _viewerSettings.BottomExpanderExpanded.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetBottomExpanderHeight(double width)
        {
            _viewerSettings.BottomExpanderHeight.Value = width;
            _viewerSettings.BottomExpanderHeight.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetMagnifierAreaOpened(bool enabled)
        {
            _viewerSettings.IsMagnifierAreaOpened.Value = enabled;
            _viewerSettings.IsMagnifierAreaOpened.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetMagnifierAreaHeight(double height)
        {
            _viewerSettings.MagnifierAreaHeight.Value = height;
            _viewerSettings.MagnifierAreaHeight.CanOverrideRegistry = false;

            return this;
        }

        /// <summary>
        /// MagnifierZoomLevel takes an int while MainZoomLevel takes a double; both are stored
        /// unchecked.
        /// </summary>
        public IViewerSettingsBuilder SetMagnifierAreaZoomLevel(int zoomLevel)
        {
            _viewerSettings.MagnifierZoomLevel.Value = zoomLevel;
            _viewerSettings.MagnifierZoomLevel.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetFitToPage(bool enabled)
        {
            _viewerSettings.IsFitToPageEnabled.Value = enabled;
            _viewerSettings.IsFitToPageEnabled.CanOverrideRegistry = false;

            // Only enabling has a side effect. SetFitToPage(true) forces IsFitToWidthEnabled to
            // false and locks it, while SetFitToPage(false) leaves fit-to-width alone, so both can
            // end up false. Example: SetFitToWidth(true).SetFitToPage(true) ends with page true
            // and width false; the reverse order ends with width true and page false, so the last
            // enabling call wins.
            if (enabled)
            {
                _viewerSettings.IsFitToWidthEnabled.Value = false;
                _viewerSettings.IsFitToWidthEnabled.CanOverrideRegistry = false;
            }

            return this;
        }

        public IViewerSettingsBuilder SetFitToWidth(bool enabled)
        {
            _viewerSettings.IsFitToWidthEnabled.Value = enabled;
            _viewerSettings.IsFitToWidthEnabled.CanOverrideRegistry = false;

            // This mirrors SetFitToPage: enabling fit-to-width switches fit-to-page off and locks
            // it, and disabling touches nothing else.
            if (enabled)
            {
                _viewerSettings.IsFitToPageEnabled.Value = false;
                _viewerSettings.IsFitToPageEnabled.CanOverrideRegistry = false;
            }

            return this;
        }

        public IViewerSettingsBuilder SetFeinAufloesung(bool enabled)
        {
            _viewerSettings.IsFeinAufloesungEnabled.Value = enabled;
            _viewerSettings.IsFeinAufloesungEnabled.CanOverrideRegistry = false;

            // IsFeinAufloesungEnabled, IsMittelAufloesungEnabled and IsGrobAufloesungEnabled form
            // one group. Enabling any one of them sets the other two to false and clears their
            // CanOverrideRegistry, so it is the only true flag afterwards. Disabling clears just
            // this flag: SetFeinAufloesung(true) followed by SetFeinAufloesung(false) leaves all
            // three false until Build steps in.
            if (enabled)
            {
                _viewerSettings.IsMittelAufloesungEnabled.Value = false;
                _viewerSettings.IsMittelAufloesungEnabled.CanOverrideRegistry = false;
                _viewerSettings.IsGrobAufloesungEnabled.Value = false;
                _viewerSettings.IsGrobAufloesungEnabled.CanOverrideRegistry = false;
            }

            return this;
        }

        public IViewerSettingsBuilder SetMittelAufloesung(bool enabled)
        {
            _viewerSettings.IsMittelAufloesungEnabled.Value = enabled;
            _viewerSettings.IsMittelAufloesungEnabled.CanOverrideRegistry = false;

            if (enabled)
            {
                _viewerSettings.IsFeinAufloesungEnabled.Value = false;
                _viewerSettings.IsFeinAufloesungEnabled.CanOverrideRegistry = false;
                _viewerSettings.IsGrobAufloesungEnabled.Value = false;
                _viewerSettings.IsGrobAufloesungEnabled.CanOverrideRegistry = false;
            }

            return this;
        }

        public IViewerSettingsBuilder SetGrobAufloesung(bool enabled)
        {
            _viewerSettings.IsGrobAufloesungEnabled.Value = enabled;
            _viewerSettings.IsGrobAufloesungEnabled.CanOverrideRegistry = false;

            if (enabled)
            {
                _viewerSettings.IsFeinAufloesungEnabled.Value = false;
                _viewerSettings.IsFeinAufloesungEnabled.CanOverrideRegistry = false;
                _viewerSettings.IsMittelAufloesungEnabled.Value = false;
                _viewerSettings.IsMittelAufloesungEnabled.CanOverrideRegistry = false;
            }

            return this;
        }

        public IViewerSettingsBuilder SetKeineAnzeigeOptimierung(bool enabled)
        {
            _viewerSettings.IsKeineAnzeigeOptimierungEnabled.Value = enabled;
            _viewerSettings.IsKeineAnzeigeOptimierungEnabled.CanOverrideRegistry = false;

            // The Keine, Leichte and Starke AnzeigeOptimierung flags follow the same one-of-three
            // pattern as the Aufloesung group. Enabling one clears and locks the other two;
            // disabling touches only itself.
            if (enabled)
            {
                _viewerSettings.IsLeichteAnzeigeOptimierungEnabled.Value = false;
                _viewerSettings.IsLeichteAnzeigeOptimierungEnabled.CanOverrideRegistry = false;
                _viewerSettings.IsStarkeAnzeigeOptimierungEnabled.Value = false;
                _viewerSettings.IsStarkeAnzeigeOptimierungEnabled.CanOverrideRegistry = false;
            }

            return this;
        }

        public IViewerSettingsBuilder SetLeichteAnzeigeOptimierung(bool enabled)
        {
            _viewerSettings.IsLeichteAnzeigeOptimierungEnabled.Value = enabled;
            _viewerSettings.IsLeichteAnzeigeOptimierungEnabled.CanOverrideRegistry = false;

            if (enabled)
            {
                _viewerSettings.IsKeineAnzeigeOptimierungEnabled.Value = false;
                _viewerSettings.IsKeineAnzeigeOptimierungEnabled.CanOverrideRegistry = false;
                _viewerSettings.IsStarkeAnzeigeOptimierungEnabled.Value = false;
                _viewerSettings.IsStarkeAnzeigeOptimierungEnabled.CanOverrideRegistry = false;
            }

            return this;
        }

        public IViewerSettingsBuilder SetStarkeAnzeigeOptimierung(bool enabled)
        {
            _viewerSettings.IsStarkeAnzeigeOptimierungEnabled.Value = enabled;
            _viewerSettings.IsStarkeAnzeigeOptimierungEnabled.CanOverrideRegistry = false;

            if (enabled)
            {
                _viewerSettings.IsKeineAnzeigeOptimierungEnabled.Value = false;
                _viewerSettings.IsKeineAnzeigeOptimierungEnabled.CanOverrideRegistry = false;
                _viewerSettings.IsLeichteAnzeigeOptimierungEnabled.Value = false;
                _viewerSettings.IsLeichteAnzeigeOptimierungEnabled.CanOverrideRegistry = false;
            }

            return this;
        }

        public IViewerSettingsBuilder SetAnnotationsVisible(bool enabled)
        {
            _viewerSettings.AnnotationsVisible.Value = enabled;
            _viewerSettings.AnnotationsVisible.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetAdditionalInformationsVisible(bool enabled)
        {
            _viewerSettings.AdditionalInformationOfAnnotationsVisible.Value = enabled;
            _viewerSettings.AdditionalInformationOfAnnotationsVisible.CanOverrideRegistry = false;

            return this;
        }

        /// <summary>
        /// This flag has no partners to clear, so it can be true together with any flag of the
        /// Aufloesung group.
        /// </summary>
        public IViewerSettingsBuilder SetAutomatischeAufloesung(bool enabled)
        {
            _viewerSettings.IsAutomatischeAufloesungEnabled.Value = enabled;
            _viewerSettings.IsAutomatischeAufloesungEnabled.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetNoteEnabled(bool enabled)
        {
            _viewerSettings.IsNoteEnabled.Value = enabled;
            _viewerSettings.IsNoteEnabled.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetBildlaufEnabled(bool enabled)
        {
            _viewerSettings.IsBildlaufEnabled.Value = enabled;
            _viewerSettings.IsBildlaufEnabled.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetHotSpotNavigationEnabled(bool enabled)
        {
            _viewerSettings.IsHotSpotNavigationEnabled.Value = enabled;
            _viewerSettings.IsHotSpotNavigationEnabled.CanOverrideRegistry = false;

            return this;
        }

        public IViewerSettingsBuilder SetShowPagesOfAttachmentEnabled(bool enabled)
        {
            _viewerSettings.IsShowPagesOfAttachmentEnabled.Value = enabled;
            _viewerSettings.IsShowPagesOfAttachmentEnabled.CanOverrideRegistry = false;

            return this;
        }

        /// <summary>
        /// Nothing here ties MainZoomLevel to the fit flags, so setting a zoom leaves
        /// IsFitToPageEnabled and IsFitToWidthEnabled unchanged.
        /// </summary>
        public IViewerSettingsBuilder SetMainZoomLevel(double value)
        {
            _viewerSettings.MainZoomLevel.Value = value;
            _viewerSettings.MainZoomLevel.CanOverrideRegistry = false;

            return this;
        }

        /// <summary>
        /// Defaults are written to the shared instance before copying, so they also stay on the
        /// object passed to the constructor.
        /// </summary>
        public IViewerSettings Build()
        {
            if (!_viewerSettings.IsLeichteAnzeigeOptimierungEnabled.Value && 
                !_viewerSettings.IsKeineAnzeigeOptimierungEnabled.Value &&
                !_viewerSettings.IsStarkeAnzeigeOptimierungEnabled.Value &&
                !_viewerSettings.IsGrobAufloesungEnabled.Value)
            {
                _viewerSettings.IsKeineAnzeigeOptimierungEnabled.Value = true;
                _viewerSettings.IsKeineAnzeigeOptimierungEnabled.CanOverrideRegistry = false;
            }

            if (!_viewerSettings.IsFeinAufloesungEnabled.Value &&
                !_viewerSettings.IsGrobAufloesungEnabled.Value &&
                !_viewerSettings.IsMittelAufloesungEnabled.Value)
            {
                // If no Aufloesung flag is true, whether none was set or one was switched off
                // again, IsMittelAufloesungEnabled becomes true and locked. Example:
                // SetGrobAufloesung(true) then SetGrobAufloesung(false) leaves all three false, so
                // Build turns Mittel on.
                _viewerSettings.IsMittelAufloesungEnabled.Value = true;
                _viewerSettings.IsMittelAufloesungEnabled.CanOverrideRegistry = false;
            }
            
            // The cast requires the constructor argument to be a ViewerSettings. Any other
            // IViewerSettings implementation makes Build throw InvalidCastException, and only
            // after the defaults above have been written.
            return ((ViewerSettings) _viewerSettings).DeepCopy();
        }
    }
}
#pragma warning restore 1591
