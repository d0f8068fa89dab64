/*
 * One entry of the tray icon's menu: its text, state and the handler a click runs.
 */
using System;

namespace PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;

public class NotifyIconMenuEntry
{
    public string Text { get; set; }

    public bool Visible { get; set; } = true;

    public bool Enabled { get; set; } = true;

    public EventHandler Callback { get; set; }
}
