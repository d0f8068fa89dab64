/*
 * Separate calls to start initialization and to wait for it, plus IsInitialized, a bool-returning
 * RegisterClient and a settable ShutdownServiceOnDispose flag.
 */
namespace PeldeRel.Migration.Wizard.Interface.Workflow
{
    public interface IInitializationWorkItem
    {
        bool ShutdownServiceOnDispose { get; set; }
        bool IsInitialized { get; }
        void StartInitialization();
        void WaitForInitializationToFinish();
        bool RegisterClient();
    }
}
