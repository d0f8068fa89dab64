// Stand-in for the vendor framework's help link: the address of a help page for a context key.
namespace Torderel.Framework.PresentationModel.Help
{
    public class HelpLink
    {
        public HelpLink(string context, string address)
        {
            this.Context = context;
            this.Address = address;
        }

        public string Context { get; }

        public string Address { get; }
    }
}
