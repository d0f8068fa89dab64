/*
 * Plug-in entry point that announces the start of the migration service by message when it is
 * connected; disconnecting does nothing.
 */
using System.Diagnostics.CodeAnalysis;

using Torderel.Framework.Application;
using Torderel.Framework.ModuleModel;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Workflow
{
    /// <summary>
    ///     Plug-In EntryPoint
    /// </summary>
    public class EntryPoint : WorkItemBase, IPlugIn
    {
        public void Connect()
        {
            this.SendMessage("LAN:/torderel/dms/migration/service/started");
        }

        public void Disconnect()
        {
        }
    }
}
