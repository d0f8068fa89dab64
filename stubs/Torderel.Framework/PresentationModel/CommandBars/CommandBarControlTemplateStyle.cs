// Stand-in for the vendor framework's command bar template style: a popup (menu) or an item in one.
namespace Torderel.Framework.PresentationModel.CommandBars
{
    public enum CommandBarControlTemplateStyle
    {
        Item,
        Popup,
        IconOnly,
        IconAndText,
        ImageForInlineMenu,
        ImageAndButtonForToolStrip,
    }
}
