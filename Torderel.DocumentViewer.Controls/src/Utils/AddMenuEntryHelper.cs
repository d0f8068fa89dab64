/*
 * Builds menu entries from a label, tooltip, 16x16 icon and click callback, and attaches one copy
 * of the entry to each place selected by the MenuType flags. Those places are the viewer's
 * external context-menu collection, its first external toolbar panel and its second external
 * toolbar panel. Each public method creates the target collection or horizontal StackPanel on
 * first use, so a caller does not need to prepare the viewer first. Every element created in one
 * call goes into a single IsEnabledWrapper, so the caller can enable or disable all copies
 * together. The two public methods differ only in how the icon is built: one takes an ImageSource,
 * the other a stream read through DpiAwareImage.
 */
namespace Torderel.DocumentViewer.Controls.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using DocumentViewer = Torderel.DocumentViewer.Controls.DocumentViewer;
    using System.Windows.Media;

    using Contracts;
    using Contracts.Enums;

    /// <summary>
    /// Provides helper methods for adding new entries to the menu of the <see cref="DocumentViewer"/>.
    /// </summary>
    public static class AddMenuEntryHelper
    {
        /// <summary>
        /// Creates a new <paramref name="menuType" /> item and adds it to this <see cref="DocumentViewer" />.
        /// </summary>
        /// <param name="displayText">The button text.</param>
        /// <param name="tooltipText">The tooltip text.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="isEnabled">flag if the entry is enabled.</param>
        /// <param name="onClickCallback">The callback for the click event.</param>
        /// <param name="menuType">Specifies where exactly the menu item should be added.</param>
        /// <param name="documentViewer">The document viewer where this provided functionality should be added.</param>
        /// <returns>
        /// Wrapper which supplies a method to enable or disable the added menu entry.
        /// </returns>
        [Obsolete("Use AddMenuEntryWithDpiAwareIcon instead")]
        public static IsEnabledWrapper AddMenuEntry(string displayText, string tooltipText, ImageSource icon, bool isEnabled, Action<UIElement> onClickCallback, MenuType menuType, DocumentViewer documentViewer)
        {
            // The viewer is checked before anything is built, so a null viewer never leaves
            // half-added entries behind.
            if (documentViewer == null)
            {
                throw new ArgumentException(nameof(documentViewer));
            }

            // This variable is reused by the three flag branches, and each branch builds its own
            // element. A WPF element can have only one visual parent, so one instance cannot sit
            // in both the context menu and a toolbar.
            UIElement menuItem;
            // Collects every element added by this call. For example, menuType = ContextMenu |
            // ToolbarFirst ends with two elements here, and both are controlled by the returned
            // wrapper.
            var uiElementItem = new List<UIElement>();

            // The flags are tested independently rather than with else-if. A combined value
            // therefore adds the entry to several places, always in the order context menu, first
            // toolbar, second toolbar.
            if (menuType.HasFlag(MenuType.ContextMenu))
            {
                menuItem = GetMenuItem(displayText, tooltipText, icon, isEnabled, onClickCallback, MenuType.ContextMenu);

                // The collection is created lazily, so the first entry works even if the viewer
                // never set it up. Later calls append to the same collection.
                documentViewer.ExternalContextMenuItems = documentViewer.ExternalContextMenuItems ?? new System.Collections.ObjectModel.ObservableCollection<UIElement>();
                documentViewer.ExternalContextMenuItems.Add(menuItem);
                uiElementItem.Add(menuItem);
            }

            if (menuType.HasFlag(MenuType.ToolbarFirst))
            {
                menuItem = GetMenuItem(displayText, tooltipText, icon, isEnabled, onClickCallback, MenuType.ToolbarFirst);
                // The first toolbar panel is created lazily in the same way. It is horizontal so
                // that added buttons line up side by side.
                documentViewer.ExternalToolBarButtonsStackPanel = documentViewer.ExternalToolBarButtonsStackPanel ?? new StackPanel { Orientation = Orientation.Horizontal };
                documentViewer.ExternalToolBarButtonsStackPanel.Children.Add(menuItem);
                uiElementItem.Add(menuItem);
            }

            if (menuType.HasFlag(MenuType.ToolbarSecond))
            {
                menuItem = GetMenuItem(displayText, tooltipText, icon, isEnabled, onClickCallback, MenuType.ToolbarSecond);
                // The second toolbar panel gets the same lazy, horizontal set-up, kept apart from
                // the first panel.
                documentViewer.SecondExternalToolBarButtonsStackPanel = documentViewer.SecondExternalToolBarButtonsStackPanel ?? new StackPanel { Orientation = Orientation.Horizontal };
                documentViewer.SecondExternalToolBarButtonsStackPanel.Children.Add(menuItem);
                uiElementItem.Add(menuItem);
            }

            // If menuType contains none of the three flags, the list is empty, nothing is added to
            // the viewer and the wrapper controls no elements.
            return new IsEnabledWrapper(uiElementItem);
        }

        /// <summary>
        /// Builds one element for exactly one location. Callers pass a single flag, so the equality
        /// test below picks a context-menu item for ContextMenu and a toolbar button for any other
        /// value.
        /// </summary>
        private static UIElement GetMenuItem(string displayText, string tooltipText, ImageSource icon, bool isEnabled, Action<UIElement> onClickCallback, MenuType menuType)
        {
            // A new Image is made on every call so that each element owns its own child. The icon
            // is fixed at 16x16 device-independent pixels whatever the size of the source.
            var image = new Image
            {
                Width = 16,
                Height = 16,
                Source = icon
            };
            if (menuType == MenuType.ContextMenu)
            {
                // Only the context-menu item receives displayText, so toolbar buttons show just
                // the icon and tooltip. The sender is cast to UIElement, so the callback learns
                // which of the added copies was clicked.
                return MenuItemFactory.BuildContextMenuItem(
                    displayText,
                    (sender, args) => onClickCallback((UIElement)sender),
                    image,
                    tooltipText,
                    isEnabled);
            }

            // Every value other than ContextMenu reaches this line, so ToolbarFirst and
            // ToolbarSecond produce the same kind of button.
            return MenuItemFactory.BuildToolBarMenuItem(
                (sender, args) => onClickCallback((UIElement)sender),
                image,
                tooltipText,
                isEnabled);
        }

        /// <summary>
        /// Creates a new <paramref name="menuType" /> item and adds it to this <see cref="DocumentViewer" />.
        /// </summary>
        /// <param name="displayText">The button text.</param>
        /// <param name="tooltipText">The tooltip text (in the context menu).</param>
        /// <param name="iconStream">The icon as a stream.</param>
        /// <param name="isEnabled">flag if the entry is enabled.</param>
        /// <param name="onClickCallback">The callback for the click event.</param>
        /// <param name="menuType">Specifies where exactly the menu item should be added.</param>
        /// <param name="documentViewer">The document viewer where this provided functionality should be added.</param>
        /// <returns>
        /// Wrapper which supplies a method to enable or disable the added menu entry.
        /// </returns>
        public static IsEnabledWrapper AddMenuEntryWithDpiAwareIcon(string displayText, string tooltipText, System.IO.Stream iconStream, bool isEnabled, Action<UIElement> onClickCallback, MenuType menuType, DocumentViewer documentViewer)
        {
            // The viewer is checked first, as in AddMenuEntry, so a failed call adds nothing.
            if (documentViewer == null)
            {
                throw new ArgumentException(nameof(documentViewer));
            }

            UIElement menuItem;
            var uiElementItem = new List<UIElement>();

            // Follows the same flag-by-flag flow as AddMenuEntry. The same stream object is handed
            // to each copy that is built.
            if (menuType.HasFlag(MenuType.ContextMenu))
            {
                menuItem = GetMenuItemWithDpiAwareIcon(displayText, tooltipText, iconStream, isEnabled, onClickCallback, MenuType.ContextMenu);

                documentViewer.ExternalContextMenuItems = documentViewer.ExternalContextMenuItems ?? new System.Collections.ObjectModel.ObservableCollection<UIElement>();
                documentViewer.ExternalContextMenuItems.Add(menuItem);
                uiElementItem.Add(menuItem);
            }

            if (menuType.HasFlag(MenuType.ToolbarFirst))
            {
                menuItem = GetMenuItemWithDpiAwareIcon(displayText, tooltipText, iconStream, isEnabled, onClickCallback, MenuType.ToolbarFirst);
                // Created on first use and then shared by all later calls that target the first
                // toolbar.
                documentViewer.ExternalToolBarButtonsStackPanel = documentViewer.ExternalToolBarButtonsStackPanel ?? new StackPanel { Orientation = Orientation.Horizontal };
                documentViewer.ExternalToolBarButtonsStackPanel.Children.Add(menuItem);
                uiElementItem.Add(menuItem);
            }

            if (menuType.HasFlag(MenuType.ToolbarSecond))
            {
                menuItem = GetMenuItemWithDpiAwareIcon(displayText, tooltipText, iconStream, isEnabled, onClickCallback, MenuType.ToolbarSecond);
                // Created on first use and then shared by all later calls that target the second
                // toolbar.
                documentViewer.SecondExternalToolBarButtonsStackPanel = documentViewer.SecondExternalToolBarButtonsStackPanel ?? new StackPanel { Orientation = Orientation.Horizontal };
                documentViewer.SecondExternalToolBarButtonsStackPanel.Children.Add(menuItem);
                uiElementItem.Add(menuItem);
            }

            // The wrapper covers exactly the elements added in this call, in the order they were
            // added.
            return new IsEnabledWrapper(uiElementItem);
        }

        /// <summary>
        /// Mirrors GetMenuItem, except that the icon comes from a stream through DpiAwareImage
        /// rather than from a ready ImageSource.
        /// </summary>
        private static UIElement GetMenuItemWithDpiAwareIcon(string displayText, string tooltipText, System.IO.Stream iconStream, bool isEnabled, Action<UIElement> onClickCallback, MenuType menuType)
        {
            // The size is fixed at 16x16 so these entries take the same layout as entries built by
            // GetMenuItem.
            var image = new DpiAwareImage(iconStream)
            {
                Width = 16,
                Height = 16
            };
            if (menuType == MenuType.ContextMenu)
            {
                return MenuItemFactory.BuildContextMenuItem(
                    displayText,
                    (sender, args) => onClickCallback((UIElement)sender),
                    image,
                    tooltipText,
                    isEnabled);
            }

            return MenuItemFactory.BuildToolBarMenuItem(
                (sender, args) => onClickCallback((UIElement)sender),
                image,
                tooltipText,
                isEnabled);
        }
    }
}
