/*
 * A category of a tabbed section with its tabs; the active category shows its tabs.
 */
using System.Collections.Generic;
using System.Drawing;

namespace PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;

public class TabMicropartCategory
{
    public string Key { get; set; }

    public string Text { get; set; }

    public Image Image { get; set; }

    public bool Enabled { get; set; } = true;

    public bool IsActive { get; set; }

    public IList<TabMicropartItem> Items { get; set; }
}
