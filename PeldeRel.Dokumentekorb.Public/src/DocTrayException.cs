// The document tray's public contract (project's own), written from its callers (133).
namespace PeldeRel.Dokumentekorb.Public
{
    using System;

    /// <summary>A failure of the document tray (a service it needs is missing, ...).</summary>
    [Serializable]
    public class DocTrayException : Exception
    {
        public DocTrayException()
        {
        }

        public DocTrayException(string message)
            : base(message)
        {
        }

        public DocTrayException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
