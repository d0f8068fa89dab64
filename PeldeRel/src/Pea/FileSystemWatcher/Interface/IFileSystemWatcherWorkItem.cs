using System;

namespace PeldeRel.Pea.FileSystemWatcher.Interface
{
    /// <summary>
    ///     this interface is the starters interface to a worker
    /// </summary>
    public interface IFileSystemWatcherWorkItem
    {
        /// <summary>
        ///     the current state of the worker
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        ///     starts the worker
        /// </summary>
        /// <param name="fileSystemWatcherParameter">the parameters to the worker</param>
        void Start(FileSystemWatcherParameter fileSystemWatcherParameter);

        /// <summary>
        ///     starts the worker in asynchronous mode
        /// </summary>
        /// <param name="fileSystemWatcherParameter">the parameters to the worker</param>
        void StartAsync(FileSystemWatcherParameter fileSystemWatcherParameter);

        /// <summary>
        ///     stops the worker
        /// </summary>
        void Stop();

        /// <summary>
        ///     event which is raised when the worker stopped
        /// </summary>
        event EventHandler Stopped;
    }
}
