/*
 * Creates a process adapter for an executable; the shown implementation treats the fourth string
 * as a timeout.
 */
namespace Torderel.DocumentViewer.Converting
{
    public interface IProcessAdapterFactory
    {
        IProcessAdapter CreateNewFromPath(
            string serviceHostApplicationPath,
            string pathToLogFile,
            string connectionId = null,
            string arguments = null);
    }
}
