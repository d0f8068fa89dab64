/*
 * Temporarily replaces an element's context menu and puts the previous one back when the
 * replacement closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public static class SwitchContextMenuExtension
    {
        /// <summary>
        /// One static field is shared by every element and call, and the Closed handler restores
        /// whatever it holds at closing time.
        /// </summary>
        private static ContextMenu _originalContextMenu;

        public static void ReplaceContextMenuForOneShowing(this FrameworkElement frameworkElement,
            ContextMenu contextMenu)
        {
            if (contextMenu == null)
            {
                throw new ArgumentException("contextMenu");
            }

            _originalContextMenu = frameworkElement.ContextMenu;
            contextMenu.Closed += (sender, args) => frameworkElement.ContextMenu = _originalContextMenu;
            frameworkElement.ContextMenu = contextMenu;
        }
    }
}
