/*
 * Moves named tabs between the left, right and lower tab controls or a private hidden list, and
 * saves each visible placement as a user setting. Init must be called with the three tab controls,
 * the three panel helpers and the thumbnail tab before SetTabItemPlacement does anything. Tabs are
 * looked up by Name in all three controls and in the hidden list, so a tab is found wherever it
 * currently is. After every move, a queued refresh hides the panel of any tab control left empty
 * and shows the others. It also moves each control's selection off an unset or collapsed tab.
 */
using System;
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Interface;
using Torderel.DocumentViewer.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

namespace Torderel.DocumentViewer.Controls.Utils
{
    internal class TabPlacementHelper
    {
        private TabControl _ocrViewTabControl;
        private TabControl _ocrRightTabControl;
        private TabControl _thumbnailViewTabControl;
        private SideExpanderResizeHelper _ocrViewExpander;
        private SideExpanderResizeHelper _ocrRightExpander;
        private LowerExpanderResizeHelper _lowerExpander;
        private TabItem _thumbnailTabItem;
        /// <summary>
        /// Its ViewerSettings decide whether a placement may be written to the saved settings.
        /// </summary>
        private readonly DocumentViewer _documentViewer;

        public TabPlacementHelper(DocumentViewer documentViewer)
        {
            _hiddenTabs = new List<TabItem>();
            _documentViewer = documentViewer;
        }

        public void Init(TabControl ocrViewTabControl, TabControl ocrRightTabControl,
            TabControl thumbnailViewTabControl, SideExpanderResizeHelper ocrViewExpander,
            SideExpanderResizeHelper ocrRightExpander, LowerExpanderResizeHelper lowerExpander,
            TabItem thumbnailTabItem)
        {
            _ocrViewTabControl = ocrViewTabControl;
            _ocrRightTabControl = ocrRightTabControl;
            _thumbnailViewTabControl = thumbnailViewTabControl;
            _ocrViewExpander = ocrViewExpander;
            _ocrRightExpander = ocrRightExpander;
            _lowerExpander = lowerExpander;
            _thumbnailTabItem = thumbnailTabItem;
        }

        /// <summary>
        /// Holds tabs placed as Hidden. They belong to no tab control, so this list is the only
        /// place FindTabItem can still find them.
        /// </summary>
        private readonly List<TabItem> _hiddenTabs;

        /// <summary>
        /// Searches left, then lower, then right, then hidden, and returns the first tab whose Name
        /// matches exactly, or null when none does.
        /// </summary>
        private TabItem FindTabItem(string name)
        {
            return (_ocrViewTabControl.Items.OfType<TabItem>().FirstOrDefault(item => item.Name.Equals(name)))
                   ?? (_thumbnailViewTabControl.Items.OfType<TabItem>().FirstOrDefault(item => item.Name.Equals(name)))
                   ?? (_ocrRightTabControl.Items.OfType<TabItem>().FirstOrDefault(item => item.Name.Equals(name)))
                   ?? (_hiddenTabs.FirstOrDefault(item => item.Name.Equals(name)));
        }

