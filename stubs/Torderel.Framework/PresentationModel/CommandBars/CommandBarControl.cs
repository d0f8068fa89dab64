// Stand-in for the vendor framework's command bar control.
namespace Torderel.Framework.PresentationModel.CommandBars
{
    public class CommandBarControl : ICommandBarControl
    {
        public CommandBarControl(ICommandBarControlTemplate controlTemplate)
        {
            this.ControlTemplate = controlTemplate;
        }

        public ICommandBarControlTemplate ControlTemplate { get; }
    }
}
