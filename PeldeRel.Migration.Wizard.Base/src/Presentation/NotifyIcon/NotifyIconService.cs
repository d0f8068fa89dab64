/*
 * Puts one icon with a tooltip and a right-click menu into the Windows notification area and
 * releases it on disposal. Create builds the menu first, keeping every MenuItem in a list, and
 * shows the icon immediately. Dispose later walks that list and then disposes the icon. Dispose
 * before Create does nothing, because both fields are still null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Wizard.Base.Presentation.NotifyIcon
{
/// <summary>
/// Service for displaying a notification icon.
/// </summary>
[Service(typeof(INotifyIconService))]
public class NotifyIconService : INotifyIconService, IDisposable
{
    private System.Windows.Forms.NotifyIcon _notifyIcon;
    /// <summary>
    /// Kept so that Dispose can release each item; filled by CreateContextMenu.
    /// </summary>
    private IList<MenuItem> _menuItems;

    /// <summary>
    /// Creates the notification icon.
    /// </summary>
    /// <param name="text">The text of the tooltip.</param>
    /// <param name="icon">The icon of the notification icon.</param>
    /// <param name="notifyIconMenuEntries">The menu entries of the notification icon.</param>
    public void Create(string text, Icon icon, IList<NotifyIconMenuEntry> notifyIconMenuEntries)
    {
        _notifyIcon = new System.Windows.Forms.NotifyIcon
        {
            Text = text,
            Icon = icon,
            Visible = true,
            ContextMenu = CreateContextMenu(notifyIconMenuEntries)
        };
    }

    /// <summary>
    /// Releases all resources used by an instance of the <see cref="NotifyIconService"/> class.
    /// </summary>
    /// <param name="disposing">If true, the managed objects are released in addition to the unmanaged objects.</param>
    protected virtual void Dispose(
        bool disposing)
    {
        if (disposing)
        {
            // Managed resources:
            if (_menuItems != null)
            {
                foreach (var menuItem in _menuItems)
                {
                    menuItem.Dispose();
                }
            }

            _notifyIcon?.ContextMenu?.Dispose();
            _notifyIcon?.Dispose();
        }
    }

    /// <summary>
    /// Releases all resources used by an instance of the <see cref="NotifyIconService"/> class.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    private ContextMenu CreateContextMenu(IList<NotifyIconMenuEntry> notifyIconMenuEntries)
    {
        _menuItems = new List<MenuItem>();
        
        // An empty list gives an empty menu. A null list throws a NullReferenceException here.
        foreach (var entry in notifyIconMenuEntries)
        {
            // Visible and Enabled are copied once, so changing an entry after Create does not
            // alter the shown menu. The entry's Callback runs when the item is clicked.
            var menuItem = new MenuItem(entry.Text, entry.Callback)
            {
                Visible = entry.Visible,
                Enabled = entry.Enabled
            };
            
            _menuItems.Add(menuItem);
        }

        return new ContextMenu(_menuItems.ToArray());
    }
}
}
