/*
 * Hosts the document viewer control: the constructor loads panel settings from the registry, and
 * lazily created commands serve tab placement, page deletion and rotation, save, e-mail, print,
 * external opening and annotation clipboard work. Page deletion and rotation share one bookkeeping
 * rule. Each document part keeps ModifiedPages records: a record is created or updated when a page
 * is deleted, rotated or shifted, and dropped once ModifiedPageHelper reports it unmodified. After
 * pages are deleted, the active page moves to a neighbour and the document's page list, markers
 * and page numbers are refreshed. Expander state changes are written back into the same
 * ViewerSettings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Torderel.DocumentViewer.Contracts.Controls;
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Converting;
using Torderel.DocumentViewer.Interface;
using Torderel.DocumentViewer.Interface.ViewerSettings;
using Torderel.DocumentViewer.Model;
using Torderel.DocumentViewer.Utils;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Microsoft.Xaml.Behaviors;
using ModifiedPage = Torderel.DocumentViewer.Model.ModifiedPage;

namespace Torderel.DocumentViewer.Controls;

public partial class DocumentViewer :
  Control,
  IDocumentViewerUC,
  IDisposable
{
    private System.Windows.Controls.Grid _layoutRoot;
    private SelectionModeManager _selectionModeManager;
    /// <summary>
    /// Created once in the constructor and bound to this viewer; the annotation clipboard commands
    /// and the full-text marker copy command call into these two managers.
    /// </summary>
    private readonly AnnotationClipBoardManager _annotationClipBoardManager;
    private readonly FullTextMarkerManager _fullTextMarkerManager;
    private readonly TabPlacementHelper _tabPlacementHelper;
    /// <summary>
    /// Two side helpers and one lower helper, created after the settings are loaded; the expander
    /// callbacks below push state into their Expander when it exists.
    /// </summary>
    private readonly SideExpanderResizeHelper _ocrViewExpander;
    private readonly SideExpanderResizeHelper _ocrRightExpander;
    private System.Windows.Controls.DataGrid _anlagenGrid;
    private readonly LowerExpanderResizeHelper _lowerExpander;
    /// <summary>
    /// Retry budget for focusing the first marker: 50 tries spaced 250 ms apart add up to 12.5 s.
    /// </summary>
    private const int SetFocusToFirstMarkerMaximalRetries = 50;
    private const int SetFocusToFirstMarkerWaitInMillisecondsBetweenRetries = 250;
    private const string AttachmentReadOnlyMessage = "Dateianlage im Lesemodus - nicht bearbeitbar";
    private SearchManager _searchManager;
    private System.Windows.Controls.MenuItem _invertMenuItem;
    private const double ZoomsliderEpsilon = 1E-06;
    private ThumbnailViewer _markersView;
    private System.Windows.Controls.Button _moveToNextDocumentButton;
    private System.Windows.Controls.Button _moveToNextDocumentPartButton;
    private System.Windows.Controls.Button _moveToNextPageButton;
    private System.Windows.Controls.Button _moveToFirstPageButton;
    private System.Windows.Controls.Button _moveToLastPageButton;
    private System.Windows.Controls.Button _moveToPreviousDocumentButton;
    private System.Windows.Controls.Button _moveToPreviousDocumentPartButton;
    private System.Windows.Controls.Button _moveToPreviousPageButton;
    private System.Windows.Controls.TabItem _ocrTabItem;
    private System.Windows.Controls.Button _speichernUnterToolbarButton;
    private System.Windows.Controls.Button _speichernUnterToolbarButtonWithContextMenu;
    private System.Windows.Controls.Button _emailToolbarButton;
    private System.Windows.Controls.Button _emailToolbarButtonWithContextMenu;
    private System.Windows.Controls.Button _druckenToolbarButton;
    private System.Windows.Controls.Button _druckenToolbarButtonWithContextMenu;
    private System.Windows.Controls.MenuItem _speichernUnterMenuItem;
    private System.Windows.Controls.MenuItem _emailMenuItem;
    private System.Windows.Controls.MenuItem _druckenMenuItem;
    private NoteTextBox _noteInStatusBar;
    private NoteTextBox _noteNotInStatusBar;
    private PageViewer _pageViewer;
    private System.Windows.Controls.MenuItem _grobAufloesungMenuItem;
    private System.Windows.Controls.MenuItem _mittelAufloesungMenuItem;
    private System.Windows.Controls.MenuItem _feinAufloesungMenuItem;
    private System.Windows.Controls.MenuItem _keineAnzeigeOptimierungMenuItem;
    private System.Windows.Controls.MenuItem _leichteAnzeigeOptimierungMenuItem;
    private System.Windows.Controls.MenuItem _starkeAnzeigeOptimierungMenuItem;
    private System.Windows.Controls.TabItem _rechnungTabItem;
    private System.Windows.Controls.TabItem _attachmentTabItem;
    private System.Windows.Controls.Button _rotateClockwiseButton;
    private System.Windows.Controls.TabItem _thumbnailTabItem;
    private System.Windows.Controls.MenuItem _isShowPagesOfAttachmentsEnabledMenuItem;
    private System.Windows.Controls.TabItem _searchTabItem;
    private System.Windows.Controls.TextBox _searchTextBox;
    private ThumbnailViewer _searchMarkersView;
    private System.Windows.Controls.Button _searchButton;
    private System.Windows.Controls.Button _searchPreviousButton;
    private System.Windows.Controls.Button _searchNextButton;
    /// <summary>
    /// Page last passed to ClickedPage; every other page in the viewer has its full-text marker
    /// selection cleared.
    /// </summary>
    private PageBase _focusedMarkerPage;
    private AddTextmarkerBehavior _addTextmarkerBehaviorPage;
    private DockPanel _searchHitText;
    private DockPanel _searchTabWarningMessage;
    private Grid _searchGrid;
    private DockPanel _searchButtons;
    private ThumbnailViewer _thumbnailView;
    private Grid _toolBar;
    private Button _toolBarMenuButton;
    private ConditionalToggleButton _newStempelToolBarButton;
    private ConditionalToggleButton _newTextmarkerToolBarButton;
    private ButtonBase _zoomInButton;
    private System.Windows.Controls.Slider _zoomSlider;
    private AdornerLayer _adornerLayer;
    private ButtonBase _zoomOutButton;
    /// <summary>
    /// True only while the constructor assigns the registry-loaded ViewerSettings; the expander
    /// callbacks read it to tell loaded values from later changes.
    /// </summary>
    private bool _canOverrideRegistry;
    private TabPlacement _lastOcrTabPlacement;

    public DocumentViewer()
    {
        // Makes WPF look up the default style, and with it the template, keyed by this control
        // type.
        DefaultStyleKey = typeof (DocumentViewer);
        _annotationClipBoardManager = new AnnotationClipBoardManager(this);
        _fullTextMarkerManager = new FullTextMarkerManager(this);
        _tabPlacementHelper = new TabPlacementHelper(this);
        // The flag is raised around the settings assignment so that expander values applied then
        // do not clear CanOverrideRegistry; it is lowered right after, so every later change does
        // clear it.
        _canOverrideRegistry = true;
        this.ViewerSettings = (IViewerSettings)SettingsManager.LoadSettingsFromRegistry();
        this._canOverrideRegistry = false;
        // The expander helpers are created only after the settings are assigned, so an expander
        // callback running during that assignment finds them null and skips them.
        this._ocrViewExpander = new SideExpanderResizeHelper()
        {
            Collapsed = 23.0,
            DocumentViewer = this
        };
        this._ocrRightExpander = new SideExpanderResizeHelper()
        {
            Collapsed = 24.0,
            DocumentViewer = this
        };
        this._lowerExpander = new LowerExpanderResizeHelper()
        {
            Collapsed = 30.0,
            DocumentViewer = this
        };
    }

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
    /// Each command property creates its command on first read and returns that same instance
    /// afterwards, so all bindings share one object; the placement commands just assign the
    /// matching placement property.
    /// </summary>
    private ICommand _ocrTabPlacementCommand;
    public ICommand OcrTabPlacementCommand
    {
        get
        {
            return _ocrTabPlacementCommand ?? (_ocrTabPlacementCommand = new SimpleRelayCommand<TabPlacement>((Action<TabPlacement>)(placement => OcrTabPlacement = placement)));
        }
    }

    private ICommand _searchTabPlacementCommand;
    public ICommand SearchTabPlacementCommand
    {
        get
        {
            return _searchTabPlacementCommand ?? (_searchTabPlacementCommand = new SimpleRelayCommand<TabPlacement>((Action<TabPlacement>)(placement => SearchTabPlacement = placement)));
        }
    }

    private ICommand _thumbnailTabPlacementCommand;
    public ICommand ThumbnailTabPlacementCommand
    {
        get
        {
            return _thumbnailTabPlacementCommand ?? (_thumbnailTabPlacementCommand = new SimpleRelayCommand<TabPlacement>((Action<TabPlacement>)(placement => ThumbnailTabPlacement = placement)));
        }
    }

    private ICommand _rechnungTabPlacementCommand;
    public ICommand RechnungTabPlacementCommand
    {
        get
        {
            return _rechnungTabPlacementCommand ?? (_rechnungTabPlacementCommand = new SimpleRelayCommand<TabPlacement>((Action<TabPlacement>)(placement => RechnungTabPlacement = placement)));
        }
    }

    private ICommand _attachmentTabPlacementCommand;
    public ICommand AttachmentTabPlacementCommand
    {
        get
        {
            return _attachmentTabPlacementCommand ?? (_attachmentTabPlacementCommand = new SimpleRelayCommand<TabPlacement>((Action<TabPlacement>)(placement => AttachmentTabPlacement = placement)));
        }
    }

    private ICommand _showAttachmentTabCommand;
    public ICommand ShowAttachmentTabCommand
    {
        get
        {
            // Re-applies the current AttachmentTabPlacement to the tab keyed "AttachmentTab"
            // instead of changing the placement.
            return _showAttachmentTabCommand ?? (_showAttachmentTabCommand = new SimpleRelayCommand(() => _tabPlacementHelper.SetTabItemPlacement("AttachmentTab", AttachmentTabPlacement)));
        }
    }

    private ICommand _rotateRightCommand;
    public ICommand RotateRightCommand
    {
        get
        {
            // Reuses the toolbar click handler with null sender and arguments.
            return _rotateRightCommand ?? (_rotateRightCommand = new SimpleRelayCommand(() => RotateClockwiseButtonClick(null, null)));
        }
    }

    private ICommand _keyDown;
    public ICommand KeyDownCommand
    {
        get
        {
            // Forwards the key event to DocumentViewer_KeyDown with a null sender.
            return _keyDown ?? (_keyDown = new SimpleRelayCommand<KeyEventArgs>(e => DocumentViewer_KeyDown(null, e)));
        }
    }

    private ICommand _thumbnailViewerDeletePageCommand;
    public ICommand ThumbnailViewerDeletePageCommand
    {
        get
        {
            return _thumbnailViewerDeletePageCommand ?? (_thumbnailViewerDeletePageCommand = new SimpleRelayCommand<IList>(ThumbnailViewerDeletePage));
        }
    }

    /// <summary>
    /// Deletes each selected page from its document part and from the active document. For each
    /// page it records the deletion, re-records the shifted positions of the remaining pages and
    /// picks a new active page.
    /// </summary>
    private void ThumbnailViewerDeletePage(IList selectedItems)
    {
        // The selection is copied with ToList first, so the loop does not run over a list that the
        // removals below could change.
        IEnumerable<IPage> pagesToDelete = selectedItems.Cast<IPage>().ToList<IPage>();
        foreach (IPage page in pagesToDelete)
        {
            IPage iPage = page;
            if (ActiveDocument != null && iPage != null)
            {
                // Finds the part that owns the page; a page that belongs to no part is skipped
                // without any change.
                IDocumentPart selectedDocumentPart = ActiveDocument.DocumentParts?.FirstOrDefault<IDocumentPart>(x => x.Pages.Contains(iPage));
                if (selectedDocumentPart != null)
                {
                    // The page is marked deleted before it leaves the collections, so its record
                    // stays in the part after the page is gone.
                    SetPageModified(selectedDocumentPart, page);
                    ObservableCollection<IPage> documentPartPages = (ObservableCollection<IPage>)selectedDocumentPart.Pages;
                    ObservableCollection<IPage> documentPages = ((DocumentBase)this.ActiveDocument).Pages;
                    // The position is taken before removal; after removal the same index points at
                    // the page that followed.
                    int index = documentPages.IndexOf(page);
                    documentPartPages.Remove(page);
                    documentPages.Remove(page);
                    // Drops the part's marker and annotation entries stored under the page's
                    // PageIndex.
                    selectedDocumentPart.Markers.Remove(page.PageIndex);
                    selectedDocumentPart.Annotations.Remove(page.PageIndex);
                    // Every remaining page is checked, because a removal shifts the position of
                    // every page after it.
                    foreach (IPage possibleChangedPage in (IEnumerable<IPage>)documentPartPages)
                        DocumentViewer.AddPageToModifiedPages(possibleChangedPage, (IList<IPage>)documentPartPages, selectedDocumentPart);
                    // Picks the page that moved into the deleted slot when one exists, otherwise
                    // the new last page. With A,B,C, deleting B (index 1) leaves Count 2, and 1 ==
                    // 1 selects C; deleting C (index 2) fails both tests and selects B; deleting
                    // the only page makes LastOrDefault return null.
                    if (documentPages.Count - 1 > index && index != -1 || documentPages.Count - 1 == index)
                    {
                        IPage newActivePage = documentPages[index];
                        // Dispatcher.Invoke at Background priority blocks until the assignment
                        // runs, which happens only after higher-priority work already queued on
                        // the dispatcher.
                        this.Dispatcher.Invoke(DispatcherPriority.Background, (Delegate)new Action(() => this.ActivePage = newActivePage));
                    }
                    else
                    {
                        IPage newActivePage = documentPages.LastOrDefault<IPage>();
                        this.Dispatcher.Invoke(DispatcherPriority.Background, (Delegate)new Action(() => this.ActivePage = newActivePage));
                    }
                }
            }
        }
        // Runs once after all deletions, so the notifications and page-number recalculation cover
        // the final page list.
        UpdatePageNumbers();
    }

    /// <summary>
    /// Stores the clicked page and clears the full-text marker selection on every other page in the
    /// viewer, so only the clicked page keeps its selection.
    /// </summary>
    public void ClickedPage(PageBase pageClicked)
    {
        _focusedMarkerPage = pageClicked;
        foreach (PageBase page in (IEnumerable)this._pageViewer.Items)
        {
            if (pageClicked != page)
                page.FullTextMarkerSelectionManager.ClearSelection(true);
        }
    }

    /// <summary>
    /// Reuses the part's existing record for the page or creates one, and sets IsDeleted either
    /// way, so a page never gets a second record here.
    /// </summary>
    private static void SetPageModified(
      IDocumentPart selectedDocumentPart,
      IPage page)
    {
        IModifiedPage modifiedPage = selectedDocumentPart.ModifiedPages.FirstOrDefault<IModifiedPage>(x => x.Page.Equals((object)page));
        if (modifiedPage == null)
        {
            modifiedPage = (IModifiedPage)new ModifiedPage(page);
            selectedDocumentPart.ModifiedPages.Add(modifiedPage);
            modifiedPage.IsDeleted = true;
        }
        else
            modifiedPage.IsDeleted = true;
    }

    /// <summary>
    /// Raises change notifications for Pages and Markers, then recalculates page numbers;
    /// ActiveDocument is cast to DocumentBase, so it must be one.
    /// </summary>
    private void UpdatePageNumbers()
    {
        DocumentBase activeDocument = (DocumentBase)this.ActiveDocument;
        activeDocument.RaisePropertyChanged<ObservableCollection<IPage>>((System.Linq.Expressions.Expression<Func<ObservableCollection<IPage>>>)(() => (ObservableCollection<IPage>)activeDocument.Pages));
        activeDocument.RaisePropertyChanged<IEnumerable>((System.Linq.Expressions.Expression<Func<IEnumerable>>)(() => (IEnumerable)activeDocument.Markers));
        activeDocument.RecalculatePageNumbers();
    }

    /// <summary>
    /// Compares the page's stored PageIndex with its current position in the part. An existing
    /// record always gets the new position; a missing record is created only when the position
    /// changed. Example: after B is deleted from A,B,C, C still has PageIndex 2 but sits at 1, so a
    /// record with PageIndex 1 is added, while A at 0 gets none.
    /// </summary>
    private static void AddPageToModifiedPages(
      IPage possibleChangedPaged,
      IList<IPage> pages,
      IDocumentPart selectedDocumentPart)
    {
        int pageIndex = ((PageBase)possibleChangedPaged).PageIndex;
        int index = pages.IndexOf(possibleChangedPaged);
        IModifiedPage modifiedPage = selectedDocumentPart.ModifiedPages.FirstOrDefault<IModifiedPage>(x => x.Page.Equals((object)possibleChangedPaged));
        if (modifiedPage != null)
            modifiedPage.PageIndex = index;
        if (pageIndex != index && modifiedPage == null)
        {
            modifiedPage = new ModifiedPage(possibleChangedPaged);
            modifiedPage.PageIndex = index;
            selectedDocumentPart.ModifiedPages.Add(modifiedPage);
        }
        // A record is dropped again when ModifiedPageHelper finds it unmodified, except in
        // read-only parts, where records are always kept.
        if (modifiedPage == null || ModifiedPageHelper.IsPageModified(modifiedPage) || selectedDocumentPart.ReadOnly)
            return;
        selectedDocumentPart.ModifiedPages.Remove(modifiedPage);
    }

    private ICommand _thumbnailViewerRotateRightCommand;
    public ICommand ThumbnailViewerRotateRightCommand => (_thumbnailViewerRotateRightCommand ?? (_thumbnailViewerRotateRightCommand = new SimpleRelayCommand<IList>(new Action<IList>(ThumbnailViewerRotateRight))));

    /// <summary>
    /// Rotates every selected page 90 degrees clockwise, marks its annotations dirty and tracks the
    /// change in the owning part's ModifiedPages.
    /// </summary>
    private void ThumbnailViewerRotateRight(IList selectedItems)
    {
        // Holds the list's SyncRoot for the whole loop and reads items by index instead of
        // enumerating.
        lock (selectedItems.SyncRoot)
        {
            for (int i = 0; i < selectedItems.Count; ++i)
            {
                object selectedItem = selectedItems[i];
                IPage thumbnail = selectedItem as IPage;
                if (this.ActiveDocument != null && thumbnail != null)
                {
                    int angle = thumbnail.RotationAngle;
                    IDocumentPart selectedDocumentPart = this.ActiveDocument.DocumentParts?.FirstOrDefault<IDocumentPart>(x => x.Pages.Contains(thumbnail));
                    if (selectedDocumentPart != null)
                    {
                        IModifiedPage modifiedPage = selectedDocumentPart.ModifiedPages.FirstOrDefault<IModifiedPage>(x => x.Page.Equals((object)thumbnail));
                        // A new record is created only for pages that are not read-only while
                        // AllowEditing is true; an existing record is reused regardless of those
                        // flags.
                        if (modifiedPage == null && !thumbnail.ReadOnly && AllowEditing)
                        {
                            modifiedPage = (IModifiedPage)new ModifiedPage(thumbnail);
                            selectedDocumentPart.ModifiedPages.Add(modifiedPage);
                        }
                        // Wraps at 360: 90 becomes 180, and 270 becomes 0.
                        thumbnail.RotationAngle = (angle + 90) % 360;
                        foreach (IAnnotation annotation in (IEnumerable<IAnnotation>)thumbnail.Annotations)
                        {
                            annotation.IsDirty = true;
                            // Annotations of type IHaftnotiz get 360 minus the page's new angle: a
                            // page turned to 90 gives the note 270, and a page back at 0 gives
                            // 360.
                            if (annotation is IHaftnotiz)
                                annotation.RotationAngle = (double)(360 - thumbnail.RotationAngle);
                        }
                        // Drops the record again when ModifiedPageHelper judges the page
                        // unmodified after the turn, but only for pages that are not read-only.
                        if (modifiedPage != null && !ModifiedPageHelper.IsPageModified(modifiedPage) && !thumbnail.ReadOnly)
                            selectedDocumentPart.ModifiedPages.Remove(modifiedPage);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The save, e-mail and print commands reuse their toolbar click handlers, passing null sender
    /// and arguments.
    /// </summary>
    private ICommand _speichernUnterCommand;
    public ICommand SpeichernUnterCommand
    {
        get
        {
            return _speichernUnterCommand ?? (_speichernUnterCommand = new SimpleRelayCommand(() => SpeichernUnterButtonClick(null, null)));
        }
    }

    private ICommand _emailCommand;
    public ICommand EmailCommand
    {
        get
        {
            return _emailCommand ?? (_emailCommand = new SimpleRelayCommand(() => EmailButtonClick(null, null)));
        }
    }

    private ICommand _druckenCommand;
    public ICommand DruckenCommand
    {
        get
        {
            return _druckenCommand ?? (_druckenCommand = new SimpleRelayCommand(() => DruckenButtonClick(null, null)));
        }
    }

    private ICommand _externOeffnenCommand;
    public ICommand ExternOeffnenCommand
    {
        get
        {
            return _externOeffnenCommand ?? (_externOeffnenCommand = new SimpleRelayCommand(() => ExternOeffnen()));
        }
    }

    /// <summary>
    /// Opens the active part in its default application and does nothing when there is no active
    /// part. Denied access, missing files and missing directories are reported in a message box
    /// with the exception text; any other exception reaches the caller.
    /// </summary>
    private void ExternOeffnen()
    {
        try
        {
            ((DocumentPartBase)ActiveDocumentPart)?.OpenInDefaultApplication();
        }
        catch (Exception exception) when (exception is UnauthorizedAccessException || exception is FileNotFoundException || exception is DirectoryNotFoundException)
        {
            MessageBox.Show("Das angezeigte Dokument kann nicht in einer externen Anwendung geöffnet werden.\n\nGrund: " + exception.Message, "Fehler");
        }
    }

    private ICommand _copyGuidIntoClipboardCommand;
    public ICommand CopyGuidIntoClipboardCommand
    {
        get
        {
            return _copyGuidIntoClipboardCommand ?? (_copyGuidIntoClipboardCommand = new SimpleRelayCommand(() => CopyGuidIntoClipboard()));
        }
    }

    private void CopyGuidIntoClipboard()
    {
        ClipboardWrapper.SetDataObject(this.ActiveDocument.BelegGuid);
    }

    private ICommand _setMagnifierZoomLevelCommand;
    public ICommand SetMagnifierZoomLevelFixedCommand
    {
        get
        {
            return _setMagnifierZoomLevelCommand ?? (_setMagnifierZoomLevelCommand = new SimpleRelayCommand<object>(SetMagnifierZoomLevel));
        }
    }

    private ICommand _deleteAnnotationCommand;
    public ICommand DeleteAnnotationCommand
    {
        get
        {
            return _deleteAnnotationCommand ?? (_deleteAnnotationCommand = new SimpleRelayCommand<IAnnotation>(DeleteAnnotation));
        }
    }

    /// <summary>
    /// Removes the annotation only if a part that is not read-only holds it and one of that part's
    /// pages lists it; otherwise it returns without any change.
    /// </summary>
    private void DeleteAnnotation(IAnnotation annotation)
    {
        IDocumentPart documentPart = this.ActiveDocument.DocumentParts.FirstOrDefault<IDocumentPart>(x => x.AllAnnotations.Contains(annotation));
        if (documentPart == null || documentPart.ReadOnly)
            return;
        if (documentPart.Pages.FirstOrDefault<IPage>(x => x.Annotations.Contains(annotation)) == null)
            return;
        documentPart.RemoveAnnotation(annotation);
        annotation = null;
        // Takes keyboard focus back to the viewer after the removal.
        this.Focus();
    }

    /// <summary>
    /// The copy, paste and cut commands delegate directly to the AnnotationClipBoardManager created
    /// in the constructor.
    /// </summary>
    private ICommand _copyAnnotationCommand;
    public ICommand CopyAnnotationCommand
    {
        get
        {
            return _copyAnnotationCommand ?? (_copyAnnotationCommand = new SimpleRelayCommand<IAnnotation>(new Action<IAnnotation>(this._annotationClipBoardManager.CopyAnnotationToClipBoard)));
        }
    }

    private ICommand _pasteAnnotationCommand;
    public ICommand PasteAnnotationCommand
    {
        get
        {
            return _pasteAnnotationCommand ?? (_pasteAnnotationCommand = new SimpleRelayCommand<object>(new Action<object>(this._annotationClipBoardManager.PasteAnnotationFromClipBoard)));
        }
    }

    private ICommand _cutAnnotationCommand;
    public ICommand CutAnnotationCommand
    {
        get
        {
            return _cutAnnotationCommand ?? (_cutAnnotationCommand = new SimpleRelayCommand<IAnnotation>(new Action<IAnnotation>(this._annotationClipBoardManager.CutAnnotationToClipBoard)));
        }
    }

    private ICommand _copyFullTextMarkersCommand;
    public ICommand CopyFullTextMarkersCommand
    {
        get
        {
            // Unlike the other commands, this one takes a can-execute check from the manager, so
            // bound controls follow CanCopySelectedMarkers.
            if (_copyFullTextMarkersCommand == null)
                _copyFullTextMarkersCommand = new RelayCommand(new Action(_fullTextMarkerManager.CopySelectedMarkers), new Func<bool>(_fullTextMarkerManager.CanCopySelectedMarkers));
            return _copyFullTextMarkersCommand;
        }
    }

    /// <summary>
    /// Writes a new LeftExpanderExpanded value into ViewerSettings and onto the side expander, and
    /// returns the value unchanged.
    /// </summary>
    private static object OnLeftExpanderExpandedSet(
      DependencyObject dependencyObject,
      object value)
    {
        DocumentViewer documentViewer = (DocumentViewer)dependencyObject;
        // Outside the constructor's settings load, any value set here marks the setting as no
        // longer overridable from the registry.
        if (!documentViewer._canOverrideRegistry)
            documentViewer.ViewerSettings.LeftExpanderExpanded.CanOverrideRegistry = false;
        documentViewer.ViewerSettings.LeftExpanderExpanded.Value = (bool)value;
        // Skipped while the helper or its Expander is missing, as during construction.
        if (documentViewer._ocrViewExpander?.Expander != null)
            documentViewer._ocrViewExpander.Expander.IsExpanded = ((bool)value);
        return value;
    }

    /// <summary>
    /// Thin wrapper over LeftExpanderExpandedProperty; bindings and styles set the dependency
    /// property directly without passing through this wrapper.
    /// </summary>
    public bool LeftExpanderExpanded
    {
        get
        {
            return (bool)this.GetValue(LeftExpanderExpandedProperty);
        }
        set
        {
            this.SetValue(LeftExpanderExpandedProperty, value);
        }
    }

    /// <summary>
    /// Works like the left-expander callback, applied to BottomExpanderExpanded and the lower
    /// expander helper.
    /// </summary>
    private static object OnBottomExpanderExpandedSet(
      DependencyObject dependencyObject,
      object value)
    {
        DocumentViewer documentViewer = (DocumentViewer)dependencyObject;
        if (!documentViewer._canOverrideRegistry)
            documentViewer.ViewerSettings.BottomExpanderExpanded.CanOverrideRegistry = false;
        documentViewer.ViewerSettings.BottomExpanderExpanded.Value = (bool)value;
        if (documentViewer._lowerExpander?.Expander != null)
            documentViewer._lowerExpander.Expander.IsExpanded = (bool)value;
        return value;
    }

    /// <summary>
    /// Thin wrapper over BottomExpanderExpandedProperty; values set through bindings bypass it.
    /// </summary>
    public bool BottomExpanderExpanded
    {
        get
        {
            return (bool)this.GetValue(BottomExpanderExpandedProperty);
        }
        set
        {
            this.SetValue(BottomExpanderExpandedProperty, value);
        }
    }

    private const int DefaultMaxNoteLength = 255;
    private bool _disposed;

}
