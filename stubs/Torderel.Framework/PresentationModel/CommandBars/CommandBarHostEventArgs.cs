// Stand-in for the vendor framework's command bar host event: a control of the host was used.
namespace Torderel.Framework.PresentationModel.CommandBars
{
    using System;

    public class CommandBarHostEventArgs : EventArgs
    {
        public CommandBarHostEventArgs(ICommandBarControlTemplate controlTemplate)
        {
            this.ControlTemplate = controlTemplate;
        }

        public ICommandBarControlTemplate ControlTemplate { get; }
    }
}
