// Stand-in for the vendor framework's link request: the id of the link a message asks to open.
namespace Torderel.Framework.Events.Messages
{
    using System;

    public class LinkExecuteRequestEventArgs : EventArgs
    {
        public LinkExecuteRequestEventArgs(string linkId)
        {
            this.LinkId = linkId;
        }

        public string LinkId { get; }
    }
}
