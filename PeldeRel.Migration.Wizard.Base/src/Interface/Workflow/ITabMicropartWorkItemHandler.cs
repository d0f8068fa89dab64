/*
 * Handles button clicks by key and navigation changes; OnSelectionChanging can cancel a selection
 * through its event args.
 */
using System.ComponentModel;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Base.Interface.Workflow;
public interface ITabMicropartWorkItemHandler
{
  void OnButtonClick(string key);

  void OnSelectionChanging(CancelEventArgs cancelEventArgs);

  void OnSelectionChanged(NavigationSelection navigationSelection);
}
