/*
 * Wraps the inner document viewer held by the View declared in the XAML, and exports it through
 * MEF as IDocumentViewerUC under the name "DocViewerUC". Nearly every property and method forwards
 * straight to View.DocumentViewer, so the viewer state lives in the inner viewer. The only state
 * of this control is the converting engine. The constructor subscribes to the inner viewer's
 * events, and each handler raises the matching event again with this control as sender, so
 * consumers never deal with the inner viewer directly. The obsolete live-OCR members go through
 * HighResolutionLiveOcr and ConversionHelper with the internally set converting engine. The
 * current OCR entry points forward to the inner viewer, and Dispose passes disposal on to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Converting;
using Torderel.DocumentViewer.Utils;
using Torderel.DocumentViewer.Contracts;
using System.ComponentModel.Composition;
using Torderel.DocumentViewer.Contracts.Controls;
using System.IO;
using Torderel.DocumentViewer.Contracts.Exceptions;
using Torderel.DocumentViewer.Interface;
using Torderel.DocumentViewer.Interface.ViewerSettings;

namespace Torderel.DocumentViewer.ControlContainer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    [Export("DocViewerUC", typeof(IDocumentViewerUC))]
    public partial class MainWindow : UserControl, INotifyPropertyChanged, IDocumentViewerUC, IDisposable
    {
        /// <summary>
        /// Returns the element named "view" in the XAML, so View and view are the same instance. It
        /// stays null until InitializeComponent has run, which is why every forwarding member
        /// depends on the constructor having completed.
        /// </summary>
        public View.View View => view;


        /// <summary>
        /// Runs for every dependency property change on this control and turns it into an
        /// INotifyPropertyChanged notification named after the dependency property. Copying the
        /// delegate to a local first means the null check and the call use the same handler list
        /// even if a subscriber leaves in between. The event is raised before the base
        /// implementation runs.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            var propertyChanged = PropertyChanged;
            propertyChanged?.Invoke(this, new PropertyChangedEventArgs(e.Property.Name));
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// InitializeComponent must come first because it assigns the view field; subscribing
        /// before it would dereference null. The subscriptions are made once per instance, and the
        /// shown code never removes them.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            View.DocumentViewer.ActiveDocumentChanged += DocumentViewer_ActiveDocumentChanged;
            View.DocumentViewer.ActiveDocumentPartChanged += DocumentViewer_ActiveDocumentPartChanged;
            View.DocumentViewer.ActivePageChanged += DocumentViewer_ActivePageChanged;
            View.DocumentViewer.SelectedPageChanged += DocumentViewer_SelectedPageChanged;
            view.DocumentViewer.PrepareSelectionCompletedContextMenu += DocumentViewerOnPrepareSelectionCompletedContextMenu;
            view.DocumentViewer.NextDocumentRequested += DocumentViewer_NextDocumentRequested;
            view.DocumentViewer.PreviousDocumentRequested += DocumentViewer_PreviousDocumentRequested;
            View.DocumentViewer.NoteEditCompleted += DocumentViewerOnNoteEditCompleted;
            View.DocumentViewer.TabPlacementChanged += DocumentViewer_TabPlacementChanged;
            View.DocumentViewer.SearchRequested += DocumentViewer_SearchRequested;
        }

        /// <summary>
        /// The search text is passed through unchanged; only the sender becomes this control.
        /// </summary>
        private void DocumentViewer_SearchRequested(object sender, string e)
        {
            SearchRequested?.Invoke(this, e);
        }

        /// <summary>
        /// The null check reads the event field once and the call reads it again. The handlers
        /// below that copy the delegate into a local avoid that double read.
        /// </summary>
        private void DocumentViewer_TabPlacementChanged(object sender, TabPlacementChangedEventArgs tabPlacementChangedEventArgs)
        {
            if (TabPlacementChanged != null)
                TabPlacementChanged(this, tabPlacementChangedEventArgs);
        }

        private void DocumentViewerOnNoteEditCompleted(object sender, NoteEditCompletedEventArgs noteEditCompletedEventArgs)
        {
            if (NoteEditCompleted != null)
                NoteEditCompleted(this, noteEditCompletedEventArgs);
        }

        private void DocumentViewer_PreviousDocumentRequested(object sender, EventArgs e)
        {
            if (PreviousDocumentRequested != null)
                PreviousDocumentRequested(this, e);
        }

        private void DocumentViewer_NextDocumentRequested(object sender, EventArgs e)
        {
            if(NextDocumentRequested != null)
                NextDocumentRequested(this, e);
        }

        /// <summary>
        /// Relays the inner viewer's context-menu preparation so that consumers can add entries
        /// through this control. The same args object is handed on, so entries added by a
        /// subscriber end up in the inner viewer's menu.
        /// </summary>
        private void DocumentViewerOnPrepareSelectionCompletedContextMenu(object sender, PrepareSelectionCompletedContextMenuEventArgs prepareSelectionCompletedContextMenuEventArgs)
        {
            if (PrepareSelectionCompletedContextMenu != null)
                PrepareSelectionCompletedContextMenu(this, prepareSelectionCompletedContextMenuEventArgs);
        }


        #region IDocumentViewerUC Implementation

        /// <summary>
        /// Raised only from OnPropertyChanged, that is, for dependency properties of this control
        /// itself. The forwarding CLR properties below write to the inner viewer and not to this
        /// control, so setting them here does not raise this event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// These four events carry the inner viewer's DependencyPropertyChangedEventArgs
        /// unmodified. Property, OldValue and NewValue therefore describe the inner viewer's
        /// property, and only the sender is this control.
        /// </summary>
        public event DependencyPropertyChangedEventHandler ActiveDocumentChanged;
        public event DependencyPropertyChangedEventHandler ActiveDocumentPartChanged;
        public event DependencyPropertyChangedEventHandler ActivePageChanged;
        public event DependencyPropertyChangedEventHandler SelectedPageChanged;
        public event EventHandler<PrepareSelectionCompletedContextMenuEventArgs> PrepareSelectionCompletedContextMenu;
        public event EventHandler<NoteEditCompletedEventArgs> NoteEditCompleted;
        public event EventHandler<TabPlacementChangedEventArgs> TabPlacementChanged;
        public event EventHandler<string> SearchRequested;
        public event EventHandler NextDocumentRequested;
        public event EventHandler PreviousDocumentRequested;

        /// <summary>
        /// The four marker methods only forward. Whether a marker exists to focus or scroll to is
        /// decided by the inner viewer.
        /// </summary>
        public void SetFocusToFirstMarker()
        {
            View.DocumentViewer.SetFocusToFirstMarker();
        }

        public void ScrollToFirstMarker()
        {
            View.DocumentViewer.ScrollToFirstMarker();
        }

        public void SetFocusToFirstSearchMarker()
        {
            View.DocumentViewer.SetFocusToFirstSearchMarker();
        }

        public void ScrollToFirstSearchMarker()
        {
            View.DocumentViewer.ScrollToFirstSearchMarker();
        }

        /// <summary>
        /// Builds an option for the list overload of OverrideOutputCommand further down; the option
        /// is created by the inner viewer and returned unchanged.
        /// </summary>
        public OutputCommandOption CreateOutputCommandOption(string displayText, ImageSource icon, Action<UIElement> clickCallback)
        {
            return View.DocumentViewer.CreateOutputCommandOption(displayText, icon, clickCallback);
        }

        /// <summary>
        /// Two overloads. This one gives the output command a single click callback; the next one
        /// gives it a list of options built with CreateOutputCommandOption.
        /// </summary>
        public void OverrideOutputCommand(OutputCommandType type, string displayText, Action<UIElement> clickCallback)
        {
            View.DocumentViewer.OverrideOutputCommand(type, displayText, clickCallback);
        }

        public void OverrideOutputCommand(OutputCommandType type, string displayText, List<OutputCommandOption> options)
        {
            View.DocumentViewer.OverrideOutputCommand(type, displayText, options);
        }

        /// <summary>
        /// Marked obsolete only as a warning, so it still compiles for callers and still sets the
        /// inner viewer's AnnotationTemplate.
        /// </summary>
        [Obsolete("Not supported anymore. Use SetHaftnotizTemplate/SetStempelTemplate instead.")]
        public void SetAnnotationTemplate(IAnnotationTemplate template)
        {
            View.DocumentViewer.AnnotationTemplate = template;
        }

        public void SetHaftnotizTemplate(IHaftnotizTemplate template)
        {
            View.DocumentViewer.HaftnotizTemplate = template;
        }

        /// <summary>
        /// The sequence is handed over as is and not copied here, so a lazily evaluated sequence is
        /// enumerated by the inner viewer, not at this call.
        /// </summary>
        public void SetTextmarkerTemplates(IEnumerable<ITextmarkerTemplate> templates)
        {
            View.DocumentViewer.TextmarkerTemplates = templates;
        }

        public void SetStempelAnnotationTemplates(IEnumerable<IStempelAnnotationTemplate> templates)
        {
            View.DocumentViewer.StempelAnnotationTemplates = templates;
        }

        /// <summary>
        /// Copies the delegate to a local so that the null check and the call see the same
        /// subscriber list. The three handlers below use the same pattern.
        /// </summary>
        private void DocumentViewer_ActiveDocumentPartChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DependencyPropertyChangedEventHandler activeDocumentPartChanged = ActiveDocumentPartChanged;
            if (activeDocumentPartChanged != null)
                activeDocumentPartChanged(this, e);
        }

        private void DocumentViewer_ActiveDocumentChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DependencyPropertyChangedEventHandler activeDocumentChanged = ActiveDocumentChanged;
            if (activeDocumentChanged != null)
                activeDocumentChanged(this, e);
        }

        private void DocumentViewer_SelectedPageChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DependencyPropertyChangedEventHandler selectedPageChanged = SelectedPageChanged;
            if (selectedPageChanged != null)
                selectedPageChanged(this, e);
        }

        private void DocumentViewer_ActivePageChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DependencyPropertyChangedEventHandler activePageChanged = ActivePageChanged;
            if (activePageChanged != null)
                activePageChanged(this, e);
        }

        /// <summary>
        /// Read-only; the rotation is whatever the inner viewer currently reports for its selected
        /// page.
        /// </summary>
        public double SelectedPageRotationAngle => View.DocumentViewer.SelectedPageRotationAngle;

        /// <summary>
        /// From here down, each property is a plain pass-through. Getting reads the inner viewer
        /// and setting writes it, and no validation or caching happens in this control.
        /// </summary>
        public bool AreOutputMenuItemsEnabled
        {
            get { return View.DocumentViewer.AreOutputMenuItemsEnabled; }
            set { View.DocumentViewer.AreOutputMenuItemsEnabled = value; }
        }

        /// <summary>
        /// A non-generic IList, so any item type reaches the inner viewer; what it accepts is
        /// decided there.
        /// </summary>
        public IList Documents
        {
            get { return View.DocumentViewer.Documents; }
            set { View.DocumentViewer.Documents = value; }
        }

        /// <summary>
        /// The active document can be set either as an object or by its index in Documents. Both
        /// write to the inner viewer, which keeps the two in step.
        /// </summary>
        public IDocument ActiveDocument
        {
            get { return View.DocumentViewer.ActiveDocument; }
            set { View.DocumentViewer.ActiveDocument = value; }
        }

        public int ActiveDocumentIndex
        {
            get { return View.DocumentViewer.ActiveDocumentIndex; }
            set { View.DocumentViewer.ActiveDocumentIndex = value; }
        }

        public DataTemplate MarkerDataTemplate
        {
            get { return View.DocumentViewer.MarkerDataTemplate; }
            set { View.DocumentViewer.MarkerDataTemplate = value; }
        }

        /// <summary>
        /// Selected and active page are separate pairs of object and index, each forwarded
        /// separately. Their change notifications arrive through SelectedPageChanged and
        /// ActivePageChanged.
        /// </summary>
        public IPage SelectedPage
        {
            get { return View.DocumentViewer.SelectedPage; }
            set { View.DocumentViewer.SelectedPage = value; }
        }

        public int SelectedPageIndex
        {
            get { return View.DocumentViewer.SelectedPageIndex; }
            set { View.DocumentViewer.SelectedPageIndex = value; }
        }

        public IPage ActivePage
        {
            get { return View.DocumentViewer.ActivePage; }
            set { View.DocumentViewer.ActivePage = value; }
        }

        public int ActivePageIndex
        {
            get { return View.DocumentViewer.ActivePageIndex; }
            set { View.DocumentViewer.ActivePageIndex = value; }
        }

        /// <summary>
        /// Settable as well as readable; the value goes to the inner viewer unchanged.
        /// </summary>
        public int TotalPageCount
        {
            get { return View.DocumentViewer.TotalPageCount; }
            set { View.DocumentViewer.TotalPageCount = value; }
        }

        public IDocumentPart ActiveDocumentPart
        {
            get { return View.DocumentViewer.ActiveDocumentPart; }
            set { View.DocumentViewer.ActiveDocumentPart = value; }
        }

        public bool IsNoteEnabled
        {
            get { return View.DocumentViewer.IsNoteEnabled; }
            set { View.DocumentViewer.IsNoteEnabled = value; }
        }

        public bool IsNoteEditEnabled
        {
            get { return View.DocumentViewer.IsNoteEditEnabled; }
            set { View.DocumentViewer.IsNoteEditEnabled = value; }
        }

        /// <summary>
        /// The limit is forwarded without a range check, so zero or negative values reach the inner
        /// viewer as given.
        /// </summary>
        public int MaxLengthOfNote
        {
            get { return View.DocumentViewer.MaxLengthOfNote; }
            set { View.DocumentViewer.MaxLengthOfNote = value; }
        }

        public bool IsFitToPageEnabled
        {
            get { return View.DocumentViewer.IsFitToPageEnabled; }
            set { View.DocumentViewer.IsFitToPageEnabled = value; }
        }

        public bool IsFitToWidthEnabled
        {
            get { return View.DocumentViewer.IsFitToWidthEnabled; }
            set { View.DocumentViewer.IsFitToWidthEnabled = value; }
        }

        public Visibility ToolbarVisibility
        {
            get { return View.DocumentViewer.ToolbarVisibility; }
            set { View.DocumentViewer.ToolbarVisibility = value; }
        }

        /// <summary>
        /// The OCR, search, thumbnail, invoice and attachment tab groups each forward header,
        /// placement and visibility flags. Placement changes made by the user come back through
        /// TabPlacementChanged.
        /// </summary>
        public string OcrTabHeader
        {
            get { return View.DocumentViewer.OcrTabHeader; }
            set { View.DocumentViewer.OcrTabHeader = value; }
        }

        public TabPlacement OcrTabPlacement
        {
            get { return View.DocumentViewer.OcrTabPlacement; }
            set { View.DocumentViewer.OcrTabPlacement = value; }
        }

        public bool OcrTabHidden
        {
            get { return View.DocumentViewer.OcrTabHidden; }
            set { View.DocumentViewer.OcrTabHidden = value; }
        }

        public bool OcrTabMinimized
        {
            get { return View.DocumentViewer.OcrTabMinimized; }
            set { View.DocumentViewer.OcrTabMinimized = value; }
        }

        /// <summary>
        /// Kept only so that existing callers still compile. The getter always returns 0 and the
        /// setter discards the value; the same holds for the minimum width below.
        /// </summary>
        [Obsolete("Not part of the interface anymore")]
        public double OcrTabMaxResizeWidth { get { return default; } set { } }
        [Obsolete("Not part of the interface anymore")]
        public double OcrTabMinResizeWidth { get { return default; } set { } }

        public string SearchTabHeader
        {
            get { return View.DocumentViewer.SearchTabHeader; }
            set { View.DocumentViewer.SearchTabHeader = value; }
        }

        public TabPlacement SearchTabPlacement
        {
            get { return View.DocumentViewer.SearchTabPlacement; }
            set{ View.DocumentViewer.SearchTabPlacement = value; }
        }

        public bool IsSearchEnabled
        {
            get { return View.DocumentViewer.IsSearchEnabled; }
            set { View.DocumentViewer.IsSearchEnabled = value; }
        }

        /// <summary>
        /// The warning text is passed through as given, including null.
        /// </summary>
        public string SearchTabWarningMessage
        {
            get { return View.DocumentViewer.SearchTabWarningMessage; }
            set { View.DocumentViewer.SearchTabWarningMessage = value; }
        }

        public bool IsSearchTabVisible
        {
            get { return View.DocumentViewer.IsSearchTabVisible; }
            set { View.DocumentViewer.IsSearchTabVisible = value; }
        }

        public string ThumbnailTabHeader
        {
            get { return View.DocumentViewer.ThumbnailTabHeader; }
            set { View.DocumentViewer.ThumbnailTabHeader = value; }
        }

        public TabPlacement ThumbnailTabPlacement
        {
            get { return View.DocumentViewer.ThumbnailTabPlacement; }
            set { View.DocumentViewer.ThumbnailTabPlacement = value; }
        }

        public bool ThumbnailTabMinimized
        {
            get { return View.DocumentViewer.ThumbnailTabMinimized; }
            set { View.DocumentViewer.ThumbnailTabMinimized = value; }
        }

        public bool ThumbnailTabHidden
        {
            get { return View.DocumentViewer.ThumbnailTabHidden; }
            set { View.DocumentViewer.ThumbnailTabHidden = value; }
        }

        /// <summary>
        /// Same header, placement, minimized and hidden set as the thumbnail tab, forwarded to the
        /// inner viewer's Rechnung members.
        /// </summary>
        public string RechnungTabHeader
        {
            get { return View.DocumentViewer.RechnungTabHeader; }
            set { View.DocumentViewer.RechnungTabHeader = value; }
        }

        public TabPlacement RechnungTabPlacement
        {
            get { return View.DocumentViewer.RechnungTabPlacement; }
            set { View.DocumentViewer.RechnungTabPlacement = value; }
        }

        public bool RechnungTabMinimized
        {
            get { return View.DocumentViewer.RechnungTabMinimized; }
            set { View.DocumentViewer.RechnungTabMinimized = value; }
        }

        public bool RechnungTabHidden
        {
            get { return View.DocumentViewer.RechnungTabHidden; }
            set { View.DocumentViewer.RechnungTabHidden = value; }
        }

        public string AttachmentTabHeader
        {
            get { return View.DocumentViewer.AttachmentTabHeader; }
            set { View.DocumentViewer.AttachmentTabHeader = value; }
        }

        /// <summary>
        /// AttachmentTabHidden sits further down next to UserControl, but it belongs to this group
        /// and forwards in the same way.
        /// </summary>
        public TabPlacement AttachmentTabPlacement
        {
            get { return View.DocumentViewer.AttachmentTabPlacement; }
            set { View.DocumentViewer.AttachmentTabPlacement = value; }
        }

        public bool AttachmentTabMinimized
        {
            get { return View.DocumentViewer.AttachmentTabMinimized; }
            set { View.DocumentViewer.AttachmentTabMinimized = value; }
        }

        /// <summary>
        /// Read-only; the current Aufloesungsstufe is taken from the inner viewer on each read.
        /// </summary>
        public Aufloesungsstufe Aufloesungsstufe => View.DocumentViewer.Aufloesungsstufe;

        /// <summary>
        /// The three configuration flags only forward the value; what each enables is decided by
        /// the inner viewer.
        /// </summary>
        public bool IsNoteConfigurationEnabled
        {
            get { return View.DocumentViewer.IsNoteConfigurationEnabled; }
            set { View.DocumentViewer.IsNoteConfigurationEnabled = value; }
        }

        public bool IsOcrHotSpotNavigationConfigurationEnabled
        {
            get { return View.DocumentViewer.IsOcrHotSpotNavigationConfigurationEnabled; }
            set { View.DocumentViewer.IsOcrHotSpotNavigationConfigurationEnabled = value; }
        }

        public bool IsStempelConfigurationEnabled
        {
            get { return View.DocumentViewer.IsStempelConfigurationEnabled; }
            set { View.DocumentViewer.IsStempelConfigurationEnabled = value; }
        }

        /// <summary>
        /// Obsolete as a warning only. It reads and writes the same inner AnnotationTemplate as
        /// SetAnnotationTemplate.
        /// </summary>
        [Obsolete("Not supported anymore. Use HaftnotizTemplate/StempelTemplate instead.")]
        public IAnnotationTemplate AnnotationTemplate
        {
            get { return View.DocumentViewer.AnnotationTemplate; }
            set { View.DocumentViewer.AnnotationTemplate = value; }
        }

        /// <summary>
        /// The property and SetHaftnotizTemplate write the same inner value, so whichever is called
        /// last wins. The same applies to the Textmarker and Stempel template pairs.
        /// </summary>
        public IHaftnotizTemplate HaftnotizTemplate
        {
            get { return View.DocumentViewer.HaftnotizTemplate; }
            set { View.DocumentViewer.HaftnotizTemplate = value; }
        }

        public IEnumerable<ITextmarkerTemplate> TextmarkerTemplates
        {
            get { return View.DocumentViewer.TextmarkerTemplates; }
            set { View.DocumentViewer.TextmarkerTemplates = value; }
        }

        public IEnumerable<IStempelAnnotationTemplate> StempelAnnotationTemplates
        {
            get { return View.DocumentViewer.StempelAnnotationTemplates; }
            set { View.DocumentViewer.StempelAnnotationTemplates = value; }
        }

        public bool AnnotationsEnabled
        {
            get { return View.DocumentViewer.AnnotationsEnabled; }
            set { View.DocumentViewer.AnnotationsEnabled = value; }
        }

        public bool AdditionalInformationOfAnnotationsVisible
        {
            get { return View.DocumentViewer.AdditionalInformationOfAnnotationsVisible; }
            set { View.DocumentViewer.AdditionalInformationOfAnnotationsVisible = value; }
        }

        public bool AnnotationsVisible
        {
            get { return View.DocumentViewer.AnnotationsVisible; }
            set { View.DocumentViewer.AnnotationsVisible = value; }
        }

        public bool AllowEditing
        {
            get { return View.DocumentViewer.AllowEditing; }
            set { View.DocumentViewer.AllowEditing = value; }
        }

        /// <summary>
        /// Writable by callers, so a consumer can set or clear the inner viewer's loading state
        /// directly through this control.
        /// </summary>
        public bool IsLoadingSearchMarkers
        {
            get { return View.DocumentViewer.IsLoadingSearchMarkers; }
            set { View.DocumentViewer.IsLoadingSearchMarkers = value; }
        }

        /// <summary>
        /// The delegate is stored by the inner viewer; this control never calls it.
        /// </summary>
        public Func<string, string> StempelAnnotationTokenResolver
        {
            get { return View.DocumentViewer.StempelAnnotationTokenResolver; }
            set { View.DocumentViewer.StempelAnnotationTokenResolver = value; }
        }
        /// <summary>
        /// The whole settings object is handed over; the inner viewer decides whether it keeps it
        /// or reads it once.
        /// </summary>
        public IViewerSettings ViewerSettings
        {
            get { return View.DocumentViewer.ViewerSettings; }
            set { View.DocumentViewer.ViewerSettings = value; }
        }

        /// <summary>
        /// Returns this control, so interface consumers can place it in a visual tree without
        /// casting.
        /// </summary>
        public UserControl UserControl => this;

        public bool AttachmentTabHidden
        {
            get { return View.DocumentViewer.AttachmentTabHidden; }
            set { View.DocumentViewer.AttachmentTabHidden = value; }
        }

        public Visibility StatusBarVisibility
        {
            get { return View.DocumentViewer.StatusBarVisibility; }
            set { View.DocumentViewer.StatusBarVisibility = value; }
        }

        public Visibility DocumentNavigatorVisibility
        {
            get { return View.DocumentViewer.DocumentNavigatorVisibility; }
            set { View.DocumentViewer.DocumentNavigatorVisibility = value; }
        }

        public Visibility DocumentNavigatorDocumentNumberVisibility
        {
            get { return View.DocumentViewer.DocumentNavigatorDocumentNumberVisibility; }
            set { View.DocumentViewer.DocumentNavigatorDocumentNumberVisibility = value; }
        }

        /// <summary>
        /// The two flags are forwarded independently; next and previous requests still arrive
        /// through NextDocumentRequested and PreviousDocumentRequested.
        /// </summary>
        public bool IsMoveToNextDocumentAlwaysEnabled
        {
            get { return View.DocumentViewer.IsMoveToNextDocumentAlwaysEnabled; }
            set { View.DocumentViewer.IsMoveToNextDocumentAlwaysEnabled = value; }
        }

        public bool IsMoveToPreviousDocumentAlwaysEnabled
        {
            get { return View.DocumentViewer.IsMoveToPreviousDocumentAlwaysEnabled; }
            set { View.DocumentViewer.IsMoveToPreviousDocumentAlwaysEnabled = value; }
        }

        public bool StempelEnabled
        {
            get { return View.DocumentViewer.StempelEnabled; }
            set { View.DocumentViewer.StempelEnabled = value; }
        }

        public bool IsMagnifierEnabled
        {
            get { return View.DocumentViewer.IsMagnifierEnabled; }
            set { View.DocumentViewer.IsMagnifierEnabled = value; }
        }

        public bool ShowPagesOfAttachments
        {
            get { return View.DocumentViewer.ShowPagesOfAttachments; }
            set { View.DocumentViewer.ShowPagesOfAttachments = value; }
        }

        public bool IsShowPagesOfAttachmentsConfigurationEnabled
        {
            get { return View.DocumentViewer.IsShowPagesOfAttachmentsConfigurationEnabled; }
            set { View.DocumentViewer.IsShowPagesOfAttachmentsConfigurationEnabled = value; }
        }

        public bool IsFullTextSelectionEnabled
        {
            get { return View.DocumentViewer.IsFullTextSelectionEnabled; }
            set { View.DocumentViewer.IsFullTextSelectionEnabled = value; }
        }

        /// <summary>
        /// Set from inside this assembly; the private getter is read only by the obsolete live-OCR
        /// members below. If it is never set, they pass null on.
        /// </summary>
        internal IConvertingEngine ConvertingEngine { private get; set; }

        /// <summary>
        /// Obsolete with error set to true, so callers compiled against this type get a compile
        /// error. Builds a HighResolutionLiveOcr for the requested DPI and registers it on the
        /// inner viewer's selection-completed event. It returns the registered handler, which the
        /// caller needs for DeleteContextMenuEntryForLiveOcr.
        /// </summary>
        [Obsolete("Use IDocumentViewerUC.PrependContextMenuEntryForLiveOcr instead", true)]
        public EventHandler<PrepareSelectionCompletedContextMenuEventArgs> PrependContextMenuEntryForLiveOcr(ContextMenuEntry contextMenuEntry, int requestedDpi)
        {
            return new HighResolutionLiveOcr(requestedDpi, ConvertingEngine).RegisterForSelectionCompleted(contextMenuEntry, View.DocumentViewer);
        }

        /// <summary>
        /// Deregisters a handler returned by the obsolete Prepend method above, using the static
        /// helper against the same inner viewer.
        /// </summary>
        [Obsolete("Use IDocumentViewerUC.PrependContextMenuEntryForLiveOcr instead", true)]
        public void DeleteContextMenuEntryForLiveOcr(EventHandler<PrepareSelectionCompletedContextMenuEventArgs> eventHandler)
        {
            HighResolutionLiveOcr.DeregisterForSelectionCompleted(eventHandler, View.DocumentViewer);
        }

        /// <summary>
        /// Wraps the given click action so that a conversion at the requested DPI runs with this
        /// control's converting engine; the wrapped action is returned for the caller to use.
        /// </summary>
        [Obsolete("Use IDocumentViewerUC.PrependContextMenuEntryForLiveOcr instead", true)]
        public Action<ContextMenuClickArgs> PrependConversion(Action<ContextMenuClickArgs> action, int requestedDpi)
        {
            return HighResolutionLiveOcr.PrependConversion(action, requestedDpi, ConvertingEngine);
        }

        /// <summary>
        /// Both menu-entry methods return the inner viewer's IsEnabledWrapper unchanged. The second
        /// takes the icon as a stream, and the inner viewer reads it.
        /// </summary>
        public IsEnabledWrapper AddMenuEntry(string displayText, string tooltipText, ImageSource icon, bool isEnabled, Action<UIElement> onClickCallback, Contracts.Enums.MenuType menuType)
        {
            return View.DocumentViewer.AddMenuEntry(displayText, tooltipText, icon, isEnabled, onClickCallback, menuType);
        }

        public IsEnabledWrapper AddMenuEntryWithDpiAwareIcon(string displayText, string tooltipText, Stream iconStream, bool isEnabled, Action<UIElement> onClickCallback, Contracts.Enums.MenuType menuType)
        {
            return View.DocumentViewer.AddMenuEntryWithDpiAwareIcon(displayText, tooltipText, iconStream, isEnabled, onClickCallback, menuType);
        }

        /// <summary>
        /// Renders every page of the active document at 300 dpi, one bitmap per page, ordered by
        /// document part and then by page.
        /// </summary>
        [Obsolete("Use IDocumentViewerUC.PrependContextMenuEntryForLiveOcr instead", true)]
        public IList<BitmapWrapper> Convert()
        {
            var result = new List<BitmapWrapper>();
            // Reads ActiveDocument through the forwarding property, so it is the inner viewer's
            // current document at the time of the call.
            foreach (var part in ActiveDocument.DocumentParts)
            {
                // Each part is converted from its own local file, so the source is the file behind
                // the part's FileUrl, not the page objects.
                string filename = part.FileDefinition.FileUrl.LocalPath;
                // Page numbers start at 1 and restart for each part. For example, parts with 2 and
                // 3 pages give calls with pages 1, 2, 1, 2, 3 and five bitmaps.
                int pageNumber = 1;
                // The page objects serve only as a count; nothing from them is passed to the
                // conversion.
                foreach (var page in part.Pages)
                {
                    // The requested resolution is fixed at 300 dpi here.
                    BitmapWrapper wrapper = this.ConvertPage(filename, pageNumber, 300);
                    result.Add(wrapper);
                    pageNumber++;
                }
            }

            return result;
        }

        /// <summary>
        /// Obsolete with error set to true as well, but it is private and called only from Convert.
        /// </summary>
        [Obsolete("Use IDocumentViewerUC.PrependContextMenuEntryForLiveOcr instead", true)]
        private BitmapWrapper ConvertPage(string document, int pagenumber, int dpi)
        {
            int resultDpi;
            // The DPI that the conversion actually produced is written to resultDpi and then
            // discarded, so callers only get the bitmap.
            return ConversionHelper.ConvertPage(document, pagenumber, dpi, out resultDpi, ConvertingEngine);
        }

        /// <summary>
        /// The current replacement for the obsolete OCR members. The returned handler identifies
        /// the added entry and must be passed to RemoveContextMenuEntryForLiveOcr to remove it
        /// again.
        /// </summary>
        public EventHandler<PrepareSelectionCompletedContextMenuEventArgs> PrependContextMenuEntryForLiveOcr(ContextMenuEntry contextMenuEntry)
        {
            return View.DocumentViewer.PrependContextMenuEntryForLiveOcr(contextMenuEntry);
        }

        /// <summary>
        /// Expects the handler returned by PrependContextMenuEntryForLiveOcr; the removal itself
        /// happens in the inner viewer.
        /// </summary>
        public void RemoveContextMenuEntryForLiveOcr(EventHandler<PrepareSelectionCompletedContextMenuEventArgs> eventHandler)
        {
            View.DocumentViewer.RemoveContextMenuEntryForLiveOcr(eventHandler);
        }

        /// <summary>
        /// Only the inner viewer is disposed. The event subscriptions made in the constructor are
        /// left in place, so the inner viewer keeps references to this control's handlers.
        /// </summary>
        public void Dispose()
        {
            view.DocumentViewer.Dispose();
        }

        #endregion
    }
}
