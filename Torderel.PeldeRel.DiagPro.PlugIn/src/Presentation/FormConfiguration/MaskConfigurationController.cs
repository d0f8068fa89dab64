/*
 * Holds the mask configuration presentation shared through work item state, and finds the action
 * source host on demand. The framework passes the presentation in through the state-changed
 * handler. The handler assigns the property, and the setter then raises PropertyChanged so bound
 * views can follow. The host is looked up lazily by walking up the work item chain, and it is
 * cached once found.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Torderel.PeldeRel.DocTrayPlugIn.Workflow;
using Torderel.Framework.Collections;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ActionModel;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DiagPro.PlugIn.Presentation.FormConfiguration
{
  public class MaskConfigurationController : Controller, INotifyPropertyChanged
  {
    private IActionSourceHost actionSourceHost;

    public IActionSourceHost ActionSourceHost
    {
      get
      {
        using (IMethodTrace trace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, null))
        {
          // The search runs only while no host is cached; if none is found the result stays null
          // and the whole walk repeats on the next access.
          if (actionSourceHost == null)
          {
            for (WorkItem workItem = this.WorkItem; workItem != null && actionSourceHost == null; workItem = workItem.Parent)
            {
              ICollection<IActionSourceHost> all = ((ManagedObjectCollection<object>)workItem.Items).FindByType<IActionSourceHost>();
              // A work item holding zero or several hosts is skipped and its parent is tried, so a
              // host is only taken where it is unambiguous; two hosts in the own work item and one
              // in the parent yields the parent's.
              if (all.Count == 1)
              {
                IEnumerator<IActionSourceHost> enumerator = all.GetEnumerator();
                enumerator.MoveNext();
                actionSourceHost = enumerator.Current;
              }
            }
          }

          Tracer.SetMethodReturnValue(trace, actionSourceHost);
          return actionSourceHost;
        }
      }
    }

    private IMaskConfigurationPresentation maskConfigurationPresentation;

    [State(StateKeys.MaskConfigurationState)]
    public IMaskConfigurationPresentation MaskConfigurationPresentation
    {
      get
      {
        using (IMethodTrace trace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, null))
        {
          Tracer.SetMethodReturnValue(trace, maskConfigurationPresentation);
          return maskConfigurationPresentation;
        }
      }
      set
      {
        using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, new object[] { value }))
        {
          // Assigning the same instance again raises no notification.
          if (!ReferenceEquals(maskConfigurationPresentation,value))
          {
            maskConfigurationPresentation = value;
            FirePropertyChanged("FormConfigurationPresentation");
          }
        }
      }
    }

    [StateChanged(StateKeys.MaskConfigurationState, ThreadOption.UserInterface)]
    public void OnFormConfigurationPresentationChanged(object sender, StateChangedEventArgs e)
    {
      using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, new object[] { sender, e }))
      {
        // A null new value leaves the current presentation in place; a value of another type still
        // assigns, because the as cast turns it into null.
        if (e.NewValue != null)
        {
          MaskConfigurationPresentation = e.NewValue as IMaskConfigurationPresentation;
        }
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private void FirePropertyChanged(string propertyName)
    {
      using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, new object[] { propertyName }))
      {
        // Skips raising when nobody has subscribed.
        if (PropertyChanged != null)
        {
          PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
      }
    }
  }
}
