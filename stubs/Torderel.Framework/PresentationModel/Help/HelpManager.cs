// Stand-in for the vendor framework's help manager: keeps the controls help is attached to and the help states by name
// (a state is made by the dialog that owns it, AddHelpState; GetHelpState gives null for one nobody made). This machine
// has no help pages and no help viewer: no context has a link, and there is no provider.
namespace Torderel.Framework.PresentationModel.Help
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class HelpManager : IHelpManager
    {
        private readonly Dictionary<string, HelpState> states = new Dictionary<string, HelpState>();

        public IList<Control> AttachedControls { get; } = new List<Control>();

        public IHelpProvider HelpProvider => null;

        public HelpLink GetHelpLink(string context) => null;

        public void AttachHelp(Control control)
        {
            if (!this.AttachedControls.Contains(control))
            {
                this.AttachedControls.Add(control);
            }
        }

        public HelpState AddHelpState(string name)
        {
            if (!this.states.TryGetValue(name, out var state))
            {
                this.states[name] = state = new HelpState(name);
            }

            return state;
        }

        public HelpState GetHelpState(string name) => this.states.TryGetValue(name, out var state) ? state : null;
    }
}
