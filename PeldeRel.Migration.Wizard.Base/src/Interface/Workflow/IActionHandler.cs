/*
 * Runs the action named by a key, with an optional parameter.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface.Workflow;
  public interface IActionHandler
  {
    void ExecuteAction(string actionKey, object? parameter);
  }
