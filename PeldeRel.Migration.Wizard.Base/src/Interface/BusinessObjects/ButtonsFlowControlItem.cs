/*
 * One button of a button row (ButtonsFlowControl): its action key, text, image and state, and the
 * event data a click hands on (ClickEventArgs, else the key alone).
 */
using System.Drawing;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;

namespace PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;

public class ButtonsFlowControlItem
{
    public string Key { get; set; }

    public string Text { get; set; }

    public Image Image { get; set; }

    public bool Enabled { get; set; } = true;

    public bool Visible { get; set; } = true;

    public ActionClickedEventArgs ClickEventArgs { get; set; }
}
