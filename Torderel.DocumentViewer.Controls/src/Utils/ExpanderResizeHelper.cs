/*
 * Manages collapsible side panels in a grid. It restores each panel's expanded state and size from
 * the viewer settings, writes changes back to them, and limits the neighbouring column so the two
 * panels do not overlap. Call Init first, set DocumentViewer and the bounds, then call
 * RegisterForEvents, because the handlers use all of them. Previous and PreviousMin hold the size
 * to restore when the panel is expanded or shown again. IsHidden and WasHiddenOrShownOnce let Hide
 * and Show tell a real state change from a first call.
 */
using System.Globalization;
using Torderel.DocumentViewer.Utils;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Torderel.DocumentViewer.Controls.Utils
{
    abstract class ExpanderResizeHelperBase
    {
        protected GridSplitter GridSplitter;

        public Expander Expander;

        /// <summary>
        /// Until the first Hide or Show, WasHiddenOrShownOnce is false, which lets that first call
        /// run even if IsHidden already matches. It also blocks size persistence until then.
        /// </summary>
        protected bool IsHidden;

        protected bool WasHiddenOrShownOnce;

        protected double PreviousMin;
        /// <summary>
        /// The column width to restore on expand or show. It is first loaded from the settings when
        /// the expander loads.
        /// </summary>
        protected double Previous;

        /// <summary>
        /// MaxWidth and MinWidth are also the bounds ForceIntoBoundaries applies to the
        /// neighbouring column's MaxWidth.
        /// </summary>
        public double MaxWidth { protected get; set; }

        public double MinWidth { protected get; set; }

        protected string RegistryPropertyName { get; set; }

        public DocumentViewer DocumentViewer { get; set; }

        /// <summary>
        /// The column width, and the minimum width, used while the expander is collapsed.
        /// </summary>
        public double Collapsed { protected get; set; }

        public virtual void RegisterForEvents()
        {
            Expander.Loaded += ExpanderOnLoaded;
        }

        protected void Init(GridSplitter gridSplitter, Expander expander)
        {
            GridSplitter = gridSplitter;
            Expander = expander;
        }

        /// <summary>
        /// The expander's Tag plus "Expanded" picks the settings pair. For example, Tag
        /// "LeftExpander" reads LeftExpanderExpanded and LeftExpanderWidth. Any other tag restores
        /// nothing but PreviousMin.
        /// </summary>
        private void ExpanderOnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Previous and PreviousMin are set before IsExpanded, because expanding raises the
            // Expanded handler at once and it sizes the panel from them.
            PreviousMin = MinWidth;

            if (Expander.Tag + "Expanded" == "LeftExpanderExpanded")
            {
                Previous = DocumentViewer.ViewerSettings.LeftExpanderWidth.Value;
                Expander.IsExpanded = DocumentViewer.ViewerSettings.LeftExpanderExpanded.Value;
            }
            else if (Expander.Tag + "Expanded" == "RightExpanderExpanded")
            {
                Previous = DocumentViewer.ViewerSettings.RightExpanderWidth.Value;
                Expander.IsExpanded = DocumentViewer.ViewerSettings.RightExpanderExpanded.Value;
            }
            else if (Expander.Tag + "Expanded" == "BottomExpanderExpanded")
            {
                Previous = DocumentViewer.ViewerSettings.BottomExpanderHeight.Value;
                Expander.IsExpanded = DocumentViewer.ViewerSettings.BottomExpanderExpanded.Value;
            }
        }
    }

    class SideExpanderResizeHelper : ExpanderResizeHelperBase
    {
        private ColumnDefinition _myColumn;
        private ColumnDefinition _otherColumn;
        private Grid _containerGrid;
        private Func<double, double, double> _func;

        /// <summary>
        /// Returns itself so calls can be chained. RegistryPropertyName "Width" is appended to the
        /// Tag to form the stored width key, such as "LeftExpanderWidth".
        /// </summary>
        public SideExpanderResizeHelper Init(ColumnDefinition myColumn, ColumnDefinition otherColumn,
            Grid containerGrid, GridSplitter gridSplitter, Expander myExpander, Func<double, double, double> func)
        {
            Init(gridSplitter, myExpander);
            _myColumn = myColumn;
            _otherColumn = otherColumn;
            _containerGrid = containerGrid;
            _func = func;
            RegistryPropertyName = "Width";
            return this;
        }

        public override void RegisterForEvents()
        {
            base.RegisterForEvents();
            Expander.Expanded += ExpanderOnExpanded;
            Expander.Collapsed += ExpanderOnCollapsed;
            GridSplitter.DragCompleted += GridSplitterOnDragCompleted;
            Expander.SizeChanged += ExpanderOnSizeChanged;
        }

        /// <summary>
        /// Restores the saved width and minimum width. It updates the viewer's flag only for
        /// expanders named OcrExpander or OcrRightExpander, and stores "True" only when that
        /// setting can override the stored value.
        /// </summary>
        private void ExpanderOnExpanded(object sender, RoutedEventArgs routedEventArgs)
        {
            _myColumn.Width = new GridLength(Previous);
            _myColumn.MinWidth = PreviousMin;
            if (Expander.IsLoaded && Expander.Name.Equals("OcrExpander"))
            {
                DocumentViewer.LeftExpanderExpanded = true;
            }
            else if (Expander.IsLoaded && Expander.Name.Equals("OcrRightExpander"))
            {
                DocumentViewer.RightExpanderExpanded = true;
            }

            if (Expander.IsLoaded && Expander.Name.Equals("OcrExpander") && DocumentViewer.ViewerSettings.LeftExpanderExpanded.CanOverrideRegistry)
            {
                SettingsManager.SaveSetting(Expander.Tag + "Expanded", "True");
            }
            else if (Expander.IsLoaded && Expander.Name.Equals("OcrRightExpander") && DocumentViewer.ViewerSettings.RightExpanderExpanded.CanOverrideRegistry)
            {
                SettingsManager.SaveSetting(Expander.Tag + "Expanded", "True");
            }

            GridSplitter.Visibility = Visibility.Visible;
            // Caps the other column so both fit. Example: grid 1000 and Previous 250 give
            // 1000-250-30 = 720 before the bounds are applied. A wider other column is shrunk to
            // that cap.
            _otherColumn.MaxWidth = ForceIntoBoundaries(_containerGrid.ActualWidth - Previous);
            if (_otherColumn.ActualWidth > _otherColumn.MaxWidth)
            {
                _otherColumn.Width = new GridLength(_otherColumn.MaxWidth);
            }
        }

        /// <summary>
        /// Records the current width before shrinking the column, so the next expand returns to the
        /// size the user left it at.
        /// </summary>
        private void ExpanderOnCollapsed(object sender, RoutedEventArgs routedEventArgs)
        {
            Previous = _myColumn.ActualWidth;
            PreviousMin = _myColumn.MinWidth;
            _myColumn.Width = new GridLength(Collapsed);
            _myColumn.MinWidth = Collapsed;
            if (Expander.IsLoaded && Expander.Name.Equals("OcrExpander"))
            {
                DocumentViewer.LeftExpanderExpanded = false;
            }
            else if (Expander.IsLoaded && Expander.Name.Equals("OcrRightExpander"))
            {
                DocumentViewer.RightExpanderExpanded = false;
            }

            if (Expander.IsLoaded && Expander.Name.Equals("OcrExpander") && DocumentViewer.ViewerSettings.LeftExpanderExpanded.CanOverrideRegistry)
            {
                SettingsManager.SaveSetting(Expander.Tag + "Expanded", "False");
            }
            else if (Expander.IsLoaded && Expander.Name.Equals("OcrRightExpander") && DocumentViewer.ViewerSettings.RightExpanderExpanded.CanOverrideRegistry)
            {
                SettingsManager.SaveSetting(Expander.Tag + "Expanded", "False");
            }

            GridSplitter.Visibility = Visibility.Hidden;
            // With this panel collapsed, the other column may take the whole grid width less 30,
            // within the bounds.
            _otherColumn.MaxWidth = ForceIntoBoundaries(_containerGrid.ActualWidth);
        }

        /// <summary>
        /// _func combines the panel's current width with the horizontal drag distance into its new
        /// width. That width is clamped between MinWidth and the column's MaxWidth, and the rest of
        /// the grid becomes the other column's cap. Example: grid 1000 and a result of 300 give a
        /// cap of 670.
        /// </summary>
        private void GridSplitterOnDragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs dragCompletedEventArgs)
        {
            var change = dragCompletedEventArgs.HorizontalChange;
            _otherColumn.MaxWidth = ForceIntoBoundaries(_containerGrid.ActualWidth - Math.Max(Math.Min(_func(_myColumn.ActualWidth, change), _myColumn.MaxWidth), MinWidth));
        }

        /// <summary>
        /// A repeat Hide does nothing. The first call keeps the Previous loaded from the settings,
        /// and later calls save the live width only while the panel is expanded. The width is set
        /// to 0, not Collapsed, so the collapsed header disappears too.
        /// </summary>
        public void Hide()
        {
            if (WasHiddenOrShownOnce && IsHidden)
            {
                return;
            }

            IsHidden = true;
            if (Expander.IsExpanded && WasHiddenOrShownOnce)
            {
                Previous = _myColumn.ActualWidth;
                PreviousMin = _myColumn.MinWidth;
            }
            WasHiddenOrShownOnce = true;
            _myColumn.MinWidth = 0;
            _myColumn.Width = new GridLength(0);
            GridSplitter.Visibility = Visibility.Hidden;
            _otherColumn.MaxWidth = ForceIntoBoundaries(_containerGrid.ActualWidth);
        }

        /// <summary>
        /// A repeat Show does nothing. A collapsed expander gets only its Collapsed width, and the
        /// splitter and the other column's cap are left unchanged.
        /// </summary>
        public void Show()
        {
            if (WasHiddenOrShownOnce && !IsHidden)
            {
                return;
            }

            IsHidden = false;
            WasHiddenOrShownOnce = true;

            if (!Expander.IsExpanded)
            {
                _myColumn.MinWidth = Collapsed;
                _myColumn.Width = new GridLength(Collapsed);
                GridSplitter.Visibility = Visibility.Hidden;
                return;
            }

            _myColumn.Width = new GridLength(Previous);
            _myColumn.MinWidth = PreviousMin;
            GridSplitter.Visibility = Visibility.Visible;
            _otherColumn.MaxWidth = ForceIntoBoundaries(_containerGrid.ActualWidth - Previous);

            // An other column with a width of exactly 0 is not resized, so a hidden neighbour is
            // not made visible again.
            if (_otherColumn.ActualWidth > _otherColumn.MaxWidth && !(_otherColumn.Width == new GridLength(0)))
            {
                _otherColumn.Width = new GridLength(_otherColumn.MaxWidth);
            }
        }

        /// <summary>
        /// Saves the live width only when the panel is expanded, shown, loaded and one of the two
        /// named expanders. The stored text uses invariant culture, so 250.5 is written as "250.5"
        /// in every locale.
        /// </summary>
        private void ExpanderOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            if (Expander.IsExpanded && WasHiddenOrShownOnce && !IsHidden && Expander.IsLoaded && Expander.Name.Equals("OcrExpander"))
            {
                DocumentViewer.ViewerSettings.LeftExpanderWidth.Value = _myColumn.ActualWidth;
            }
            else if (Expander.IsExpanded && WasHiddenOrShownOnce && !IsHidden && Expander.IsLoaded && Expander.Name.Equals("OcrRightExpander"))
            {
                DocumentViewer.ViewerSettings.RightExpanderWidth.Value = _myColumn.ActualWidth;
            }

            if (Expander.IsExpanded && WasHiddenOrShownOnce && !IsHidden && Expander.IsLoaded && Expander.Name.Equals("OcrExpander") && DocumentViewer.ViewerSettings.LeftExpanderWidth.CanOverrideRegistry)
            {
                SettingsManager.SaveSetting(Expander.Tag + RegistryPropertyName, _myColumn.ActualWidth.ToString(CultureInfo.InvariantCulture));
            }
            else if (Expander.IsExpanded && WasHiddenOrShownOnce && !IsHidden && Expander.IsLoaded && Expander.Name.Equals("OcrRightExpander") && DocumentViewer.ViewerSettings.RightExpanderWidth.CanOverrideRegistry)
            {
                SettingsManager.SaveSetting(Expander.Tag + RegistryPropertyName, _myColumn.ActualWidth.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Subtracts a 30-pixel margin and clamps the result. With MinWidth 100 and MaxWidth 800,
        /// the input 1000 gives 800 and the input 100 gives 100. If MinWidth exceeds MaxWidth,
        /// MaxWidth wins.
        /// </summary>
        private double ForceIntoBoundaries(double value)
        {
            return Math.Min(MaxWidth, Math.Max(value - 30, MinWidth));
        }

        /// <summary>
        /// A visible, expanded panel takes the new width at once. Otherwise the value is kept in
        /// Previous for the next expand or show. Any width setting can be passed, despite the
        /// parameter's name.
        /// </summary>
        public void SetExpanderWidth(Interface.ViewerSettings.IViewerSetting<double> viewerSettingsRightExpanderWidth)
        {
            if (Expander != null && Expander.IsLoaded && Expander.IsExpanded && WasHiddenOrShownOnce && !IsHidden)
            {
                this._myColumn.Width = new GridLength(viewerSettingsRightExpanderWidth.Value);
                return;
            }
            this.Previous = viewerSettingsRightExpanderWidth.Value;
        }
    }
}
