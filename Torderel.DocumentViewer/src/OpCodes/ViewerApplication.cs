/*
 * Fixes the application value that every trace code carries, and numbers the two sides that module
 * classes cast to short: Client is 1 and Services is 2.
 */
namespace Torderel.DocumentViewer.OpCodes
{
    public abstract class ViewerApplication : ViewerDomain
    {
        protected const ViewerDomain.Application APPLICATION = ViewerDomain.Application.DokViewer;

        protected ViewerApplication() : base()
        {

        }

        protected enum Component
        {
            None = 0,
            Client = 1,
            Services = 2,
        }
    }
}
