/*
 * A category of a tabbed section: an item (key, text, image, state) with its tabs; the active
 * category shows its tabs.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;

public class TabMicropartCategory : TabMicropartItem
{
    public bool IsActive { get; set; }

    public IList<TabMicropartItem> Items { get; set; }
}
