// Stand-in for the vendor framework's help manager: the help link of a context key and the provider that opens it.
namespace Torderel.Framework.PresentationModel.Help
{
    public interface IHelpManager
    {
        IHelpProvider HelpProvider { get; }

        HelpLink GetHelpLink(string context);
    }
}
