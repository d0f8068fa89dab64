/*
 * The set-up of a tabbed section: its categories and the button rows left and right below it.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.TabMicropart;

public class TabMicropartConfiguration
{
    public IList<TabMicropartCategory> Categories { get; set; } = new List<TabMicropartCategory>();

    public IList<TabMicropartItem> ButtonsLeft { get; set; } = new List<TabMicropartItem>();

    public IList<TabMicropartItem> ButtonsRight { get; set; } = new List<TabMicropartItem>();
}
