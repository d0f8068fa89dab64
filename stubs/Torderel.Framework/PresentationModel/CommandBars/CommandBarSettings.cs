// Stand-in for the vendor framework's platform tool bar settings.
namespace Torderel.Framework.PresentationModel.CommandBars
{
    public class CommandBarSettings
    {
        /// <summary>Whether the user may hide the bar (0 no, 1 yes, 2 yes and in the bar's menu).</summary>
        public int AllowHiding { get; set; }
    }
}
