/*
 * One tab (or one button) of a tabbed section: key, text, image and state.
 */
using System.Drawing;

namespace PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;

public class TabMicropartItem
{
    public string Key { get; set; }

    public string Text { get; set; }

    public Image Image { get; set; }

    public bool Enabled { get; set; } = true;

    public bool Visible { get; set; } = true;
}
