// Stand-in for the master-data UI's editor callback on data (an object saved, ...).
namespace Torderel.Sdd.UI.ClientInterfaces
{
    using System;

    public class EditorDataActionEventArgs : EventArgs
    {
        public EditorDataActionEventArgs(string actionCode, Guid objectGuid)
        {
            this.ActionCode = actionCode;
            this.ObjectGuid = objectGuid;
        }

        /// <summary>What happened ("Torderel.Sdd.CallbackActionCodes.ObjectSaved", ...).</summary>
        public string ActionCode { get; }

        public Guid ObjectGuid { get; }
    }
}
