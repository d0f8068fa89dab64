/*
 * What the action wait dialog shows (text and image) and the action it runs off the UI thread
 * before it closes.
 */
using System;
using System.Drawing;

namespace PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;

public class ActionWaitDialogConfiguration
{
    public string WaitingText { get; set; }

    public Image WaitingImage { get; set; }

    public Action Action { get; set; }
}
