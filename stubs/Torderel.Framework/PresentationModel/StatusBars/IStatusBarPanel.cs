// Stand-in for the vendor framework's status bar panel: a text field of a status bar.
namespace Torderel.Framework.PresentationModel.StatusBars
{
    public interface IStatusBarPanel
    {
        string Key { get; }

        string Text { get; set; }

        string ToolTipText { get; set; }

        bool Visible { get; set; }

        /// <summary>The platform control showing the panel.</summary>
        object PlatformObject { get; }
    }
}
