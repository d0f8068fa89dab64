/*
 * Starts and stops one service host process, with an optional file remover and timeout, and
 * reports its memory use in megabytes.
 */
using System;

namespace Torderel.DocumentViewer.Converting
{
    public interface IServiceHostProcessManager
    {
        double MemoryUsageInMb { get; }

        void Start(string connectionId, string serviceHostApplicationPath, string pathToLogFile, Action fileRemover = null, TimeSpan serverTimeout = new TimeSpan());

        void Stop();
    }
}
