// The document tray plug-in's exception (project's own), written from its caller (002's PresentationBase).
namespace Torderel.PeldeRel.DocTrayPlugIn.Common
{
    using System;

    /// <summary>A failure of the tray plug-in with the message ID of its text.</summary>
    [Serializable]
    public class DmsDocTrayPlugInException : Exception
    {
        public DmsDocTrayPlugInException(string messageId, string message)
            : base(message)
        {
            this.MessageId = messageId;
        }

        public string MessageId { get; }
    }
}
