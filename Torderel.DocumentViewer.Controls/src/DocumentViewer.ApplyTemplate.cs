/*
 * Wires a WPF viewer control to the named parts of its control template and manages their event
 * handlers. OnApplyTemplate looks up each part by name, tolerating missing parts, and builds the
 * selection manager. It initialises the side and bottom expanders and the tab placement helper,
 * replays the stored tab placements, and then calls SubscribeToEvents, which attaches handlers
 * only to the parts that were found. Output commands rebuild the Speichern unter, Drucken and
 * Email toolbar buttons and menu items from each command's Options. Keyboard, mouse wheel and
 * context menu handlers leave or finish the Textmarker, Stempel and annotation add modes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Torderel.DocumentViewer.Controls.EventArgsClass;
using Torderel.DocumentViewer.Controls.Utils;
using Torderel.DocumentViewer.Converting;
using Torderel.DocumentViewer.Contracts.Controls;
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Interface;
using Torderel.DocumentViewer.Model;
using Torderel.DocumentViewer.Utils.Configuration;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.DocumentViewer.Controls
{
    public partial class DocumentViewer : Control, IDocumentViewerUC, IDisposable
    {
        #region parent viewer

        /// <summary>
        /// Builds a new list of menu items, one for each option, with a 16x16 icon. The C# foreach
        /// variable is fresh on every pass, so each item's click calls its own option's
        /// ClickCallback and passes the clicked element as the sender. An empty Options list gives
        /// an empty list.
        /// </summary>
        private static List<ContextMenuItem> CreateContextMenuItems(OutputCommand outputCommand)
        {
            var contextMenuEntries = new List<ContextMenuItem>();

            foreach (var contextMenuEntry in outputCommand.Options)
            {
                var icon = new Image
                {
                    Width = 16,
                    Height = 16,
                    Source = contextMenuEntry.Icon
                };

                var contextMenuEntryToAdd = MenuItemFactory.BuildContextMenuItem(
                    contextMenuEntry.DisplayText,
                    (sender, args) => contextMenuEntry.ClickCallback((UIElement)sender),
                    icon, null, true);

                contextMenuEntries.Add(contextMenuEntryToAdd);
            }

            return contextMenuEntries;
        }

        /// <summary>
        /// Applies one output command to both places it can appear, the toolbar button pair and the
        /// menu item, so the two stay in step.
        /// </summary>
        private void SetOutputCommandOptions(Button button, Button buttonWithContextMenu, MenuItem menuItem, OutputCommand outputCommand)
        {
            SetOutputCommandOptionsOnToolbarButton(button, buttonWithContextMenu, outputCommand);
            SetOutputCommandOptionsOnContextMenuItem(menuItem, outputCommand);
        }

        /// <summary>
        /// The plain button is collapsed and the button with the context menu is shown in its
        /// place. This happens even when the template gave that button no ContextMenu; in that case
        /// the button still shows, but without entries.
        /// </summary>
        private static void SetOutputCommandOptionsOnToolbarButton(Button button, Button buttonWithContextMenu, OutputCommand outputCommand)
        {
            buttonWithContextMenu.ToolTip = outputCommand.DisplayText;

            // Each caller builds its own items, because a WPF element can have only one logical
            // parent and cannot sit in both the toolbar menu and the menu item.
            var contextMenuEntries = CreateContextMenuItems(outputCommand);

            if (buttonWithContextMenu.ContextMenu != null)
            {
                // Clearing first means a second call replaces the entries rather than adding them
                // again.
                buttonWithContextMenu.ContextMenu.Items.Clear();
                contextMenuEntries.ForEach(item => buttonWithContextMenu.ContextMenu.Items.Add(item));
            }

            button.Visibility = Visibility.Collapsed;
            buttonWithContextMenu.Visibility = Visibility.Visible;
        }

        private static void SetOutputCommandOptionsOnContextMenuItem(MenuItem menuItem, OutputCommand outputCommand)
        {
            menuItem.Header = outputCommand.DisplayText;

            var contextMenuEntries = CreateContextMenuItems(outputCommand);

            // Clearing first keeps repeated calls from piling up duplicate entries, and the item
            // is made visible even when Options is empty.
            menuItem.Items.Clear();
            contextMenuEntries.ForEach(item => menuItem.Items.Add(item));
            menuItem.Visibility = Visibility.Visible;
        }

        #endregion

        #region Setter for templates

        /// <summary>
        /// Nur für Altprojekte/Abwärtskompatibilität
        /// </summary>
        [Obsolete("Not supported anymore. Use SetHaftnotizTemplate/SetStempelTemplate instead.")]
        public void SetAnnotationTemplate(IAnnotationTemplate template)
        {
            // Only stores the value. Because of the Obsolete attribute, callers get a compiler
            // warning.
            this.AnnotationTemplate = template;
        }

        public void SetHaftnotizTemplate(IHaftnotizTemplate template)
        {
            this.HaftnotizTemplate = template;
        }

        public void SetTextmarkerTemplates(IEnumerable<ITextmarkerTemplate> templates)
        {
            this.TextmarkerTemplates = templates;
        }

        public void SetStempelAnnotationTemplates(IEnumerable<IStempelAnnotationTemplate> templates)
        {
            this.StempelAnnotationTemplates = templates;
        }

        #endregion

        #region IsCurrentlySelecting

        /// <summary>
        /// Forwards to the selection manager, which exists only when the template has a PageViewer.
        /// Without it the getter returns false and the setter does nothing.
        /// </summary>
        public bool IsCurrentlySelecting
        {
            get => _selectionModeManager != null && _selectionModeManager.IsCurrentlySelecting;
            set
            {
                if (_selectionModeManager != null)
                {
                    _selectionModeManager.IsCurrentlySelecting = value;
                }
            }
        }

        #endregion

        #region Auswahl-Events

        /// <summary>
        /// Internal, so only code in this assembly raises it. With no subscribers the
        /// null-conditional call does nothing, and the event args come back to the caller with any
        /// changes the handlers made.
        /// </summary>
        internal void OnPrepareSelectionCompletedContextMenu(PrepareSelectionCompletedContextMenuEventArgs e)
        {
            this.PrepareSelectionCompletedContextMenu?.Invoke(this, e);
        }

        #endregion //Auswahl-Events

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The flag is false while parts are looked up and the placement handlers are replayed.
            // It is set true again just before UpdateViewerSettings.
            _canOverrideRegistry = false;

            // Runs before the part fields are overwritten, while they still refer to the parts of
            // the template applied before; WPF can apply a template more than once.
            UnsubscribeFromEvents();

            // GetTemplateChild with "as" gives null for a part that is missing or of another type.
            // Every later use of these fields checks for null.
            _layoutRoot = this.GetTemplateChild("LayoutRoot") as Grid;
            _toolBarMenuButton = this.GetTemplateChild("ToolBarMenuButton") as Button;
            _newStempelToolBarButton = this.GetTemplateChild("NewStempelToolbarButton") as ConditionalToggleButton;
            _newTextmarkerToolBarButton = this.GetTemplateChild("NewTextmarkerToolbarButton") as ConditionalToggleButton;
            _moveToPreviousDocumentPartButton = this.GetTemplateChild("MoveToPreviousDocumentPartButton") as Button;
            _moveToNextDocumentPartButton = this.GetTemplateChild("MoveToNextDocumentPartButton") as Button;
            _moveToPreviousDocumentButton = this.GetTemplateChild("MoveToPreviousDocumentButton") as Button;
            _moveToNextDocumentButton = this.GetTemplateChild("MoveToNextDocumentButton") as Button;
            _moveToFirstPageButton = this.GetTemplateChild("MoveToFirstPageButton") as Button;
            _moveToPreviousPageButton = this.GetTemplateChild("MoveToPreviousPageButton") as Button;
            _moveToNextPageButton = this.GetTemplateChild("MoveToNextPageButton") as Button;
            _moveToLastPageButton = this.GetTemplateChild("MoveToLastPageButton") as Button;
            _rotateClockwiseButton = this.GetTemplateChild("RotateClockwiseButton") as Button;
            _zoomOutButton = this.GetTemplateChild("ZoomOutButton") as ButtonBase;
            _zoomInButton = this.GetTemplateChild("ZoomInButton") as ButtonBase;
            _zoomSlider = this.GetTemplateChild("ZoomSlider") as Slider;
            _speichernUnterToolbarButton = this.GetTemplateChild("SpeichernUnterToolbarButton") as Button;
            _speichernUnterToolbarButtonWithContextMenu = this.GetTemplateChild("SpeichernUnterToolbarButtonWithContextMenu") as Button;
            _druckenToolbarButton = this.GetTemplateChild("DruckenToolbarButton") as Button;
            _druckenToolbarButtonWithContextMenu = this.GetTemplateChild("DruckenToolbarButtonWithContextMenu") as Button;
            _emailToolbarButton = this.GetTemplateChild("EmailToolbarButton") as Button;
            _emailToolbarButtonWithContextMenu = this.GetTemplateChild("EmailToolbarButtonWithContextMenu") as Button;
            _speichernUnterMenuItem = this.GetTemplateChild("SpeichernUnterContextMenuItem") as MenuItem;
            _druckenMenuItem = this.GetTemplateChild("DruckenContextMenuItem") as MenuItem;
            _emailMenuItem = this.GetTemplateChild("EmailContextMenuItem") as MenuItem;
            _grobAufloesungMenuItem = this.GetTemplateChild("GrobAufloesungMenuItem") as MenuItem;
            _mittelAufloesungMenuItem = this.GetTemplateChild("MittelAufloesungMenuItem") as MenuItem;
            _feinAufloesungMenuItem = this.GetTemplateChild("FeinAufloesungMenuItem") as MenuItem;
            _keineAnzeigeOptimierungMenuItem = this.GetTemplateChild("KeineAnzeigeOptimierungMenuItem") as MenuItem;
            _leichteAnzeigeOptimierungMenuItem = this.GetTemplateChild("LeichteAnzeigeOptimierungMenuItem") as MenuItem;
            _starkeAnzeigeOptimierungMenuItem = this.GetTemplateChild("StarkeAnzeigeOptimierungMenuItem") as MenuItem;
            _invertMenuItem = this.GetTemplateChild("_invertMenuItem") as MenuItem;
            _isShowPagesOfAttachmentsEnabledMenuItem = this.GetTemplateChild("IsShowPagesOfAttachmentsEnabledMenuItem") as MenuItem;

            _pageViewer = this.GetTemplateChild("PageViewer") as PageViewer;

            if (_pageViewer != null)
            {
                // The selection manager is created only when a PageViewer exists. A template
                // without one leaves the field as it was.
                _selectionModeManager = new SelectionModeManager(this, _pageViewer);
            }

            _toolBar = this.GetTemplateChild("ToolBar") as Grid;
            // InitializeSearchTab runs before SubscribeToEvents, so the _searchMarkersView it may
            // set can be subscribed there.
            InitializeSearchTab();
            _markersView = this.GetTemplateChild("MarkersView") as ThumbnailViewer;
            _noteInStatusBar = this.GetTemplateChild("NoteInStatusBar") as NoteTextBox;
            _noteNotInStatusBar = this.GetTemplateChild("NoteNotInStatusBar") as NoteTextBox;

            _thumbnailView = this.GetTemplateChild("ThumbnailView") as ThumbnailViewer;
            SubscribeToEvents();

            _anlagenGrid = this.GetTemplateChild("anlagenGrid") as DataGrid;
            // The two side expanders get the same column pair in swapped order, and they differ
            // only in the delegate that combines two values: addition here, subtraction for the
            // right one.
            _ocrViewExpander.Init(
                this.GetTemplateChild("ocrViewColumn") as ColumnDefinition,
                this.GetTemplateChild("ocrRightViewColumn") as ColumnDefinition,
                this.GetTemplateChild("ViewPortGrid") as Grid,
                this.GetTemplateChild("LeftGridSplitter") as GridSplitter,
                this.GetTemplateChild("OcrExpander") as Expander,
                (d, d1) => d + d1).RegisterForEvents();
            _ocrRightExpander.Init(
                this.GetTemplateChild("ocrRightViewColumn") as ColumnDefinition,
                this.GetTemplateChild("ocrViewColumn") as ColumnDefinition,
                this.GetTemplateChild("ViewPortGrid") as Grid,
                this.GetTemplateChild("RightGridSplitter") as GridSplitter,
                this.GetTemplateChild("OcrRightExpander") as Expander,
                (d, d1) => d - d1).RegisterForEvents();
            _lowerExpander.Init(
                this.GetTemplateChild("thumbnailViewRow") as RowDefinition,
                this.GetTemplateChild("LowerGridSplitter") as GridSplitter,
                this.GetTemplateChild("LowerExpander") as Expander)
                .RegisterForEvents();

            var ocrTabControl = this.GetTemplateChild("OcrTabControl") as TabControl;
            var ocrRightTabControl = this.GetTemplateChild("OcrRightTabControl") as TabControl;
            var thumbnailTabControl = this.GetTemplateChild("ThumbnailViewTabControl") as TabControl;
            // The helper is initialised with the expanders above and with this template's
            // thumbnail tab, so that tab item is read before this call.
            _thumbnailTabItem = this.GetTemplateChild("ThumbnailTab") as TabItem;
            _tabPlacementHelper.Init(ocrTabControl, ocrRightTabControl, thumbnailTabControl, _ocrViewExpander, _ocrRightExpander, _lowerExpander, _thumbnailTabItem);

            _ocrTabItem = this.GetTemplateChild("OcrTab") as TabItem;
            _rechnungTabItem = this.GetTemplateChild("RechnungTab") as TabItem;
            _attachmentTabItem = this.GetTemplateChild("AttachmentTab") as TabItem;

            // Binds TotalPageCount to the page count of the active document through the control
            // itself, so the value follows changes to ActiveDocument and its Pages.
            this.SetBinding(TotalPageCountProperty, new System.Windows.Data.Binding
            {
                Path = new PropertyPath("ActiveDocument.Pages.Count"),
                Source = this
            });

            // A Hidden flag overrides any placement that was set, before the placement handlers
            // below are replayed.
            if (this.ThumbnailTabHidden)
            {
                this.ThumbnailTabPlacement = TabPlacement.Hidden;
            }

            if (this.RechnungTabHidden)
            {
                this.RechnungTabPlacement = TabPlacement.Hidden;
            }

            if (this.AttachmentTabHidden)
            {
                this.AttachmentTabPlacement = TabPlacement.Hidden;
            }

            // The change handlers are called with the current placement as both values. This
            // pushes the stored placements into the template parts that were just created, since
            // no property change fires for them.
            this.OnOcrTabPlacementChanged(this.OcrTabPlacement, this.OcrTabPlacement);
            this.OnAttachmentTabPlacementChanged(this.AttachmentTabPlacement, this.AttachmentTabPlacement);
            this.OnRechnungTabPlacementChanged(this.RechnungTabPlacement, this.RechnungTabPlacement);
            this.OnThumbnailTabPlacementChanged(this.ThumbnailTabPlacement, this.ThumbnailTabPlacement);
            this.OnSearchTabPlacementChanged(this.SearchTabPlacement, this.SearchTabPlacement);

            // These fixed widths are set each time the template is applied, so they replace any
            // values set earlier.
            this.SideExpanderMaxWidth = 500;
            this.SideExpanderMinWidth = 120;

            _canOverrideRegistry = true;

            // UpdateViewerSettings runs last, once every part is wired and the flag is true again.
            UpdateViewerSettings();
        }

        /// <summary>
        /// In Abhängigkeit von den Tab Einstellungen, z.B. Ocr Tab nach links mit gewünschtem minimiert/geöffnet.
        /// </summary>
        private void ConvertTabMinimizedToExpanderExpanded()
        {
            // Each tab's Minimized flag goes into the list for the expander its placement selects.
            // A placement that matches none of the three checks adds nothing.
            var left = new List<bool>();
            var right = new List<bool>();
            var bottom = new List<bool>();

            if (this.OcrTabPlacement == TabPlacement.Left)
            {
                left.Add(this.OcrTabMinimized);
            }
            else if (this.OcrTabPlacement == TabPlacement.Right)
            {
                right.Add(this.OcrTabMinimized);
            }
            else if (this.OcrTabPlacement == TabPlacement.Bottom)
            {
                bottom.Add(this.OcrTabMinimized);
            }

            if (this.ThumbnailTabPlacement == TabPlacement.Left)
            {
                left.Add(this.ThumbnailTabMinimized);
            }
            else if (this.ThumbnailTabPlacement == TabPlacement.Right)
            {
                right.Add(this.ThumbnailTabMinimized);
            }
            else if (this.ThumbnailTabPlacement == TabPlacement.Bottom)
            {
                bottom.Add(this.ThumbnailTabMinimized);
            }

            if (this.RechnungTabPlacement == TabPlacement.Left)
            {
                left.Add(this.RechnungTabMinimized);
            }
            else if (this.RechnungTabPlacement == TabPlacement.Right)
            {
                right.Add(this.RechnungTabMinimized);
            }
            else if (this.RechnungTabPlacement == TabPlacement.Bottom)
            {
                bottom.Add(this.RechnungTabMinimized);
            }

            if (this.AttachmentTabPlacement == TabPlacement.Left)
            {
                left.Add(this.AttachmentTabMinimized);
            }
            else if (this.AttachmentTabPlacement == TabPlacement.Right)
            {
                right.Add(this.AttachmentTabMinimized);
            }
            else if (this.AttachmentTabPlacement == TabPlacement.Bottom)
            {
                bottom.Add(this.AttachmentTabMinimized);
            }

            // An expander changes only if at least one tab feeds it, and it opens if any of those
            // tabs is not minimized. Example: left holds [true, false], so Any(x => !x) gives true
            // and the left expander opens. With left empty, LeftExpanderExpanded keeps its value.
            if (left.Any())
            {
                this.LeftExpanderExpanded = left.Any(x => !x);
            }

            if (bottom.Any())
            {
                this.BottomExpanderExpanded = bottom.Any(x => !x);
            }

            if (right.Any())
            {
                this.RightExpanderExpanded = right.Any(x => !x);
            }
        }

        /// <summary>
        ///     Setzt die Eigenschaft fest, die angibt, ob die Optimierungs-Optionen im Ausgabe-Menü zur Verfügung
        ///     stehen.
        /// </summary>
        void SetAreOptimizationOptionsAvailable()
        {
            // Each key is read as a list of sub-option pairs. A missing option may come back as
            // null.
            var grobOptions = ConfigurationFile.GetOptionValue<IEnumerable<KeyValuePair<ConfigurationSubOptionKeys, object>>>(ConfigurationOptionKeys.Strong_Optimization);
            var mittelOptions = ConfigurationFile.GetOptionValue<IEnumerable<KeyValuePair<ConfigurationSubOptionKeys, object>>>(ConfigurationOptionKeys.Light_Optimization);
            var feinOptions = ConfigurationFile.GetOptionValue<IEnumerable<KeyValuePair<ConfigurationSubOptionKeys, object>>>(ConfigurationOptionKeys.No_Optimization);

            // A null list counts as empty. Example: grob null, mittel empty, fein with one entry
            // gives false, false, true, so the result is true.
            this.AreOptimizationOptionsAvailable = (grobOptions?.Any() ?? false) || (mittelOptions?.Any() ?? false) ||
                                                   (feinOptions?.Any() ?? false);
        }

        #region Event-Handler zuweisen

        /// <summary>
        /// Each part is checked for null, because the template may leave it out. The handlers are
        /// attached with +=, so the parts that existed before must already be released when this
        /// runs again.
        /// </summary>
        private void SubscribeToEvents()
        {
            if (_layoutRoot != null)
            {
                _layoutRoot.KeyDown += LayoutRootKeyDown;
            }

            if (_toolBarMenuButton != null)
            {
                _toolBarMenuButton.Click += ToolBarMenuButtonClick;
            }

            if (_newStempelToolBarButton != null)
            {
                _newStempelToolBarButton.Click += NewStempelToolBarButtonClick;
            }

            if (_newTextmarkerToolBarButton != null)
            {
                _newTextmarkerToolBarButton.Click += NewTextmarkerToolBarButton_Click;
            }

            if (_moveToPreviousDocumentPartButton != null)
            {
                _moveToPreviousDocumentPartButton.Click += MoveToPreviousDocumentPartButtonClick;
            }

            if (_moveToNextDocumentPartButton != null)
            {
                _moveToNextDocumentPartButton.Click += MoveToNextDocumentPartButtonClick;
            }

            if (_moveToPreviousDocumentButton != null)
            {
                _moveToPreviousDocumentButton.Click += MoveToPreviousDocumentButtonClick;
            }

            if (_moveToNextDocumentButton != null)
            {
                _moveToNextDocumentButton.Click += MoveToNextDocumentButtonClick;
            }

            if (_moveToFirstPageButton != null)
            {
                _moveToFirstPageButton.Click += MoveToFirstPageButtonClick;
            }

            if (_moveToPreviousPageButton != null)
            {
                _moveToPreviousPageButton.Click += MoveToPreviousPageButtonClick;
            }

            if (_moveToNextPageButton != null)
            {
                _moveToNextPageButton.Click += MoveToNextPageButtonClick;
            }

            if (_moveToLastPageButton != null)
            {
                _moveToLastPageButton.Click += MoveToLastPageButtonClick;
            }

            if (_rotateClockwiseButton != null)
            {
                _rotateClockwiseButton.Click += RotateSelectedThumbnailPagesClockwise;
            }

            if (_zoomOutButton != null)
            {
                _zoomOutButton.Click += ZoomOutButtonClick;
            }

            if (_zoomInButton != null)
            {
                _zoomInButton.Click += ZoomInButtonClick;
            }

            if (_speichernUnterToolbarButton != null)
            {
                _speichernUnterToolbarButton.Click += SpeichernUnterButtonClick;
            }

            if (_speichernUnterToolbarButtonWithContextMenu != null)
            {
                _speichernUnterToolbarButtonWithContextMenu.Click += OverridenExportierenButtonClick;
            }

            if (_druckenToolbarButton != null)
            {
                _druckenToolbarButton.Click += DruckenButtonClick;
            }

            if (_druckenToolbarButtonWithContextMenu != null)
            {
                _druckenToolbarButtonWithContextMenu.Click += OverridenDruckenButtonClick;
            }

            if (_emailToolbarButton != null)
            {
                _emailToolbarButton.Click += EmailButtonClick;
            }

            if (_emailToolbarButtonWithContextMenu != null)
            {
                _emailToolbarButtonWithContextMenu.Click += OverridenEmailButtonClick;
            }

            // The three Aufloesung items share one handler, so it must tell them apart by the
            // sender.
            if (_grobAufloesungMenuItem != null)
            {
                _grobAufloesungMenuItem.Click += AufloesungMenuItemClick;
            }

            if (_mittelAufloesungMenuItem != null)
            {
                _mittelAufloesungMenuItem.Click += AufloesungMenuItemClick;
            }

            if (_feinAufloesungMenuItem != null)
            {
                _feinAufloesungMenuItem.Click += AufloesungMenuItemClick;
            }


            // The three AnzeigeOptimierung items also share one handler.
            if (_keineAnzeigeOptimierungMenuItem != null)
            {
                _keineAnzeigeOptimierungMenuItem.Click += AnzeigeOptimierungMenuItemClick;
            }

            if (_leichteAnzeigeOptimierungMenuItem != null)
            {
                _leichteAnzeigeOptimierungMenuItem.Click += AnzeigeOptimierungMenuItemClick;
            }

            if (_starkeAnzeigeOptimierungMenuItem != null)
            {
                _starkeAnzeigeOptimierungMenuItem.Click += AnzeigeOptimierungMenuItemClick;
            }

            if (_isShowPagesOfAttachmentsEnabledMenuItem != null)
            {
                _isShowPagesOfAttachmentsEnabledMenuItem.Click += IsShowPagesOfAttachmentsEnabledMenuItemClick;
            }
            // Selection behaviour is registered only when a PageViewer exists and
            // AreOutputMenuItemsEnabled is true when the template is applied; turning the flag on
            // later does not reach this call.
            if (_pageViewer != null && this.AreOutputMenuItemsEnabled)
            {
                this.RegisterSelectionBehavior();
            }

            if (_markersView != null)
            {
                _markersView.SelectionChanged += MarkersViewSelectionChanged;
            }

            // The search results view uses the same handler as the markers view, so a selection in
            // either one takes the same path.
            if (_searchMarkersView != null)
            {
                _searchMarkersView.SelectionChanged += MarkersViewSelectionChanged;
            }


            // Unlike the template parts, _searchManager is not checked for null, so it must exist
            // before the template is applied.
            _searchManager.TextChanged += SearchTextChanged;

            if (_noteInStatusBar != null)
            {
                _noteInStatusBar.EditCompleted += this.OnNoteEditCompleted;
            }

            if (_noteNotInStatusBar != null)
            {
                _noteNotInStatusBar.EditCompleted += this.OnNoteEditCompleted;
            }

            // These handlers go on the control itself rather than on a template part, so they are
            // attached again on every pass through this method.
            this.KeyUp += this.DocumentViewer_KeyUp;
            this.KeyDown += this.DocumentViewer_KeyDown;
            this.PreviewMouseWheel += this.DocumentViewer_MouseWheel;
            this.ContextMenuOpening += this.DocumentViewer_ContextMenuOpening;
            this.IsKeyboardFocusWithinChanged += this.DocumentViewer_IsKeyboardFocusWithinChanged;
        }

        private void LayoutRootKeyDown(object sender, KeyEventArgs e)
        {
            // The state of either Ctrl key is read directly from the keyboard, so Ctrl+F on the
            // layout root opens the search tab.
            if (e.Key == Key.F)
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    ShowSearchTab(true);
                }
            }
        }

        private void DocumentViewer_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // A right-click while any add mode is active turns all three modes off and suppresses
            // the context menu; it does not open the menu.
            if (this.IsTextmarkerAddModeEnabled || this.IsAnnotationAddModeEnabled || this.IsStempelAddModeEnabled)
            {
                this.IsStempelAddModeEnabled = false;
                this.IsTextmarkerAddModeEnabled = false;
                this.IsAnnotationAddModeEnabled = false;
                e.Handled = true;
                return;
            }
            // The annotation clipboard manager is asked only when annotations are enabled.
            // Otherwise the menu opens unchanged.
            if (this.AnnotationsEnabled)
            {
                _annotationClipBoardManager.ContextMenuOpening(e);
            }
            
        }

        private void DocumentViewer_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The handler uses the Preview event, so the adorner is removed before any child
            // scrolls with the wheel.
            this.RemoveAdorner();
        }

        private void DocumentViewer_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change from false to true counts: keyboard focus entering the control ends
            // annotation add mode, and focus leaving it changes nothing.
            if ((bool)e.OldValue == false && (bool)e.NewValue == true)
            {
                this.IsAnnotationAddModeEnabled = false;
            }
        }

        public void SetTextmarkerBehavior(AddTextmarkerBehavior addTextmarkerBehavior)
        {
            // The behaviour stored here is what DocumentViewer_KeyUp uses to create markers. Until
            // it is set, releasing Shift does nothing.
            _addTextmarkerBehaviorPage = addTextmarkerBehavior;
        }

        private void DocumentViewer_KeyUp(object sender, KeyEventArgs e)
        {
            // Only releasing the left Shift key counts, and only with Textmarker add mode,
            // full-text selection and a stored behaviour all present.
            if (e.Key.Equals(Key.LeftShift) && IsTextmarkerAddModeEnabled && IsFullTextSelectionEnabled && _addTextmarkerBehaviorPage != null)
            {
                _addTextmarkerBehaviorPage?.KeyUp_CreateMarkers();

                // The "as" casts give null when the collections are not of these types, and the
                // null checks then skip them.
                List<IAnnotation> annotations = (this.ActiveDocument?.Annotations as List<IAnnotation>);
                IList<IMarker> markers = (this.ActiveDocument?.Markers as IList<IMarker>);
                List<ISelectable> selectables = new List<ISelectable>();
                if (annotations != null)
                    selectables.AddRange(annotations);
                if (markers != null)
                    selectables.AddRange(markers);
                // The markers just created and the existing annotations are passed together as one
                // list to Select.
                selectables.Select();

                // After the adorner is removed, focus goes back to the control so later key
                // presses reach its KeyUp and KeyDown handlers.
                RemoveAdorner();
                Keyboard.Focus(this);
            }
        }
        #endregion
    }
}
