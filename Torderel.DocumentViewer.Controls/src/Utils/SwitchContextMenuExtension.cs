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
        public static void ReplaceContextMenuForOneShowing(this FrameworkElement frameworkElement,
            ContextMenu contextMenu)
        {
            if (contextMenu == null)
            {
                throw new ArgumentException("contextMenu");
            }

            var originalContextMenu = frameworkElement.ContextMenu;
            contextMenu.Closed += (sender, args) => frameworkElement.ContextMenu = originalContextMenu;
            frameworkElement.ContextMenu = contextMenu;
        }
    }
}
