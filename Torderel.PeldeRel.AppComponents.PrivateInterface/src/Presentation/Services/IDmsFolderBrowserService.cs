/*
 * Lets the user pick a destination folder: the chosen path, or null when the dialog is cancelled.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Presentation.Services
{
    public interface IDmsFolderBrowserService
    {
        string GetDestinationPath(string description, string defaultPath);
    }
}
