// Stand-in for the vendor framework's security manager, registered by the plug-in key "Torderel.Framework.Security".
// The security is active when the appSetting or environment variable "Torderel.Framework.Security.Active" is "true";
// its signed-in user is then the thread's NukoPrincipal.
namespace Torderel.Framework.Security
{
    using System;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PlugInModel;

    [Service(typeof(ISecurityManager))]
    public class SecurityManager : ISecurityManager
    {
        public bool IsActive => string.Equals(Tracer.Setting("Torderel.Framework.Security.Active"), "true", StringComparison.OrdinalIgnoreCase);
    }
}
