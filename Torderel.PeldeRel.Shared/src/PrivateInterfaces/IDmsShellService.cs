/*
 * Controls the main application shell: running it, closing it and setting up the main
 * synchronization context. RunShell takes a callback that the implementation calls with a
 * SynchronizationContext.
 */
namespace Torderel.PeldeRel.Shared.PrivateInterfaces
{
    using System;
    using System.Threading;

    /// <summary>
    /// Access to details of the implementation of the Bootstrapper.
    /// </summary>
    public interface IDmsShellService
    {
        void RunShell(Action<SynchronizationContext> syncContextSetter);

        void CloseShell();

        void InitializeMainSynchronizationContext();
    }
}
