/*
 * Handles keyboard input, the search tab's layout and visibility, adorner cleanup, and the
 * resolution and display-optimisation menu choices for the viewer control, and decides whether the
 * backward navigation buttons are enabled. The KeyDown handler is the main entry point: it cancels
 * add modes and selections on Escape, sends Shift+arrow keys to the focused marker page, and hands
 * F3, Ctrl+C and Ctrl+A to the search and full-text marker managers. The search tab elements are
 * read from the control template before the SearchManager is built over them, and their size
 * handlers keep the hit text row in step with the text box width. The menu handlers store the
 * chosen level in a property, push it into every page of the active document, and then rebuild the
 * loaded pages. UnsubscribeFromEvents detaches the handlers attached during template setup,
 * checking each element for null first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Windows.Documents.Serialization;
using System.Runtime.CompilerServices;
using Torderel.DocumentViewer.Contracts;
using Torderel.DocumentViewer.Contracts.Controls;
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Contracts.Controls.JustActions;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Contracts.Manager;
using Torderel.DocumentViewer.Contracts.Manager.interfaces;
using Torderel.DocumentViewer.Controls.DecoratorExtensions.Toolbar;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Controls.Utils.MoveBehaviors;
using Torderel.DocumentViewer.Converting.Helper;
using Torderel.DocumentViewer.Converting.Threading;
using Torderel.DocumentViewer.Interface;
using Torderel.DocumentViewer.Model;
using Torderel.DocumentViewer.Model.Annotations;
using Torderel.DocumentViewer.Model.Pages;
using Torderel.DocumentViewer.Utils.Drawing;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Microsoft.Xaml.Behaviors;
using Size = System.Windows.Size;
using Torderel.DocumentViewer.Contracts.Model.Annotations;
using Torderel.DocumentViewer.Contracts.Model.Markers;
using Torderel.DocumentViewer.Controls.EventArgsClass;

namespace Torderel.DocumentViewer.Controls
{
    /// <summary>
    /// An implementation of the <c>IDocumentViewerUC</c>-interface.
    /// </summary>
    public partial class DocumentViewer : Control, IDocumentViewerUC, IDisposable
    {
        #region event handlers

        /// <summary>
        /// Escape is handled on its own. For every other key, Shift+arrow may return early; after
        /// that only the first matching branch of Delete, F3, Ctrl+C, Ctrl+A or a Ctrl key press
        /// runs.
        /// </summary>
        private void DocumentViewer_KeyDown(object sender, KeyEventArgs e)
        {
            // Cancel operation
            if (e.Key.Equals(Key.Escape))
            {
                // Escape leaves all three add modes, so a pending placement is abandoned before
                // selections are cleared.
                IsAnnotationAddModeEnabled = false;
                IsStempelAddModeEnabled = false;
                IsTextmarkerAddModeEnabled = false;

                // Each cast yields null when there is no active document or the collection is not
                // of that type, and the matching AddRange is then skipped.
                var annotations = ActiveDocument?.Annotations as List<IAnnotation>;
                var markers = ActiveDocument?.Markers as IList<IMarker>;
                // Annotations and markers are gathered into one ISelectable list, so a single
                // Select(null) call covers both kinds.
                var all = new List<ISelectable>();

                if (annotations != null)
                {
                    all.AddRange(annotations);
                }
                if (markers != null)
                {
                    all.AddRange(markers);
                }

                all.Select(null);
                // Adorners are removed and focus returns to the control itself, so later key
                // presses keep reaching this handler.
                RemoveAdorner();
                _ = Keyboard.Focus(this);
            }
            else
            {
                // Movements using the shift and arrow-keys
                if (Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
                {
                    // Only arrow keys pressed with Shift are diverted here; Shift with any other
                    // key falls through to the branches below.
                    if (e.Key.Equals(Key.Right) || e.Key.Equals(Key.Left) || e.Key.Equals(Key.Down) || e.Key.Equals(Key.Up))
                    {
                        // Routing requires full-text selection to be enabled, together with either
                        // full-text selection mode or marker add mode; otherwise the arrows are
                        // not handled here.
                        if ((IsInFullTextSelectionMode || IsTextmarkerAddModeEnabled) && IsFullTextSelectionEnabled)
                        {
                            // If no marker page has focus the call is skipped, but the event is
                            // still marked handled and the method returns.
                            _focusedMarkerPage?.FullTextMarkerSelectionManager.KeyDown(sender, e);
                            e.Handled = true;
                            return;
                        }
                    }
                }

                // Delete an annotation
                if (e.Key.Equals(Key.Delete))
                {
                    // Delete acts only on the first selected annotation returned by
                    // GetSelectedAnnotation, and does nothing here when none is selected. Markers
                    // are not deleted by this branch.
                    var selectedAnnotation = GetSelectedAnnotation();
                    if (selectedAnnotation != null)
                    {
                        DeleteAnnotation(selectedAnnotation);
                    }
                }

                // If the user wants to open the search tab by pressing F3 we give this opportunity
                else if (e.Key == Key.F3)
                {
                    // F3 is passed on with the original sender and arguments; when no search
                    // manager exists yet, the key is ignored.
                    _searchManager?.OnKeyDown(sender, e);
                }

                // If the user wanted to copy a marker by pressing ctrl + c we give these opportunity
                else if (e.Key.Equals(Key.C) && Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && IsInFullTextSelectionMode)
                {
                    // Ctrl+C copies markers only while in full-text selection mode; outside it the
                    // key combination reaches no branch.
                    _fullTextMarkerManager.CopySelectedMarkers();
                }

                else if (e.Key.Equals(Key.A) && Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && IsInFullTextSelectionMode)
                {
                    _fullTextMarkerManager.SelectAll();
                }

                // This measure solves the problem with adorners disappearing after streaming changes when
                // the user presses ctrl and then clicks on another document in the gallery plugin. The ctrl key
                // stays down when the chages is done and the mouse is released. The remaining issue is that
                // the annotation is rendered directly after mouse release instead of when the ctrl key is finally released.
                else if (e.Key.Equals(Key.LeftCtrl) || e.Key.Equals(Key.RightCtrl))
                {
                    // Pressing either Ctrl key leaves the add modes just as Escape does, but
                    // selections and focus are left unchanged.
                    IsAnnotationAddModeEnabled = false;
                    IsStempelAddModeEnabled = false;
                    IsTextmarkerAddModeEnabled = false;
                    RemoveAdorner();
                }
            }
        }

        /// <summary>
        /// Must run after the template is applied, because the SearchManager is built from the
        /// elements that LoadSearchTabElements reads from the template.
        /// </summary>
        private void InitializeSearchTab()
        {
            LoadSearchTabElements();

            _searchManager = new SearchManager(_searchMarkersView, _searchTextBox, _searchButton, _searchPreviousButton, _searchNextButton);
            _searchManager.Reset();

            // The text box and the hit text panel share one handler, so a width change in either
            // one recomputes the hit text row.
            _searchTextBox.SizeChanged += SwitchPositionSearchTextAndButtonsOnSizeChanged;
            _searchHitText.SizeChanged += SwitchPositionSearchTextAndButtonsOnSizeChanged;
        }

        private void LoadSearchTabElements()
        {
            // Each lookup yields null when the template has no part of that name or the part has
            // another type; later methods check some of these fields before use.
            _searchTabItem = GetTemplateChild("SearchTab") as TabItem;
            _searchMarkersView = GetTemplateChild("SearchMarkersView") as ThumbnailViewer;
            _searchTextBox = GetTemplateChild("SearchTextBox") as TextBox;
            _searchButton = GetTemplateChild("SearchButton") as Button;
            _searchPreviousButton = GetTemplateChild("SearchPreviousButton") as Button;
            _searchNextButton = GetTemplateChild("SearchNextButton") as Button;
            _searchGrid = GetTemplateChild("SearchGrid") as Grid;
            _searchHitText = GetTemplateChild("SearchHitText") as DockPanel;
            _searchTabWarningMessage = GetTemplateChild("SearchTabWarningMessage") as DockPanel;
            _searchButtons = GetTemplateChild("SearchButtons") as DockPanel;
        }

        /// <summary>
        /// Moves the hit text panel below the text box when the hit text, the previous and next
        /// buttons and their margins together are wider than the text box. Example: hit text 120,
        /// next 30, previous 30, right margin 5 and left margin 5 give 190. A text box 180 wide
        /// sends the panel to row 2; one 200 wide keeps it in row 1.
        /// </summary>
        private void SwitchPositionSearchTextAndButtonsOnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Only the buttons panel is checked before the other search elements are read.
            if (_searchButtons == null)
            {
                return;
            }

            var panelWidth = _searchHitText.ActualWidth + _searchNextButton.ActualWidth + _searchPreviousButton.ActualWidth + _searchHitText.Margin.Right + _searchButtons.Margin.Left;
            Grid.SetRow(_searchHitText, panelWidth > _searchTextBox.ActualWidth ? 2 : 1);
        }

        /// <summary>
        /// Right placement puts the warning message in column 3, spanning three rows, and splits
        /// the two star columns evenly. Top and Bottom put it in row 3 across two columns, give
        /// column 0 all the star width and size column 2 to its content. Left placement matches
        /// neither branch and leaves the layout unchanged.
        /// </summary>
        private void SwitchPositionSearchTabMessageOnTabPlacementChanged(TabPlacement newValue)
        {
            if (_searchGrid == null || _searchTabWarningMessage == null)
            {
                return;
            }

            if (newValue == TabPlacement.Right)
            {
                Grid.SetRow(_searchTabWarningMessage, 0);
                Grid.SetColumn(_searchTabWarningMessage, 3);
                Grid.SetColumnSpan(_searchTabWarningMessage, 1);
                Grid.SetRowSpan(_searchTabWarningMessage, 3);
                _searchGrid.ColumnDefinitions[0].Width = new GridLength(50, GridUnitType.Star);
                _searchGrid.ColumnDefinitions[2].Width = new GridLength(50, GridUnitType.Star);
            }

            if (newValue == TabPlacement.Top || newValue == TabPlacement.Bottom)
            {
                Grid.SetRow(_searchTabWarningMessage, 3);
                Grid.SetColumn(_searchTabWarningMessage, 0);
                Grid.SetColumnSpan(_searchTabWarningMessage, 2);
                Grid.SetRowSpan(_searchTabWarningMessage, 1);
                _searchGrid.ColumnDefinitions[0].Width = new GridLength(100, GridUnitType.Star);
                _searchGrid.ColumnDefinitions[2].Width = new GridLength(0, GridUnitType.Auto);
            }
        }

        /// <summary>
        /// Shows the tab only when both the IsSearchTabVisible property and the argument are true;
        /// in every other case the tab is hidden.
        /// </summary>
        private void ShowSearchTab(bool isVisible)
        {
            if (IsSearchTabVisible && isVisible)
            {
                _searchTabItem.Visibility = Visibility.Visible;
                _searchTabItem.IsSelected = true;

                // The tab may sit inside an Expander, which is expanded so the selected tab can be
                // seen; this step is skipped when there is no Expander.
                var searchTabExpander = _searchTabItem.GetVisualAncestor<Expander>();
                if (searchTabExpander != null)
                {
                    searchTabExpander.IsExpanded = true;
                }

                // Focus and text selection are queued at ContextIdle, behind the layout and render
                // work already queued, so the text box takes focus after the tab has been shown.
                Dispatcher?.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() =>
                {
                    _searchManager.FocusText();
                    _searchManager.SelectText();
                }));
            }
            else
            {
                // If the search tab is the selected one, the selection is cleared with index -1
                // before the tab is collapsed, so a collapsed tab does not stay selected.
                if (_searchTabItem.Parent is TabControl tabControl && Equals(tabControl.SelectedItem, _searchTabItem))
                {
                    tabControl.SelectedIndex = -1;
                }

                _searchTabItem.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Removes the <code>_adorner</code> from the adorner-layer if there is one. Note that you should virtually
        /// set <code>_adorner</code> to null in your own class after calling this method.
        /// </summary>
        /// <remarks>
        /// This action should be called from both the DocumentViewer and the ToolbarButton class to ensure that the adorner are only shown
        /// when needed. The action of removing an adorner is wrapped in a dispatcher to circumvent an exception telling us
        /// that the calling thread cannot access this object because a different thread owns it.
        /// </remarks>
        public void RemoveAdorner()
        {
            // The adorner layer is looked up once and cached. If the control is not yet in a
            // visual tree that has a layer, the lookup returns null, the method does nothing, and
            // the next call tries again.
            if (_adornerLayer == null)
            {
                _adornerLayer = AdornerLayer.GetAdornerLayer(this);
            }

            if (_adornerLayer == null)
            {
                return;
            }

            // GetAdorners returns null when no adorners are attached to this element, and the
            // method then ends.
            System.Windows.Documents.Adorner[] adorners = _adornerLayer.GetAdorners(this);

            if (adorners == null)
            {
                return;
            }
            // Every adorner attached to this control is removed, not just one particular adorner.
            foreach (System.Windows.Documents.Adorner existingAdorner in adorners)
            {
                _adornerLayer.Remove(existingAdorner);
            }
        }

        /// <summary>
        /// Gets the currently selected annotation of the active document.
        /// </summary>
        /// <returns>The selected annotation, or null if no annotation is selected</returns>
        public IAnnotation GetSelectedAnnotation()
        {
            // Returns null when there is no active document or its Annotations collection is not a
            // List<IAnnotation>. When several annotations are selected, the first in list order is
            // returned.
            return ActiveDocument?.Annotations is not List<IAnnotation> annotations
                ? null
                : annotations.FirstOrDefault(x => x.IsSelected);
        }

        /// <summary>
        /// Re-raises the note editor's completion as the contract event type, passing on both the
        /// new and the old text.
        /// </summary>
        void OnNoteEditCompleted(object sender, EditCompletedEventArgs editCompletedEventArgs)
        {
            NoteEditCompleted?.Invoke(this, new Contracts.Controls.NoteEditCompletedEventArgs(editCompletedEventArgs.Text, editCompletedEventArgs.OldText));
        }

        /// <summary>
        /// Connects the selection mode manager to the page viewer's image selection and to this
        /// control's key events; UnregisterSelectionBehavior removes exactly these three handlers.
        /// </summary>
        private void RegisterSelectionBehavior()
        {
            _pageViewer.ImageSelectionCompleted += _selectionModeManager.HandlePageViewerImageSelectionCompletedEvent;
            KeyUp += _selectionModeManager.OnKeyUp;
            KeyDown += _selectionModeManager.OnKeyDown;
        }

        private void UnregisterSelectionBehavior()
        {
            // Returns when no selection mode manager exists. The page viewer is not checked here,
            // so callers check it first.
            if (_selectionModeManager == null)
            {
                return;
            }

            _pageViewer.ImageSelectionCompleted -= _selectionModeManager.HandlePageViewerImageSelectionCompletedEvent;
            KeyUp -= _selectionModeManager.OnKeyUp;
            KeyDown -= _selectionModeManager.OnKeyDown;
        }

        /// <summary>
        /// The menu item's name picks the level, and any item other than the two named ones picks
        /// Mittel. The level changes only when the clicked item is checked, but the current level
        /// is pushed to the pages either way.
        /// </summary>
        private void AufloesungMenuItemClick(object sender, RoutedEventArgs routedEventArgs)
        {
            var menuItem = (MenuItem)sender;
            if (menuItem == null)
            {
                return;
            }

            if (menuItem.Name.Equals("GrobAufloesungMenuItem"))
            {
                if (menuItem.IsChecked)
                {
                    Aufloesungsstufe = Aufloesungsstufe.Grob;
                }
            }
            else if (menuItem.Name.Equals("FeinAufloesungMenuItem"))
            {
                if (menuItem.IsChecked)
                {
                    Aufloesungsstufe = Aufloesungsstufe.Fein;
                }
            }
            else
            {
                if (menuItem.IsChecked)
                {
                    Aufloesungsstufe = Aufloesungsstufe.Mittel;
                }
            }

            // RequestedDpi is set on every PageBase page in all parts first, so the loaded pages
            // rebuilt in the next step all carry the new value; pages that are not loaded keep it
            // for later.
            ActiveDocument.DocumentParts.ToList().ForEach(part => part.Pages.OfType<PageBase>().ToList().ForEach(page => page.RequestedDpi = AufloesungsstufeHelper.ToDpi(Aufloesungsstufe)));
            ActiveDocument.DocumentParts.ToList().ForEach(part => part.Pages.OfType<PageBase>().Where(@base => @base.IsLoaded).ToList().ForEach(page =>
            {
                // Virtualize followed by RealizeAgain rebuilds each loaded page; pages that are
                // not loaded are skipped.
                page.Virtualize();
                page.RealizeAgain();
            }));
        }

        /// <summary>
        /// Follows the same pattern as the resolution menu: the two named items pick Leicht or
        /// Stark, any other item picks Keine, and an unchecked item leaves the value unchanged.
        /// </summary>
        private void AnzeigeOptimierungMenuItemClick(object sender, RoutedEventArgs routedEventArgs)
        {
            var menuItem = (MenuItem)sender;
            if (menuItem == null)
            {
                return;
            }

            if (menuItem.Name.Equals("LeichteAnzeigeOptimierungMenuItem"))
            {
                if (menuItem.IsChecked)
                {
                    AnzeigeOptimierung = AnzeigeOptimierung.Leicht;
                }
            }
            else if (menuItem.Name.Equals("StarkeAnzeigeOptimierungMenuItem"))
            {
                if (menuItem.IsChecked)
                {
                    AnzeigeOptimierung = AnzeigeOptimierung.Stark;
                }
            }
            else
            {
                if (menuItem.IsChecked)
                {
                    AnzeigeOptimierung = AnzeigeOptimierung.Keine;
                }
            }

            // The chosen optimisation is applied in three passes: to ConvertingEnginePage pages,
            // to all PageBase pages, and to each DocumentPartBase part. OfType skips pages and
            // parts of other types.
            ActiveDocument.DocumentParts.ToList().ForEach(part => part.Pages.OfType<ConvertingEnginePage>().ToList().ForEach(page => AnzeigeOptimierungHelper.SetPropertiesOnConvertingEnginePage(page, AnzeigeOptimierung)));
            ActiveDocument.DocumentParts.ToList().ForEach(part => part.Pages.OfType<PageBase>().ToList().ForEach(page => AnzeigeOptimierungHelper.SetPropertiesOnPageBase(page, AnzeigeOptimierung)));
            ActiveDocument.DocumentParts.OfType<DocumentPartBase>().ToList().ForEach(part => AnzeigeOptimierungHelper.SetPropertiesOnDocumentPartBase(part, AnzeigeOptimierung));
            // Only loaded ConvertingEnginePage pages are rebuilt; other loaded page types keep
            // their current rendering until they are loaded again.
            ActiveDocument.DocumentParts.ToList().ForEach(part => part.Pages.OfType<ConvertingEnginePage>().Where(@base => @base.IsLoaded).ToList().ForEach(page =>
            {
                page.Virtualize();
                page.RealizeAgain();
            }));
        }

        /// <summary>
        /// Each template element is checked for null because any of them may be absent from the
        /// template. Removing a handler that was never attached has no effect, so the method works
        /// however far setup got.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            if (_layoutRoot != null)
            {
                _layoutRoot.KeyDown -= LayoutRootKeyDown;
            }

            if (_toolBarMenuButton != null)
            {
                // ToolbarMenu Button OnClick 
                _toolBarMenuButton.Click -= ToolBarMenuButtonClick;
            }

            if (_newStempelToolBarButton != null)
            {
                _newStempelToolBarButton.Click -= NewStempelToolBarButtonClick;
            }

            if (_moveToPreviousDocumentPartButton != null)
            {
                _moveToPreviousDocumentPartButton.Click -= MoveToPreviousDocumentPartButtonClick;
            }

            if (_moveToNextDocumentPartButton != null)
            {
                _moveToNextDocumentPartButton.Click -= MoveToNextDocumentPartButtonClick;
            }

            if (_moveToFirstPageButton != null)
            {
                _moveToFirstPageButton.Click -= MoveToFirstPageButtonClick;
            }

            if (_moveToPreviousDocumentButton != null)
            {
                _moveToPreviousDocumentButton.Click -= MoveToPreviousDocumentButtonClick;
            }

            if (_moveToNextDocumentButton != null)
            {
                _moveToNextDocumentButton.Click -= MoveToNextDocumentButtonClick;
            }

            if (_moveToLastPageButton != null)
            {
                _moveToLastPageButton.Click -= MoveToLastPageButtonClick;
            }

            if (_moveToPreviousPageButton != null)
            {
                _moveToPreviousPageButton.Click -= MoveToPreviousPageButtonClick;
            }

            if (_moveToNextPageButton != null)
            {
                _moveToNextPageButton.Click -= MoveToNextPageButtonClick;
            }

            if (_rotateClockwiseButton != null)
            {
                _rotateClockwiseButton.Click -= RotateSelectedThumbnailPagesClockwise;
            }

            if (_zoomOutButton != null)
            {
                _zoomOutButton.Click -= ZoomOutButtonClick;
            }

            if (_zoomInButton != null)
            {
                _zoomInButton.Click -= ZoomInButtonClick;
            }

            if (_speichernUnterToolbarButton != null)
            {
                _speichernUnterToolbarButton.Click -= SpeichernUnterButtonClick;
            }

            if (_speichernUnterToolbarButtonWithContextMenu != null)
            {
                _speichernUnterToolbarButtonWithContextMenu.Click -= OverridenExportierenButtonClick;
            }

            if (_druckenToolbarButton != null)
            {
                _druckenToolbarButton.Click -= DruckenButtonClick;
            }

            if (_druckenToolbarButtonWithContextMenu != null)
            {
                _druckenToolbarButtonWithContextMenu.Click -= OverridenDruckenButtonClick;

            }

            if (_emailToolbarButton != null)
            {
                _emailToolbarButton.Click -= EmailButtonClick;
            }

            if (_emailToolbarButtonWithContextMenu != null)
            {
                _emailToolbarButtonWithContextMenu.Click -= OverridenEmailButtonClick;
            }

            if (_grobAufloesungMenuItem != null)
            {
                _grobAufloesungMenuItem.Click -= AufloesungMenuItemClick;
            }

            if (_mittelAufloesungMenuItem != null)
            {
                _mittelAufloesungMenuItem.Click -= AufloesungMenuItemClick;
            }

            if (_feinAufloesungMenuItem != null)
            {
                _feinAufloesungMenuItem.Click -= AufloesungMenuItemClick;
            }

            if (_keineAnzeigeOptimierungMenuItem != null)
            {
                _keineAnzeigeOptimierungMenuItem.Click -= AnzeigeOptimierungMenuItemClick;
            }

            if (_leichteAnzeigeOptimierungMenuItem != null)
            {
                _leichteAnzeigeOptimierungMenuItem.Click -= AnzeigeOptimierungMenuItemClick;
            }

            if (_starkeAnzeigeOptimierungMenuItem != null)
            {
                _starkeAnzeigeOptimierungMenuItem.Click -= AnzeigeOptimierungMenuItemClick;
            }

            if (_isShowPagesOfAttachmentsEnabledMenuItem != null)
            {
                _isShowPagesOfAttachmentsEnabledMenuItem.Click -= IsShowPagesOfAttachmentsEnabledMenuItemClick;
            }

            if (_pageViewer != null)
            {
                // Selection behavior is unregistered only when the page viewer exists and output
                // menu items are enabled.
                if (AreOutputMenuItemsEnabled)
                {
                    UnregisterSelectionBehavior();
                }
            }

            if (_markersView != null)
            {
                _markersView.SelectionChanged -= MarkersViewSelectionChanged;
            }

            if (_searchMarkersView != null)
            {
                _searchMarkersView.SelectionChanged -= MarkersViewSelectionChanged;
            }

            if (_noteInStatusBar != null)
            {
                _noteInStatusBar.EditCompleted -= OnNoteEditCompleted;
            }

            if (_noteNotInStatusBar != null)
            {
                _noteNotInStatusBar.EditCompleted -= OnNoteEditCompleted;
            }

            // The search tab item guards both size handlers because LoadSearchTabElements fills
            // the text box and hit text fields in the same pass.
            if (_searchTabItem != null)
            {
                _searchTextBox.SizeChanged -= SwitchPositionSearchTextAndButtonsOnSizeChanged;
                _searchHitText.SizeChanged -= SwitchPositionSearchTextAndButtonsOnSizeChanged;
            }

            // These handlers are attached to the control itself, so they are removed without a
            // null check.
            KeyUp -= DocumentViewer_KeyUp;
            KeyDown -= DocumentViewer_KeyDown;
            ContextMenuOpening -= DocumentViewer_ContextMenuOpening;
            IsKeyboardFocusWithinChanged -= DocumentViewer_IsKeyboardFocusWithinChanged;

            // The search manager removes its own handlers; this is skipped when the search tab was
            // never initialised.
            _searchManager?.UnsubscribeFromEvents();
        }

        /// <summary>
        /// Turns off editing mode on whichever of the two note controls exists.
        /// </summary>
        private void EndNoteEdit()
        {
            if (_noteInStatusBar != null)
            {
                _noteInStatusBar.IsInEditingMode = false;
            }

            if (_noteNotInStatusBar != null)
            {
                _noteNotInStatusBar.IsInEditingMode = false;
            }
        }

        private void RaiseChangedEvent(DependencyPropertyChangedEventHandler eventHandler, DependencyProperty property, object oldItem, object newItem)
        {
            // Does nothing when no handler is attached; otherwise builds the arguments from the
            // property and the old and new values, with this control as sender.
            eventHandler?.Invoke(this, new DependencyPropertyChangedEventArgs(property, oldItem, newItem));
        }

        /// <summary>
        /// Shared by the markers view and the search markers view. An empty set of added items
        /// clears the page viewer's marker; otherwise only the first added item is used.
        /// </summary>
        private void MarkersViewSelectionChanged(object sender, SelectionChangedEventArgs eventArgs)
        {
            if (eventArgs.AddedItems.Count == 0)
            {
                if (_pageViewer != null)
                {
                    _pageViewer.SelectedMarker = null;
                }

                return;
            }

            // The first added item is applied only when it is a MarkerBase with an image area;
            // otherwise the current selected marker is left as it is.
            if (eventArgs.AddedItems[0] is MarkerBase markerBase && _pageViewer != null && markerBase.ImageArea != null)
            {
                _pageViewer.SelectedMarker = markerBase;
            }
        }

        /// <summary>
        /// The expander state is set later, at Background priority on the calling thread's
        /// dispatcher, so pending layout has run and the tab's Expander ancestor can be found. A
        /// true value collapses the expander; false expands it.
        /// </summary>
        private void SetTabMinimized(TabItem tabItem, bool minimizedValue)
        {
            ConvertTabMinimizedToExpanderExpanded();

            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                {
                    var expander = tabItem.GetVisualAncestor<Expander>();
                    if (expander != null)
                    {
                        expander.IsExpanded = !minimizedValue;
                    }
                }),
                DispatcherPriority.Background);
        }

        void SetMagnifierZoomLevel(object zoomLevel)
        {
            // The parameter must be a string holding an integer, so "3" gives 3. Another type
            // throws InvalidCastException, and non-numeric text throws FormatException.
            MagnifierZoomLevel = int.Parse((string)zoomLevel);
        }

        /// <summary>
        /// Disabled when there is no active page, document or part list. Otherwise it is disabled
        /// only when the active page is the first page across all parts in order, so moving back
        /// from the first page of a later part stays possible.
        /// </summary>
        private void CanMoveToPreviousPage()
        {
            if (_moveToPreviousPageButton == null)
            {
                return;
            }

            if (ActivePage == null || ActiveDocument == null || ActiveDocument.DocumentParts == null)
            {
                _moveToPreviousPageButton.IsEnabled = false;
                return;
            }

            _moveToPreviousPageButton.IsEnabled = !ActivePage.Equals(ActiveDocument.DocumentParts.SelectMany(documentPart => documentPart.Pages).FirstOrDefault());
        }

        private void CanMoveToPreviousDocumentPart()
        {
            // Unlike the page check, a missing active part, document or part list leaves the
            // button state unchanged instead of disabling it.
            if (ActiveDocumentPart == null || _moveToPreviousDocumentPartButton == null || ActiveDocument == null || ActiveDocument.DocumentParts == null)
            {
                return;
            }

            // Enabled unless the active part is the document's first part.
            _moveToPreviousDocumentPartButton.IsEnabled = !ActiveDocumentPart.Equals(ActiveDocument.DocumentParts.FirstOrDefault());
        }

        private void CanMoveToPreviousDocument()
        {
            if (_moveToPreviousDocumentButton == null)
            {
                return;
            }

            // With no documents or no active document, only the always-enabled flag decides the
            // state.
            if (Documents == null || ActiveDocument == null)
            {
                _moveToPreviousDocumentButton.IsEnabled = IsMoveToPreviousDocumentAlwaysEnabled;
                return;
            }

            // IndexOf returns -1 when the active document is not in Documents, so that case, like
            // the first document at index 0, leaves the button disabled unless the flag is set.
            _moveToPreviousDocumentButton.IsEnabled = IsMoveToPreviousDocumentAlwaysEnabled || Documents.IndexOf(ActiveDocument) > 0;
        }
        #endregion
    }
}
