/*
 * The context is passed by ref, so an implementation may replace the caller's object.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog
{
    public interface IDataBrowseManager
    {
        void StartBrowsing(ref BrowseDialogContextInfo browseDialogContextInfo);
    }
}
