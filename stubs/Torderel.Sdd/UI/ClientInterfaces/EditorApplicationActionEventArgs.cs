// Stand-in for the master-data UI's editor callback on the editor itself (closed, ...).
namespace Torderel.Sdd.UI.ClientInterfaces
{
    using System;

    public class EditorApplicationActionEventArgs : EventArgs
    {
        public EditorApplicationActionEventArgs(string actionCode)
        {
            this.ActionCode = actionCode;
        }

        /// <summary>What happened ("Torderel.Sdd.CallbackActionCodes.InstanceShutDown", ...).</summary>
        public string ActionCode { get; }
    }
}
