/*
 * Runs an action under a parent work item with one parameter; ProStPostfix and ProStValues are
 * optional settings.
 */
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Base.Interface.Workflow;
  public interface IActionExecuter
  {
    string? ProStPostfix { get; set; }

    int[]? ProStValues { get; set; }

    void Execute(WorkItem parentWorkItem, object parameter);
  }
