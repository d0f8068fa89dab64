/*
 * The selected page of a tabbed section: the category key and the entry key inside it.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;

public class NavigationSelection
{
    public string Category { get; set; }

    public string Entry { get; set; }
}
