/*
 * Supplies the IUserManager service, reporting the user's given name and surname joined by one
 * space.
 */
using System.Threading;
using PeldeRel.Migration.Wizard.Base.Interface.Business;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.Security;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Common
{
    [Service(typeof(IUserManager))]
    public class UserManager : IUserManager
    {
        /// <summary>
        /// The cast runs at construction, so the thread principal must already be a
        /// TorderelPrincipal or construction throws InvalidCastException.
        /// </summary>
        private readonly TorderelPrincipal torderelPrincipal
            = (TorderelPrincipal)Thread.CurrentPrincipal;

        public string LoggedInUser
        {
            get { return this.torderelPrincipal.GivenName + " " + this.torderelPrincipal.SurName; }
        }
    }
}
