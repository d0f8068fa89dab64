/*
 * Contract to start initialization, wait for it to end, query it and register a client.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.Workflow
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
