// Stand-in for the vendor framework's help provider: opens a help link for the work item asking.
namespace Torderel.Framework.PresentationModel.Help
{
    public interface IHelpProvider
    {
        bool ExecuteHelpLink(HelpObjectInfo helpObjectInfo, HelpLink helpLink);
    }
}
