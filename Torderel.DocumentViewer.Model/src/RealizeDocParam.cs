/*
 * Carries the requested DPI and whether attachment pages are shown, both fixed by the constructor
 * and read-only afterwards.
 */
namespace Torderel.DocumentViewer.Model
{
    public class RealizeDocParam
    {
        public int RequestedDpi { get; private set; }
        public bool ShowPagesOfAttachments { get; private set; }

        public RealizeDocParam(int requestedDpi, bool showPagesOfAttachments)
        {
            RequestedDpi = requestedDpi;
            ShowPagesOfAttachments = showPagesOfAttachments;
        }
    }
}
