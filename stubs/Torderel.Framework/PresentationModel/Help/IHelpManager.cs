// Stand-in for the vendor framework's help manager: the help link of a context key and the provider that opens it.
namespace Torderel.Framework.PresentationModel.Help
{
    public interface IHelpManager
    {
        IHelpProvider HelpProvider { get; }

        HelpLink GetHelpLink(string context);

        /// <summary>Gives the control F1 help.</summary>
        void AttachHelp(System.Windows.Forms.Control control);

        /// <summary>The named help state (the values a dialog's pages set to pick its help topic); null when no
        /// dialog made it.</summary>
        HelpState GetHelpState(string name);
    }
}
