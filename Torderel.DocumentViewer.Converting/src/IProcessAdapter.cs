/*
 * Abstracts a host process: working set, start with an exit callback, and kill.
 */
using System;

namespace Torderel.DocumentViewer.Converting
{
    public interface IProcessAdapter
    {
        long WorkingSet { get; }

        bool Start(Action onExit = null);

        void Kill();
    }
}
