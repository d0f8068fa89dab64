// Stand-in for the vendor framework's command bar control: one button of a bar, made from a control template.
namespace Torderel.Framework.PresentationModel.CommandBars
{
    public interface ICommandBarControl
    {
        ICommandBarControlTemplate ControlTemplate { get; }
    }
}
