/*
 * The user the document tray runs for (written for the tray; the PEA and Fred clients 101, 122 address their
 * recognition messages and watcher to it): the account identifier is the GUID of the framework user the program's
 * threads run under.
 */
namespace PeldeRel.Dokumentekorb.Business
{
    using System.Threading;
    using PeldeRel.Dokumentekorb.Public;
    using Torderel.Framework.PlugInModel;
    using Torderel.Framework.Security;

    [Service(typeof(IDocTrayApplicationUser))]
    public sealed class DocTrayApplicationUser : IDocTrayApplicationUser
    {
        public string UserAccountIdentifier => (Thread.CurrentPrincipal as TorderelPrincipal)?.TorderelId.ToString();
    }
}
