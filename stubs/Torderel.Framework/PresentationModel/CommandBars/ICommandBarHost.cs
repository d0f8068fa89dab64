// Stand-in for the vendor framework's command bar host: the command bar templates (menus, items) of a control by key.
namespace Torderel.Framework.PresentationModel.CommandBars
{
    public interface ICommandBarHost
    {
        ICommandBarControlTemplate GetControlTemplate(string key);

        ICommandBarControlTemplate AddNewControlTemplate(string key, string actionKey, CommandBarControlTemplateStyle style);

        /// <summary>Raised when a control of the host's bars is used.</summary>
        event System.EventHandler<CommandBarHostEventArgs> CommandBarHostEvent;

        /// <summary>The bar of the key, or null.</summary>
        ICommandBar GetCommandBar(string key);

        /// <summary>Docks the host's bars at the top of the container.</summary>
        void Attach(System.Windows.Forms.Control container);
    }
}