        public void SetTabItemPlacement(string tabName, TabPlacement tabPlacement)
        {
            // These fields are only set by Init; before Init the call is ignored.
            if (_ocrViewTabControl == null || _thumbnailViewTabControl == null || _ocrRightTabControl == null)
            {
                return;
            }

            var tabItem = FindTabItem(tabName);
            if (tabItem is null)
            {
                return;
            }

            // A tab sits either in one tab control or in the hidden list, so it is taken out of
            // whichever holds it before being placed again. Moving a tab to the control it is
            // already in therefore re-adds it at the end, or at the front for the thumbnail tab.
            var targetControl = (TabControl)tabItem.Parent;
            if (targetControl != null)
            {
                targetControl.Items.Remove(tabItem);
            }
            else
            {
                _hiddenTabs.Remove(tabItem);
            }

            // The thumbnail tab always goes to index 0 and any other tab is appended. A tab that
            // lands in an empty control becomes its selected tab.
            var isThumbnailTab = tabItem.Equals(_thumbnailTabItem);
            switch (tabPlacement)
            {
                case TabPlacement.Left:
                    if (!_ocrViewTabControl.Items.Contains(tabItem))
                    {
                        _ocrViewTabControl.Items.Insert(isThumbnailTab ? 0 : _ocrViewTabControl.Items.Count, tabItem);
                        if (_ocrViewTabControl.Items.Count == 1)
                            _ocrViewTabControl.SelectedIndex = 0;
                    }
                    break;
                case TabPlacement.Lower:
                    if (!_thumbnailViewTabControl.Items.Contains(tabItem))
                    {
                        _thumbnailViewTabControl.Items.Insert(isThumbnailTab ? 0 : _thumbnailViewTabControl.Items.Count, tabItem);
                        if (_thumbnailViewTabControl.Items.Count == 1)
                            _thumbnailViewTabControl.SelectedIndex = 0;
                    }
                    break;
                case TabPlacement.Right:
                    if (!_ocrRightTabControl.Items.Contains(tabItem))
                    {
                        _ocrRightTabControl.Items.Insert(isThumbnailTab ? 0 : _ocrRightTabControl.Items.Count, tabItem);
                        if (_ocrRightTabControl.Items.Count == 1)
                            _ocrRightTabControl.SelectedIndex = 0;
                    }
                    break;
                case TabPlacement.Hidden:
                    // Hidden is not written to the settings below, so the saved placement stays
                    // the last visible one.
                    _hiddenTabs.Add(tabItem);
                    break;
            }

            // skip saving the hidden state
            if (tabPlacement != TabPlacement.Hidden)
            {
                // Maps tab names to setting keys; "RechnungTab" is stored as
                // "InvoiceTabPlacement", and any other name moves the tab without saving. Each
                // write also needs the matching setting's CanOverrideRegistry.
                switch (tabName)
                {
                    case "OcrTab":
                        if (_documentViewer.ViewerSettings.OcrTabPlacement.CanOverrideRegistry)
                            SettingsManager.SaveSetting("OcrTabPlacement", tabPlacement.ToString());
                        break;
                    case "SearchTab":
                        if (_documentViewer.ViewerSettings.SearchTabPlacement.CanOverrideRegistry)
                            SettingsManager.SaveSetting("SearchTabPlacement", tabPlacement.ToString());                       
                        break;
                    case "ThumbnailTab":
                        if (_documentViewer.ViewerSettings.ThumbnailTabPlacement.CanOverrideRegistry)
                            SettingsManager.SaveSetting("ThumbnailTabPlacement", tabPlacement.ToString());
                        break;
                    case "RechnungTab":
                        if (_documentViewer.ViewerSettings.InvoiceTabPlacement.CanOverrideRegistry)
                            SettingsManager.SaveSetting("InvoiceTabPlacement", tabPlacement.ToString());
                        break;
                    case "AttachmentTab":
                        if (_documentViewer.ViewerSettings.AttachmentTabPlacement.CanOverrideRegistry)
                            SettingsManager.SaveSetting("AttachmentTabPlacement", tabPlacement.ToString());
                        break;
                }
            }

            // Queued at Background priority on the calling thread's dispatcher, so the refresh
            // runs after the current work and pending layout, and sees every tab move made in the
            // same pass.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                RefreshExpanderHiddenState();
                RefreshTabSelection();
            }), DispatcherPriority.Background);
        }

        private void RefreshTabSelection()
        {
            // An unset selection, e.g. after the selected tab was moved away, is reset to the
            // first tab. When the selected tab is collapsed, the first visible tab is picked
            // instead; if no tab is visible, the selection stays.
            if (_ocrViewTabControl.SelectedIndex == -1)
            {
                // first tab after they existed
                _ocrViewTabControl.SelectedIndex = 0;
            }
            else if (((TabItem)_ocrViewTabControl.SelectedItem).Visibility.Equals(Visibility.Collapsed))
            {
                // move to set visible tab
                var visibleTab = _ocrViewTabControl.Items.OfType<TabItem>().FirstOrDefault((TabItem item) => item.Visibility.Equals(Visibility.Visible));
                if (visibleTab is not null)
                {
                    _ocrViewTabControl.SelectedItem = visibleTab;
                }
            }

            // Same rule for the right tab control.
            if (_ocrRightTabControl.SelectedIndex == -1)
            {
                // first tab after they existed
                _ocrRightTabControl.SelectedIndex = 0;
            }
            else if (((TabItem)_ocrRightTabControl.SelectedItem).Visibility.Equals(Visibility.Collapsed))
            {
                // move to set visible tab
                var visibleTab = _ocrRightTabControl.Items.OfType<TabItem>().FirstOrDefault((TabItem item) => item.Visibility.Equals(Visibility.Visible));
                if (visibleTab is not null)
                {
                    _ocrRightTabControl.SelectedItem = visibleTab;
                }
            }

            if (_thumbnailViewTabControl.SelectedIndex == -1)
            {
                // first tab after they existed
                _thumbnailViewTabControl.SelectedIndex = 0;
            }
            else if (((TabItem)_thumbnailViewTabControl.SelectedItem).Visibility.Equals(Visibility.Collapsed))
            {
                // move to set visible tab
                var visibleTab = _thumbnailViewTabControl.Items.OfType<TabItem>().FirstOrDefault((TabItem item) => item.Visibility.Equals(Visibility.Visible));
                if (visibleTab is not null)
                {
                    _thumbnailViewTabControl.SelectedItem = visibleTab;
                }
            }
        }

        /// <summary>
        /// An empty tab control hides its whole panel and one with tabs shows it. The lower
        /// helper's Hide and Show return early once it is already in that state, so calling this
        /// after every move changes nothing when the state holds.
        /// </summary>
        private void RefreshExpanderHiddenState()
        {
            if (_ocrViewTabControl.Items.Count == 0)
            {
                _ocrViewExpander.Hide();
            }
            else
            {
                _ocrViewExpander.Show();
            }

            if (_thumbnailViewTabControl.Items.Count == 0)
            {
                _lowerExpander.Hide();
            }
            else
            {
                _lowerExpander.Show();
            }

            if (_ocrRightTabControl.Items.Count == 0)
            {
                _ocrRightExpander.Hide();
            }
            else
            {
                _ocrRightExpander.Show();
            }
        }
    }
}
