/*
 * Declares the bindable settings of the document viewer control as WPF dependency properties, and
 * each one is registered once, statically, on the DocumentViewer type. These settings cover the
 * shown documents and pages, annotation modes and templates, side tabs, toolbar parts, the
 * magnifier, resolution and zoom. Each registration pairs a default value with optional callbacks.
 * The second metadata argument is a PropertyChangedCallback, which WPF runs only when the
 * effective value actually changes. The third is a CoerceValueCallback, which WPF runs first on
 * every set or CoerceValue call and which can replace the value. Read-only settings are registered
 * through DependencyPropertyKey objects, so only code holding the key can write them.
 */
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Interface;
using Torderel.DocumentViewer.Interface.ViewerSettings;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DataTemplateSelector = Torderel.DocumentViewer.Controls.Utils.DataTemplateSelector;

namespace Torderel.DocumentViewer.Controls
{
    /// <summary>
    /// Vorschaukontrolle für Dokumente mit Support für mehrere Seiten, Dokumente mit unterschiedlichen Dokumenttypen und Übersichtsseite
    /// </summary>
    public partial class DocumentViewer : Control, IDocumentViewerUC, IDisposable
    {
        #region Expander
        /// <summary>
        /// These three are registered under string literals rather than nameof, so renaming their
        /// wrapper properties leaves these registration names unchanged. Each one has only a coerce
        /// callback (the third argument). That callback runs on every assignment, even when the
        /// value repeats, and it can change the stored value. No changed callback is registered.
        /// All three default to false, so every expander starts collapsed.
        /// </summary>
        public static readonly DependencyProperty LeftExpanderExpandedProperty = DependencyProperty.Register("LeftExpanderExpanded", typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false, null, OnLeftExpanderExpandedSet));
        /// <summary>
        /// Uses the same pattern as the left expander: default false, and
        /// OnBottomExpanderExpandedSet runs as the coerce callback on each set, before the value is
        /// stored.
        /// </summary>
        public static readonly DependencyProperty BottomExpanderExpandedProperty = DependencyProperty.Register("BottomExpanderExpanded", typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false, null, OnBottomExpanderExpandedSet));
        /// <summary>
        /// Uses the same pattern as the left expander: default false, and
        /// OnRightExpanderExpandedSet coerces each assigned value before it is stored.
        /// </summary>
        public static readonly DependencyProperty RightExpanderExpandedProperty = DependencyProperty.Register("RightExpanderExpanded", typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false, null, OnRightExpanderExpandedSet));
        #endregion

        #region Annotation
        /// <summary>
        /// This is a plain flag that defaults to false. It has no callbacks, so changing it
        /// triggers nothing in this class beyond the normal dependency property notification to
        /// bindings.
        /// </summary>
        public static readonly DependencyProperty AnnotationsEnabledProperty = DependencyProperty.Register(nameof(AnnotationsEnabled), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false));

        /// <summary>
        /// This is a plain flag that defaults to false and has no callbacks. It holds a state that
        /// other code must write whenever the clipboard content changes, because nothing here
        /// watches the clipboard.
        /// </summary>
        public static readonly DependencyProperty ClipBoardContainsAnnotationProperty = DependencyProperty.Register(nameof(ClipBoardContainsAnnotation), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false));

        /// <summary>
        /// The metadata leaves the changed callback null and registers
        /// OnAdditionalInformationOfAnnotationsVisibleSet as the coerce callback, so it runs on
        /// each set even when the value does not change. The default is false.
        /// </summary>
        public static readonly DependencyProperty AdditionalInformationOfAnnotationsVisibleProperty = DependencyProperty.Register(nameof(AdditionalInformationOfAnnotationsVisible), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false, null, OnAdditionalInformationOfAnnotationsVisibleSet));

        /// <summary>
        /// Gets or sets whether the annotations are visible.
        /// </summary>
        public static readonly DependencyProperty AnnotationsVisibleProperty = DependencyProperty.Register(nameof(AnnotationsVisible), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false, OnAnnotationsVisibleChanged, OnAnnotationVisibleSet));

        /// <summary>
        /// Code that still refers to this field gets an obsolete warning at build time. The
        /// property stays registered, defaults to null and has no callbacks, so setting it only
        /// stores the value.
        /// </summary>
        [Obsolete("Not supported anymore. Use HaftnotizTemplate/StempelTemplate instead.")]
        public static readonly DependencyProperty AnnotationTemplateProperty = DependencyProperty.Register(nameof(AnnotationTemplate), typeof(IAnnotationTemplate), typeof(DocumentViewer), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to null and has no callbacks. Code that reads it has to handle the null case,
        /// because there is no default template.
        /// </summary>
        public static readonly DependencyProperty HaftnotizTemplateProperty = DependencyProperty.Register(nameof(HaftnotizTemplate), typeof(IHaftnotizTemplate), typeof(DocumentViewer), new PropertyMetadata(null));

        /// <summary>
        /// The default is null, not an empty sequence. Consumers that enumerate the value must
        /// check for null first, because iterating a null IEnumerable throws.
        /// </summary>
        public static readonly DependencyProperty TextmarkerTemplatesProperty = DependencyProperty.Register(nameof(TextmarkerTemplates), typeof(IEnumerable<ITextmarkerTemplate>), typeof(DocumentViewer), new PropertyMetadata(null));

        /// <summary>
        /// Works like the text marker templates: the default is null rather than an empty sequence,
        /// and no callback reacts to changes.
        /// </summary>
        public static readonly DependencyProperty StempelAnnotationTemplatesProperty = DependencyProperty.Register(nameof(StempelAnnotationTemplates), typeof(IEnumerable<IStempelAnnotationTemplate>), typeof(DocumentViewer), new PropertyMetadata(null));

        /// <summary>
        /// This is the first of three add-mode flags, and each has only a changed callback. The
        /// callback runs when the value flips between false and true. Assigning the current value
        /// again, for example true over true, does not run it.
        /// </summary>
        public static readonly DependencyProperty IsAnnotationAddModeEnabledProperty = DependencyProperty.Register(nameof(IsAnnotationAddModeEnabled), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false, new PropertyChangedCallback(IsAnnotationAddModeEnabledPropertyChangedCallback)));

        /// <summary>
        /// Works like the annotation add mode: IsStempelAddModeEnabledPropertyChangedCallback runs
        /// only on a real change from the default false to true or back.
        /// </summary>
        public static readonly DependencyProperty IsStempelAddModeEnabledProperty = DependencyProperty.Register(nameof(IsStempelAddModeEnabled), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false, new PropertyChangedCallback(IsStempelAddModeEnabledPropertyChangedCallback)));

        /// <summary>
        /// Works like the other add modes: IsTextmarkerAddModeEnabledPropertyChangedCallback runs
        /// only when the flag actually changes value.
        /// </summary>
        public static readonly DependencyProperty IsTextmarkerAddModeEnabledProperty = DependencyProperty.Register(nameof(IsTextmarkerAddModeEnabled), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false, new PropertyChangedCallback(IsTextmarkerAddModeEnabledPropertyChangedCallback)));

        /// <summary>
        /// This is a plain flag that defaults to false. It has no callback, so other code reads it
        /// when it needs the value, rather than being notified here.
        /// </summary>
        public static readonly DependencyProperty IsNoteEditEnabledProperty = DependencyProperty.Register(nameof(IsNoteEditEnabled), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false));
        #endregion

        /// <summary>
        /// The identifier field is private, unlike most others here. Outside code therefore reads
        /// and writes this value through the IsPrintingEnabled property, while the registration
        /// still makes the property available to bindings and styles by name. Printing defaults to
        /// enabled (true).
        /// </summary>
        private static readonly DependencyProperty IsPrintingEnabledProperty = DependencyProperty.Register(nameof(IsPrintingEnabled), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(true));

        /// <summary>
        /// The int default of 255 is stored as given. No coerce or validate callback is registered,
        /// so zero, negative or very large values are accepted as they are.
        /// </summary>
        public static readonly DependencyProperty MaxLengthOfNoteProperty = DependencyProperty.Register(nameof(MaxLengthOfNote), typeof(int), typeof(DocumentViewer), new PropertyMetadata(DefaultMaxNoteLength));

        /// <summary>
        /// This is a plain flag that defaults to false and has no callbacks. Entering or leaving
        /// image selection mode therefore causes no reaction in this class.
        /// </summary>
        public static readonly DependencyProperty IsInImageSelectionModeProperty = DependencyProperty.Register(nameof(IsInImageSelectionMode), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false));

        /// <summary>
        /// Gets or sets whether the FullTextSelection Mode is available and Button is shown
        /// </summary>
        public static readonly DependencyProperty IsFullTextSelectionEnabledProperty = DependencyProperty.Register(nameof(IsFullTextSelectionEnabled), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false));

        /// <summary>
        /// Gets or sets whether only the FullTextSelectionMode is active.
        /// This is necessary for the FullTextSelectionMode behaviors, to avoid conflicts with other features of the DocumentViewerPage
        /// </summary>
        public static readonly DependencyProperty IsInFullTextSelectionModeProperty = DependencyProperty.Register(nameof(IsInFullTextSelectionMode), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false, OnIsInFullTextSelectionModeChanged));

        /// <summary>
        /// Metadata built from a callback alone uses the PropertyMetadata(PropertyChangedCallback)
        /// constructor. The default is then the type default, false for bool.
        /// OnIsColorInvertedChanged runs only when the value actually changes.
        /// </summary>
        public static readonly DependencyProperty IsColorConvertedProperty = DependencyProperty.Register(nameof(IsColorConverted), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(OnIsColorInvertedChanged));

        /// <summary>
        /// The enum default is Aufloesungsstufe.Automatisch. OnAufloesungsstufeSet is the coerce
        /// callback, so it runs on each assignment and can replace the value before it is stored.
        /// No changed callback is registered.
        /// </summary>
        public static readonly DependencyProperty AufloesungsstufeProperty = DependencyProperty.Register(nameof(Aufloesungsstufe), typeof(Aufloesungsstufe), typeof(DocumentViewer), new PropertyMetadata(Aufloesungsstufe.Automatisch, null, OnAufloesungsstufeSet));

        /// <summary>
        /// Defaults to AnzeigeOptimierung.Farbe. OnAnzeigeOptimierungSet is registered as the
        /// coerce callback, and no changed callback is registered.
        /// </summary>
        public static readonly DependencyProperty AnzeigeOptimierungProperty = DependencyProperty.Register(nameof(AnzeigeOptimierung), typeof(AnzeigeOptimierung), typeof(DocumentViewer), new PropertyMetadata(AnzeigeOptimierung.Farbe, null, OnAnzeigeOptimierungSet));

        /// <summary>
        /// Defaults to true, so the output menu items start enabled.
        /// AreOutputMenuItemsEnabledPropertyChangedCallback runs only when the value actually
        /// changes.
        /// </summary>
        public static readonly DependencyProperty AreOutputMenuItemsEnabledProperty = DependencyProperty.Register(nameof(AreOutputMenuItemsEnabled), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(true, AreOutputMenuItemsEnabledPropertyChangedCallback));

        /// <summary>
        /// Registered as read-only with a private key, so only this class can set the panel with
        /// SetValue(key, value). It stays null until that happens.
        /// </summary>
        private static readonly DependencyPropertyKey ExternalToolBarButtonsStackPanelProperty = DependencyProperty.RegisterReadOnly(
            nameof(ExternalToolBarButtonsStackPanel), typeof(StackPanel), typeof(DocumentViewer), new PropertyMetadata(null));
        /// <summary>
        /// Unlike the first panel key, this key is public. Any code holding it can set the second
        /// panel through SetValue with the key. The value defaults to null.
        /// </summary>
        public static readonly DependencyPropertyKey SecondExternalToolBarButtonsStackPanelProperty = DependencyProperty.RegisterReadOnly(
            nameof(SecondExternalToolBarButtonsStackPanel), typeof(StackPanel), typeof(DocumentViewer), new PropertyMetadata(null));

        /// <summary>
        /// The private key allows only this class to assign the collection. The default is null
        /// rather than an empty collection, so readers must handle null until the collection is
        /// set.
        /// </summary>
        private static readonly DependencyPropertyKey ExternalContextMenuItemsProperty = DependencyProperty.RegisterReadOnly(
            nameof(ExternalContextMenuItems), typeof(ObservableCollection<UIElement>), typeof(DocumentViewer), new PropertyMetadata(null));

        /// <summary>
        /// The key is internal, so any type in this assembly can set the angle. The default is
        /// double.NaN. Because NaN never compares equal to anything, including itself, readers must
        /// test it with double.IsNaN instead of ==.
        /// </summary>
        internal static readonly DependencyPropertyKey SelectedPageRotationAnglePropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(SelectedPageRotationAngle), typeof(double), typeof(DocumentViewer), new PropertyMetadata(double.NaN));

        /// <summary>
        /// Property for the selected page rotation angle, provided by the internal rotation manager.
        /// </summary>
        public static readonly DependencyProperty SelectedPageRotationAngleProperty = SelectedPageRotationAnglePropertyKey.DependencyProperty;


        /// <summary>
        /// Property zur Anzahl der enthaltenen Dokumenten.
        /// </summary>
        public static readonly DependencyProperty DocumentCountProperty = DependencyProperty.Register(nameof(DocumentCount), typeof(int), typeof(DocumentViewer), new PropertyMetadata(0));

        /// <summary>
        /// Property zu den im Control enthaltenen Dokumenten
        /// </summary>
        public static readonly DependencyProperty DocumentsProperty = DependencyProperty.Register(nameof(Documents), typeof(IList), typeof(DocumentViewer), new PropertyMetadata(null, OnDocumentsChanged));
        
        /// <summary>
        /// Property zum aktiven Dokument.
        /// </summary>
        public static readonly DependencyProperty ActiveDocumentProperty = DependencyProperty.Register(nameof(ActiveDocument), typeof(IDocument), typeof(DocumentViewer), new PropertyMetadata(null, OnDocumentChanged));

        /// <summary>
        /// This is a plain flag that defaults to true and has no callbacks.
        /// </summary>
        public static readonly DependencyProperty StempelEnabledProperty = DependencyProperty.Register(nameof(StempelEnabled), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(true));

        /// <summary>
        /// Defaults to true, so the stamp configuration is available unless a host turns it off. It
        /// has no callbacks.
        /// </summary>
        public static readonly DependencyProperty IsStempelConfigurationEnabledProperty = DependencyProperty.Register(nameof(IsStempelConfigurationEnabled), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(true));

        /// <summary>
        /// Property zum Index des aktiven Dokumentes innerhalb der Liste der Dokumente.
        /// </summary>
        public static readonly DependencyProperty ActiveDocumentIndexProperty = DependencyProperty.Register(nameof(ActiveDocumentIndex), typeof(int), typeof(DocumentViewer), new PropertyMetadata(-1, OnActiveDocumentIndexChanged));

       

       

        /// <summary>
        /// Define the Annotations Color Template
        /// </summary>
        public static readonly DependencyProperty MarkerDataTemplateProperty = DependencyProperty.Register(nameof(MarkerDataTemplate), typeof(DataTemplate), typeof(DocumentViewer), new PropertyMetadata(null));

        /// <summary>
        /// Define the ItemTemplateSelector, defining dynamic DataTemplates by the use of IDocumentPart
        /// </summary>
        public static readonly DependencyProperty ItemTemplateSelectorProperty = DependencyProperty.Register(nameof(ItemTemplateSelector), typeof(DataTemplateSelector), typeof(DocumentViewer), new PropertyMetadata(null, OnItemTemplateSelectorChanged));
        
        
        /// <summary>
        /// Property zur aktuell ausgewählten Seite im aktiven Dokument.
        /// </summary>
        public static readonly DependencyProperty SelectedPageProperty = DependencyProperty.Register(nameof(SelectedPage), typeof(IPage), typeof(DocumentViewer), new PropertyMetadata(null, OnSelectedPageChanged));

        /// <summary>
        /// Property zum Index der aktuell ausgewählten Seite im aktiven Dokument.
        /// </summary>
        public static readonly DependencyProperty SelectedPageIndexProperty = DependencyProperty.Register(nameof(SelectedPageIndex), typeof(int), typeof(DocumentViewer), new PropertyMetadata(0, OnSelectedPageIndexChanged));

        /// <summary>
        /// Property zur aktuell angezeigten Seite im aktiven Dokument.
        /// </summary>
        public static readonly DependencyProperty ActivePageProperty = DependencyProperty.Register(nameof(ActivePage), typeof(IPage), typeof(DocumentViewer), new PropertyMetadata(null, OnActivePageChanged));

        /// <summary>
        /// Property zum Index der aktuell angezeigten Seite im aktiven Dokument.
        /// </summary>
        public static readonly DependencyProperty ActivePageIndexProperty = DependencyProperty.Register(nameof(ActivePageIndex), typeof(int), typeof(DocumentViewer), new PropertyMetadata(0, OnActivePageIndexChanged));

        /// <summary>
        /// Property zur Anzahl der Seiten im aktiven Dokument.
        /// </summary>
        public static readonly DependencyProperty TotalPageCountProperty = DependencyProperty.Register(nameof(TotalPageCount), typeof(int), typeof(DocumentViewer), new PropertyMetadata(0));

        /// <summary>
        /// Property zum aktiv angezeigten Dokumentenbestandteil.
        /// </summary>
        public static readonly DependencyProperty ActiveDocumentPartProperty = DependencyProperty.Register(nameof(ActiveDocumentPart), typeof(IDocumentPart), typeof(DocumentViewer), new PropertyMetadata(null, OnActiveDocumentPartChanged));

        /// <summary>
        /// Property zum Aktivieren und Deaktivieren des HostpotNavigators
        /// </summary>
        public static readonly DependencyProperty IsHotSpotNavigationEnabledProperty = DependencyProperty.Register(nameof(IsHotSpotNavigationEnabled), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(true, null, OnIsHotSpotNavigationEnabledSet));

        /// <summary>
        /// Property zum Ausblenden des Button für die Konfiguration des Hotspot-Navigator
        /// </summary>
        public static readonly DependencyProperty IsOcrHotSpotNavigationConfigurationEnabledProperty = DependencyProperty.Register(nameof(IsOcrHotSpotNavigationConfigurationEnabled), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(true));

        /// <summary>
        /// The changed callback is left null, and OnIsNoteEnabledSet is the coerce callback. That
        /// callback runs on every set and can override the requested value. The default is false.
        /// </summary>
        public static readonly DependencyProperty IsNoteEnabledProperty = DependencyProperty.Register(nameof(IsNoteEnabled), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false, null, OnIsNoteEnabledSet));

        /// <summary>
        /// Defaults to true and has no callbacks. It is stored independently of IsNoteEnabled, and
        /// nothing in this registration links the two properties.
        /// </summary>
        public static readonly DependencyProperty IsNoteConfigurationEnabledProperty = DependencyProperty.Register(nameof(IsNoteConfigurationEnabled), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(true));

        /// <summary>
        /// Fit-to-page and fit-to-width both default to false and both use coerce callbacks only.
        /// Any rule that keeps the two modes apart can only be applied inside
        /// OnIsFitToPageEnabledSet and OnIsFitToWidthEnabledSet.
        /// </summary>
        public static readonly DependencyProperty IsFitToPageEnabledProperty = DependencyProperty.Register(nameof(IsFitToPageEnabled), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false, null, OnIsFitToPageEnabledSet));

        /// <summary>
        /// Works like fit-to-page: the default is false and OnIsFitToWidthEnabledSet coerces each
        /// assigned value.
        /// </summary>
        public static readonly DependencyProperty IsFitToWidthEnabledProperty = DependencyProperty.Register(nameof(IsFitToWidthEnabled), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false, null, OnIsFitToWidthEnabledSet));

        /// <summary>
        /// Property zum Ändern der Sichtbarkeit / Ausblenden der Toolbar des DocumentViewer Controls
        /// </summary>
        public static readonly DependencyProperty ToolbarVisibilityProperty = DependencyProperty.Register(nameof(ToolbarVisibility), typeof(Visibility), typeof(DocumentViewer), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Property zum Einstellen der Überschrift des OCR-Tabs
        /// </summary>
        public static readonly DependencyProperty OcrTabHeaderProperty =
            DependencyProperty.Register(nameof(OcrTabHeader), typeof(string), typeof(DocumentViewer),
                new PropertyMetadata("OCR"));

        /// <summary>
        /// Property zum Einstellen auf welcher Seite (links/rechts/oben/unten) sich der OCR-Tab befinden soll
        /// </summary>
        public static readonly DependencyProperty OcrTabPlacementProperty =
            DependencyProperty.Register(nameof(OcrTabPlacement), typeof(TabPlacement), typeof(DocumentViewer),
                new PropertyMetadata(TabPlacement.Rechts, OnOcrTabPlacementChanged, OnOcrTabPlacementSet));

        /// <summary>
        /// Has both callbacks. WPF first runs OnOcrTabMinimizedSet to coerce the value, then runs
        /// OnOcrTabMinimizedChanged only if the coerced result differs from the old value. For
        /// example, if setting true is coerced back to the current false, the changed callback does
        /// not run.
        /// </summary>
        public static readonly DependencyProperty OcrTabMinimizedProperty =
            DependencyProperty.Register(nameof(OcrTabMinimized), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(false, OnOcrTabMinimizedChanged, OnOcrTabMinimizedSet));

        /// <summary>
        /// Property um Tab/TabItem ein oder ausblenden zu können
        /// </summary>
        public static readonly DependencyProperty OcrTabHiddenProperty =
            DependencyProperty.Register(nameof(OcrTabHidden), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(true));

        /// <summary>
        /// Property zum Einstellen der Überschrift des Such-Tabs
        /// </summary>
        public static readonly DependencyProperty SearchTabHeaderProperty =
            DependencyProperty.Register(nameof(SearchTabHeader), typeof(string), typeof(DocumentViewer),
                new PropertyMetadata("Suche"));

        /// <summary>
        /// Property zum Einstellen auf welcher Seite (links/rechts/oben/unten) sich der Such-Tab befinden soll
        /// </summary>
        public static readonly DependencyProperty SearchTabPlacementProperty =
            DependencyProperty.Register(nameof(SearchTabPlacement), typeof(TabPlacement), typeof(DocumentViewer),
                new PropertyMetadata(TabPlacement.Rechts, OnSearchTabPlacementChanged, OnSearchTabPlacementSet));


        /// <summary>
        /// Property zum Einstellen ob die Suchleiste angezeigt werden soll
        /// </summary>
        public static readonly DependencyProperty IsSearchEnabledProperty =
            DependencyProperty.Register(nameof(IsSearchEnabled), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(false));

        /// <summary>
        /// Property zum Einstellen der Warnmeldung, welche anstelle des Suchsteuerelementes angezeigt wird,
        /// wenn es nicht genutzt werden kann.
        /// </summary>
        public static readonly DependencyProperty SearchTabWarningMessageProperty =
            DependencyProperty.Register(nameof(SearchTabWarningMessage), typeof(string), typeof(DocumentViewer),
                new PropertyMetadata(null));

        /// <summary>
        /// Property um den Reiter/Tab einzublenden/ausblenden
        /// </summary>
        public static readonly DependencyProperty IsSearchTabVisibleProperty =
            DependencyProperty.Register(nameof(IsSearchTabVisible), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(false, IsSearchTabVisiblePropertyCallback));


        /// <summary>
        /// Metadata built from a callback alone leaves the default as default(double), which is
        /// 0.0. SideExpanderMaxWidthPropertyChangedCallback runs only when the width changes from
        /// its current value.
        /// </summary>
        public static readonly DependencyProperty SideExpanderMaxWidthProperty = DependencyProperty.Register(nameof(SideExpanderMaxWidth), typeof(double), typeof(DocumentViewer), new PropertyMetadata(SideExpanderMaxWidthPropertyChangedCallback));
        /// <summary>
        /// Works like the maximum width: the default is 0.0, and
        /// SideExpanderMinWidthPropertyChangedCallback runs on each real change. No registration
        /// here keeps the minimum below the maximum.
        /// </summary>
        public static readonly DependencyProperty SideExpanderMinWidthProperty = DependencyProperty.Register(nameof(SideExpanderMinWidth), typeof(double), typeof(DocumentViewer), new PropertyMetadata(SideExpanderMinWidthPropertyChangedCallback));

        /// <summary>
        /// Property zum Einstellen der Überschrift des Thumbnailtabs (linkes Popup)
        /// </summary>
        public static readonly DependencyProperty ThumbnailTabHeaderProperty =
            DependencyProperty.Register(nameof(ThumbnailTabHeader), typeof(string), typeof(DocumentViewer),
                new PropertyMetadata("Seiten"));

        /// <summary>
        /// Property zum Einstellen auf welcher Seite (links/rechts/oben/unten) die Vorschaubilder des Inhalts dargestellt werden sollen.
        /// Beinhaltet das darzustellende Panel.
        /// </summary>
        public static readonly DependencyProperty ThumbnailTabPlacementProperty =
            DependencyProperty.Register(nameof(ThumbnailTabPlacement), typeof(TabPlacement), typeof(DocumentViewer),
                new PropertyMetadata(TabPlacement.Links, OnThumbnailTabPlacementChanged, OnThumbnailTabPlacementSet));

        /// <summary>
        /// Follows the same coerce-then-change order as the OCR tab: OnThumbnailTabMinimizedSet
        /// runs on every set, and OnThumbnailTabMinimizedChanged runs only when the coerced value
        /// differs from the old one. The default is false.
        /// </summary>
        public static readonly DependencyProperty ThumbnailTabMinimizedProperty =
            DependencyProperty.Register(nameof(ThumbnailTabMinimized), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(false, OnThumbnailTabMinimizedChanged, OnThumbnailTabMinimizedSet));

        /// <summary>
        /// Property um Tab/TabItem einzublenden/ausblenden
        /// </summary>
        public static readonly DependencyProperty ThumbnailTabHiddenProperty =
            DependencyProperty.Register(nameof(ThumbnailTabHidden), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(false));

        /// <summary>
        /// Property zum Einstellen der Überschrift des Rechnungstabs
        /// </summary>
        public static readonly DependencyProperty RechnungTabHeaderProperty =
            DependencyProperty.Register(nameof(RechnungTabHeader), typeof(string), typeof(DocumentViewer),
                new PropertyMetadata("eRechnung"));

        /// <summary>
        /// Property zum Einstellen auf welcher Seite (links/rechts/oben/unten) sich der RechnungTab befinden soll
        /// </summary>
        public static readonly DependencyProperty RechnungTabPlacementProperty =
            DependencyProperty.Register(nameof(RechnungTabPlacement), typeof(TabPlacement), typeof(DocumentViewer),
                new PropertyMetadata(TabPlacement.Rechts, OnRechnungTabPlacementChanged, OnRechnungTabPlacementSet));

        /// <summary>
        /// Property um Tab/TabItem ein oder ausblenden zu können
        /// </summary>
        public static readonly DependencyProperty RechnungTabHiddenProperty =
            DependencyProperty.Register(nameof(RechnungTabHidden), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(true));

        /// <summary>
        /// Property zum Einstellen der Überschrift des AnlagenTabs
        /// </summary>
        public static readonly DependencyProperty AttachmentTabHeaderProperty =
            DependencyProperty.Register(nameof(AttachmentTabHeader), typeof(string), typeof(DocumentViewer),
                new PropertyMetadata("Anlagen"));

        /// <summary>
        /// Property zum Einstellen auf welcher Seite (links/rechts/oben/unten) sich der AnlagenTab befinden soll
        /// </summary>
        public static readonly DependencyProperty AttachmentTabPlacementProperty =
            DependencyProperty.Register(nameof(AttachmentTabPlacement), typeof(TabPlacement), typeof(DocumentViewer),
                new PropertyMetadata(TabPlacement.Rechts, OnAttachmentTabPlacementChanged,
                    OnAttachmentTabPlacementSet));

        /// <summary>
        /// Follows the same two-callback order: OnAttachmentTabMinimizedSet coerces first, and
        /// OnAttachmentTabMinimizedChanged runs only when the effective value changes. The default
        /// is false.
        /// </summary>
        public static readonly DependencyProperty AttachmentTabMinimizedProperty =
            DependencyProperty.Register(nameof(AttachmentTabMinimized), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(false, OnAttachmentTabMinimizedChanged, OnAttachmentTabMinimizedSet));

        /// <summary>
        /// Property um Tab/TabItem ein oder ausblenden zu können
        /// </summary>
        public static readonly DependencyProperty AttachmentTabHiddenProperty =
            DependencyProperty.Register(nameof(AttachmentTabHidden), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(false));

        /// <summary>
        /// Property zum Einstellen der Sichtbarkeit / Ausblenden der Statusleiste des DocumentViewer Controls
        /// </summary>
        public static readonly DependencyProperty StatusBarVisibilityProperty =
            DependencyProperty.Register(nameof(StatusBarVisibility), typeof(Visibility), typeof(DocumentViewer),
                new PropertyMetadata(Visibility.Visible));


        /// <summary>
        /// Follows the same two-callback order as the other minimized tab flags:
        /// OnRechnungTabMinimizedSet coerces first, and OnRechnungTabMinimizedChanged runs only on
        /// a real change. The default is false.
        /// </summary>
        public static readonly DependencyProperty RechnungTabMinimizedProperty =
            DependencyProperty.Register(nameof(RechnungTabMinimized), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(false, OnRechnungTabMinimizedChanged, OnRechnungTabMinimizedSet));

        /// <summary>
        /// Property zum Einstellen der Sichtbarkeit / Ausblenden des DocumentNavigator in der Statusleiste des DocumentViewer Controls
        /// </summary>
        public static readonly DependencyProperty DocumentNavigatorVisibilityProperty =
            DependencyProperty.Register(nameof(DocumentNavigatorVisibility), typeof(Visibility), typeof(DocumentViewer),
                new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Property zum Einstellen der Sichtbarkeit der Dokumentennummer im DokumentNavigator in der Statusleiste
        /// </summary>
        public static readonly DependencyProperty DocumentNavigatorDocumentNumberVisibilityProperty =
            DependencyProperty.Register(nameof(DocumentNavigatorDocumentNumberVisibility), typeof(Visibility), typeof(DocumentViewer),
                new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Defaults to false. IsMoveToNextDocumentAlwaysEnabledPropertyChangedCallback runs only
        /// when the flag actually flips, so setting it again to the same value has no effect.
        /// </summary>
        public static readonly DependencyProperty IsMoveToNextDocumentAlwaysEnabledProperty =
           DependencyProperty.Register(nameof(IsMoveToNextDocumentAlwaysEnabled), typeof(bool), typeof(DocumentViewer),
               new PropertyMetadata(false, IsMoveToNextDocumentAlwaysEnabledPropertyChangedCallback));

        /// <summary>
        /// The counterpart of the next-document flag: the default is false, and
        /// IsMoveToPreviousDocumentAlwaysEnabledPropertyChangedCallback runs only on a real change.
        /// </summary>
        public static readonly DependencyProperty IsMoveToPreviousDocumentAlwaysEnabledProperty =
            DependencyProperty.Register(nameof(IsMoveToPreviousDocumentAlwaysEnabled), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(false, IsMoveToPreviousDocumentAlwaysEnabledPropertyChangedCallback));

        /// <summary>
        /// Gets or sets whether the internal control menu section should be visible. This menu depends strongly on the provided viewer settings and the current dependency properties, reacting on changes strongly.
        /// </summary>
        public static readonly DependencyProperty AreOptimizationOptionsAvailableProperty =
            DependencyProperty.Register(nameof(AreOptimizationOptionsAvailable), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(false));

        /// <summary>
        /// Gets or sets whether the magnifier area is visible for the user
        /// </summary>
        public static readonly DependencyProperty IsMagnifierEnabledProperty =
            DependencyProperty.Register(nameof(IsMagnifierEnabled), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(false));


        /// <summary>
        /// Gets or sets whether the magnifier area should be static or not
        /// </summary>
        public static readonly DependencyProperty IsMagnifierAreaFixedProperty =
            DependencyProperty.Register(nameof(IsMagnifierAreaFixed), typeof(bool), typeof(DocumentViewer));

        /// <summary>
        /// Defaults to false. OnIsMagnifierAreaOpenedSet is the coerce callback, so each attempt to
        /// open or close the magnifier passes through it and may be overridden.
        /// </summary>
        public static readonly DependencyProperty IsMagnifierAreaOpenedProperty =
            DependencyProperty.Register(nameof(IsMagnifierAreaOpened), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(false, null, OnIsMagnifierAreaOpenedSet));

        /// <summary>
        /// This is one of the few flags that default to true, with
        /// OnIsAutomatischeAufloesungsstufeCheckedSet as its coerce callback. It is registered
        /// independently of the Aufloesungsstufe property, and any link between the two can only
        /// come from the callbacks.
        /// </summary>
        public static readonly DependencyProperty IsAutomatischeAufloesungsstufeCheckedProperty =
            DependencyProperty.Register(nameof(IsAutomatischeAufloesungsstufeChecked), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(true, null, OnIsAutomatischeAufloesungsstufeCheckedSet));

        /// <summary>
        /// Defaults to false. OnIsBildlaufEnabledSet runs as the coerce callback on every
        /// assignment, and no changed callback is registered.
        /// </summary>
        public static readonly DependencyProperty IsBildlaufEnabledProperty =
            DependencyProperty.Register(nameof(IsBildlaufEnabled), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(false, null, OnIsBildlaufEnabledSet));

        /// <summary>
        /// The type is int with a default of 200, and the value passes through
        /// OnMagnifierZoomLevelSet on each set. No validate callback is registered, so any range
        /// check can only happen in that coerce callback.
        /// </summary>
        public static readonly DependencyProperty MagnifierZoomLevelProperty =
            DependencyProperty.Register(nameof(MagnifierZoomLevel), typeof(int), typeof(DocumentViewer),
                new PropertyMetadata(200, null, OnMagnifierZoomLevelSet));

        /// <summary>
        /// The 200d literal is needed because a dependency property's default must match its
        /// registered type exactly. An int 200 would make registration throw an ArgumentException
        /// when the type is initialized. OnMagnifierAreaHeightSet coerces each assigned height.
        /// </summary>
        public static readonly DependencyProperty MagnifierAreaHeightProperty =
            DependencyProperty.Register(nameof(MagnifierAreaHeight), typeof(double), typeof(DocumentViewer),
                new PropertyMetadata(200d, null, OnMagnifierAreaHeightSet));

        /// <summary>
        /// Has both callbacks and defaults to false. OnShowPagesOfAttachmentsSet coerces each
        /// assignment, then OnShowPagesOfAttachmentsPropertyChanged runs only if the resulting
        /// value differs from the previous one.
        /// </summary>
        public static readonly DependencyProperty ShowPagesOfAttachmentsProperty =
            DependencyProperty.Register(nameof(ShowPagesOfAttachments), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(false, OnShowPagesOfAttachmentsPropertyChanged, OnShowPagesOfAttachmentsSet));

        /// <summary> 
        /// Toggles the "show pages of attachments" configuration option button.
        /// </summary>
        public static readonly DependencyProperty IsShowPagesOfAttachmentsConfigurationEnabledProperty =
            DependencyProperty.Register(nameof(IsShowPagesOfAttachmentsConfigurationEnabled), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(true, null));

        /// <summary>
        /// This is a plain flag that defaults to false, so editing is off unless a host enables it.
        /// It has no callbacks.
        /// </summary>
        public static readonly DependencyProperty AllowEditingProperty = DependencyProperty.Register(
            nameof(AllowEditing), typeof(bool), typeof(DocumentViewer), new PropertyMetadata(false));

        /// <summary>
        /// Allows to define a token resolver for stempel annotations. If set, the tokens in the text of the stempel 
        /// will be resolved individually for each document part via invocation of the function, provided with the token.
        /// </summary>
        public static readonly DependencyProperty StempelAnnotationTokenResolverProperty =
            DependencyProperty.Register(nameof(StempelAnnotationTokenResolver), typeof(Func<string, string>),
                typeof(DocumentViewer), new PropertyMetadata(null));

        /// <summary>
        /// Property zum Setzen des Viewer Einstellungen zum Anzeigen bestimmter Funktionen
        /// </summary>
        public static readonly DependencyProperty ViewerSettingsProperty =
            DependencyProperty.Register(nameof(ViewerSettings), typeof(IViewerSettings), typeof(DocumentViewer),
                new PropertyMetadata(OnViewerSettingsPropertyChanged));

        /// <summary>
        /// Property zum Aktivieren und Deaktivieren der Ladeanzeige der Suchmarkierungen
        /// </summary>
        public static readonly DependencyProperty IsLoadingSearchMarkersPropertyProperty =
            DependencyProperty.Register(nameof(IsLoadingSearchMarkers), typeof(bool), typeof(DocumentViewer),
                new PropertyMetadata(OnIsLoadingSearchMarkersChanged));

        /// <summary>
        /// Property zur Vergrößerungsstufe in der Hauptansicht.
        /// </summary>
        public static readonly DependencyProperty MainZoomLevelProperty =
            DependencyProperty.Register(nameof(MainZoomLevel), typeof(double), typeof(DocumentViewer), new PropertyMetadata(1.0, null, MainZoomLevelChanged));
    }
}
