// Stand-in for the vendor framework's platform tool bar: a ToolStrip with the bar's settings.
namespace Torderel.Framework.PresentationModel.CommandBars
{
    using System.Windows.Forms;

    public class CommandBarToolStrip : ToolStrip
    {
        public CommandBarSettings Settings { get; } = new CommandBarSettings();
    }
}
