/*
 * Start and stop contract for a directory observer.
 */
namespace PeldeRel.Pea.FileSystemWatcher.PlugIn.Business
{
	/// <summary>
	/// Interface for the observer.
	/// </summary>
	public interface IDirectoryObserver
	{
		void Start();
		void Stop();
	}
}
