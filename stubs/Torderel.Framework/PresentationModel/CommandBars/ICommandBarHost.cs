// Stand-in for the vendor framework's command bar host: the command bar templates (menus, items) of a control by key.
namespace Torderel.Framework.PresentationModel.CommandBars
{
    public interface ICommandBarHost
    {
        ICommandBarControlTemplate GetControlTemplate(string key);

        ICommandBarControlTemplate AddNewControlTemplate(string key, string actionKey, CommandBarControlTemplateStyle style);
    }
}
