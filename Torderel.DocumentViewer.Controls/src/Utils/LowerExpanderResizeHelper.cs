/*
 * Sizes the grid row that holds the bottom expander. The row shrinks when the expander collapses
 * or the panel is hidden, and gets its remembered height back when the expander is expanded or the
 * panel is shown. Init must run before RegisterForEvents, because the handlers use the row,
 * splitter and expander that Init stores. Previous and PreviousMin carry the open height between
 * these calls. Resizes of the open panel are saved under the expander's Tag followed by "Height".
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Torderel.DocumentViewer.Interface.ViewerSettings;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.Controls.Utils
{
    internal class LowerExpanderResizeHelper : ExpanderResizeHelperBase
    {
        private RowDefinition _myRow;

        public LowerExpanderResizeHelper Init(RowDefinition myRow, GridSplitter gridSplitter, Expander expander)
        {
            Init(gridSplitter, expander);
            _myRow = myRow;
            RegistryPropertyName = "Height";
            MinWidth = 100;
            return this;
        }

        public override void RegisterForEvents()
        {
            base.RegisterForEvents();
            Expander.Collapsed += ExpanderOnCollapsed;
            Expander.Expanded += ExpanderOnExpanded;
            Expander.SizeChanged += ExpanderOnSizeChanged;
        }

        private void ExpanderOnExpanded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Restores the height captured on collapse. The IsLoaded checks stop expand events
            // raised while the control is still loading from changing the viewer flag or the saved
            // setting.
            _myRow.Height = new GridLength(Previous);
            _myRow.MinHeight = PreviousMin;
            if (Expander.IsLoaded)
            {
                DocumentViewer.BottomExpanderExpanded = true;
            }

            if (Expander.IsLoaded && DocumentViewer.ViewerSettings.BottomExpanderExpanded.CanOverrideRegistry)
            {
                SettingsManager.SaveSetting(Expander.Tag + "Expanded", "True");
            }
            GridSplitter.Visibility = Visibility.Visible;
        }

        private void ExpanderOnCollapsed(object sender, RoutedEventArgs routedEventArgs)
        {
            // The current height must be read before the row is shrunk below; otherwise Previous
            // would hold the collapsed height and expanding would not restore the size.
            Previous = _myRow.ActualHeight;
            PreviousMin = _myRow.MinHeight;
            _myRow.Height = new GridLength(Collapsed);
            _myRow.MinHeight = Collapsed;
            if (Expander.IsLoaded)
            {
                DocumentViewer.BottomExpanderExpanded = false;
            }

            if (Expander.IsLoaded && DocumentViewer.ViewerSettings.BottomExpanderExpanded.CanOverrideRegistry)
            {
                SettingsManager.SaveSetting(Expander.Tag + "Expanded", "False");
            }
            GridSplitter.Visibility = Visibility.Collapsed;
        }

        public void Hide()
        {
            // The first call always runs, even if IsHidden already reads hidden, so the row is set
            // to zero at least once.
            if (WasHiddenOrShownOnce && IsHidden)
            {
                return;
            }
            IsHidden = true;
            // On the first call the open height is not captured, so a value given earlier through
            // SetExpanderHeight stays in Previous.
            if (Expander.IsExpanded && WasHiddenOrShownOnce)
            {
                Previous = _myRow.ActualHeight;
                PreviousMin = _myRow.MinHeight;
            }
            WasHiddenOrShownOnce = true;
             _myRow.MinHeight = 0;
            _myRow.Height = new GridLength(0);
            GridSplitter.Visibility = Visibility.Collapsed;
        }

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
                _myRow.MinHeight = Collapsed;
                _myRow.Height = new GridLength(Collapsed);
                GridSplitter.Visibility = Visibility.Collapsed;
                return;
            }
            _myRow.Height = new GridLength(Previous);
            _myRow.MinHeight = PreviousMin;
            GridSplitter.Visibility = Visibility.Visible;
        }

        private void ExpanderOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            // Only a loaded, open panel that is not hidden, and has been shown or hidden at least
            // once, records its size. Layout passes during loading, or while the panel is hidden
            // or collapsed, leave the saved height unchanged.
            if (Expander.IsExpanded && WasHiddenOrShownOnce && !IsHidden && Expander.IsLoaded)
                DocumentViewer.ViewerSettings.BottomExpanderHeight.Value = _myRow.ActualHeight;

            if (Expander.IsExpanded && WasHiddenOrShownOnce && !IsHidden && Expander.IsLoaded && DocumentViewer.ViewerSettings.BottomExpanderHeight.CanOverrideRegistry)
            {
                // Invariant culture keeps the decimal point fixed, e.g. 250.5 is saved as "250.5"
                // on any locale.
                SettingsManager.SaveSetting(Expander.Tag + RegistryPropertyName, _myRow.ActualHeight.ToString(CultureInfo.InvariantCulture));
            }
        }

        public void SetExpanderHeight(IViewerSetting<double> viewerSettingsBottomExpanderHeight)
        {
            // When the panel is not open and visible, the new height is only stored, and the next
            // expand or Show applies it.
            if (Expander is not null && Expander.IsLoaded && Expander.IsExpanded 
                && WasHiddenOrShownOnce && !IsHidden)
            {
                _myRow.Height = new GridLength(viewerSettingsBottomExpanderHeight.Value);
            }
            else
            {
                Previous = viewerSettingsBottomExpanderHeight.Value;
            }
        }
    }
}
