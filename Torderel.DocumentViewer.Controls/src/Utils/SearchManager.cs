/*
 * Drives the search panel. Enter in the text box, the search and next buttons, and OnKeyDown
 * without Shift all either start a new search or step to the next hit. The previous button and
 * OnKeyDown with Shift step back. A new search runs only when the box text differs from the last
 * searched text: it shows the results viewer and raises TextChanged with the text box as sender.
 * Stepping wraps around the viewer's MarkerBase items. Handlers attached in the constructor must
 * be removed with UnsubscribeFromEvents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Model;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public class SearchManager
    {
        private readonly ThumbnailViewer _thumbnailViewer;

        private readonly TextBox _searchTextBox;
        private readonly Button _searchButton;
        private readonly Button _searchNextButton;
        private readonly Button _searchPreviousButton;

        /// <summary>
        /// _searchText is the box text read at the last press; _previousSearchText is the last text
        /// searched for, and is null after Reset.
        /// </summary>
        private string _searchText;
        private string _previousSearchText;

        public event EventHandler<string> TextChanged;

        public SearchManager(ThumbnailViewer thumbnailViewer,TextBox searchTextBox,Button searchButton, Button searchPreviousButton,Button searchNextButton)
        {
            _thumbnailViewer = thumbnailViewer;
            _searchTextBox = searchTextBox;
            _searchButton = searchButton;
            _searchNextButton = searchNextButton;
            _searchPreviousButton = searchPreviousButton;

            _searchTextBox.KeyDown += OnKeyDownSearchBox;
            _searchButton.Click += OnClickSearchButton;
            _searchNextButton.Click += OnClickNextButton;
            _searchPreviousButton.Click += OnClickPreviousButton;
        }

        public void SelectText()
        {
            _searchTextBox.SelectAll();
        }

        public void FocusText()
        {
            _searchTextBox.Focus();
        }

        private void OnClickSearchButton(object sender, RoutedEventArgs e)
        {
            SearchOrSelectNext();
        }

        public void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Checks no key, only whether Shift is held: Shift steps back, and anything else
            // searches or steps forward.
            if ((Keyboard.Modifiers).HasFlag((System.Windows.Input.ModifierKeys.Shift)))
            {
                SelectPreviousMarker();
            }
            else
            {
                SearchOrSelectNext();
            }
        }
        
        private void OnKeyDownSearchBox(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                SearchOrSelectNext();
            }
        }

        private void OnClickNextButton(object sender, RoutedEventArgs e)
        {
            SearchOrSelectNext();
        }
        
        private void OnClickPreviousButton(object sender, RoutedEventArgs e)
        {
            SelectPreviousMarker();
        }

        private string GetSearchText()
        {
            return _searchTextBox.Text;
        }

        private bool HasChangedSearchText()
        {
            // Plain string comparison, so a change in case or spacing counts as a new search. The
            // first press after Reset always searches, since the stored text is null.
            return _searchText != _previousSearchText;
        }

        private void SearchOrSelectNext()
        {
            _searchText = GetSearchText();
            if (HasChangedSearchText())
            {
                Search();
            }
            else
            {
                SelectNextMarker();
            }
        }

        private void Search()
        {
            if (_searchText == null)
            {
                return;
            }
            
            _previousSearchText = _searchText;
            _thumbnailViewer.Visibility = Visibility.Visible;
            TextChanged?.Invoke(_searchTextBox, _searchText);
        }

        public void SelectFirstMarker()
        {
            // With -1 the next step computes index 0, so the first marker is selected.
            _thumbnailViewer.SelectedIndex = -1;
            SelectNextMarker();
        }

        private void SelectNextMarker()
        {
            var allMarkers = _thumbnailViewer.Items.OfType<MarkerBase>().ToList();
            // Wraps forward: with three markers, index 2 goes to 0 and -1 goes to 0. With no
            // markers the index becomes 0 and nothing is selected.
            var nextIndex = _thumbnailViewer.SelectedIndex >= allMarkers.Count - 1 ? 0 : _thumbnailViewer.SelectedIndex + 1;
            SelectMarkerAt(allMarkers,nextIndex);
            _thumbnailViewer.SelectedIndex = nextIndex;
        }

        private void SelectPreviousMarker()
        {
            var allMarkers = _thumbnailViewer.Items.OfType<MarkerBase>().ToList();
            // Wraps backward: with three markers, index 0 or -1 goes to 2. With no markers the
            // index becomes -1.
            var previousIndex = _thumbnailViewer.SelectedIndex <= 0 ? allMarkers.Count - 1 : _thumbnailViewer.SelectedIndex - 1;
            SelectMarkerAt(allMarkers,previousIndex);
            _thumbnailViewer.SelectedIndex = previousIndex;
        }

        private void SelectMarkerAt(List<MarkerBase> markers, int index)
        {
            // Out-of-range indexes, e.g. any index on an empty list, select nothing.
            if (index < 0 || index >= markers.Count)
            {
                return;
            }

            var next = markers[index];
            List<ISelectable> all = new List<ISelectable>();
            all.AddRange(markers);
            AnnotationExtensions.Select(all, next);
        }

        public void Reset()
        {
            // Hides the results and clears the last searched text, so the next press runs a fresh
            // search even if the text is unchanged.
            _thumbnailViewer.Visibility = Visibility.Collapsed;
            _previousSearchText = null;
        }

        public void UpdateNoDataContentVisibility()
        {
            // Shows the viewer's empty-results content only when it has no items.
            _thumbnailViewer.NoDataContentVisibility = _thumbnailViewer.Items.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        public void UnsubscribeFromEvents()
        {
            _searchTextBox.KeyDown -= OnKeyDownSearchBox;
            _searchButton.Click -= OnClickSearchButton;
            _searchNextButton.Click -= OnClickNextButton;
            _searchPreviousButton.Click -= OnClickPreviousButton;
        }
    }
}
