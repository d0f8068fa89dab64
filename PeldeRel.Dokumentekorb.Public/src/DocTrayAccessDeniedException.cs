/*
 * The current user may not use the document tray (047 shows message DKO00057 and shuts down).
 */
namespace PeldeRel.Dokumentekorb.Public
{
    using System;

    [Serializable]
    public class DocTrayAccessDeniedException : Exception
    {
        public DocTrayAccessDeniedException(string message)
            : base(message)
        {
        }
    }
}
