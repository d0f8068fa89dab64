/*
 * Contract through which ApplicationServer starts, stops and queries the service host.
 */
namespace Torderel.DocumentViewer.ApplicationServer
{
    public interface IServiceHostAdapter
    {
        bool IsRunning { get; }

        void Start(string connectionId);
        void Stop();
    }
}
