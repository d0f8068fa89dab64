/*
 * Holds the global settings presentation that the workflow state supplies, tells listeners when it
 * is replaced, and finds the action source host that the view uses to wire its save button. The
 * state-change handler passes each non-null new value into GlobalSettingsPresentation. That setter
 * raises PropertyChanged only when the reference actually changes, and the view listens for this
 * to rebind its check boxes. ActionSourceHost is looked up lazily through the work item chain and
 * kept once found.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Torderel.Framework.ActionModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DiagPro.PlugIn.Config
{
    public class GlobalSettingsController : Torderel.Framework.PresentationModel.Controller, INotifyPropertyChanged
    {
        /// <summary>
        /// Stays null until a lookup succeeds, so a failed lookup runs again on the next get.
        /// </summary>
        private IActionSourceHost actionSourceHost;

        public IActionSourceHost ActionSourceHost
        {
            get
            {
                using (IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, null))
                {
                    if (actionSourceHost == null)
                    {
                        WorkItem workItem = WorkItem;
                        // Climbs from this controller's work item through its parents, and the
                        // first level holding exactly one IActionSourceHost wins. A level with
                        // none, or with two or more, is skipped. For example, two hosts on the own
                        // work item and one on its parent yields the parent's host. Reaching the
                        // root without a match returns null.
                        while (workItem != null && actionSourceHost == null)
                        {
                            ICollection<IActionSourceHost> collection =
                                workItem.Items.FindByType<IActionSourceHost>();
                            if (collection.Count == 1)
                            {
                                // The collection has no indexer, so the single item is read
                                // through an enumerator.
                                IEnumerator<IActionSourceHost> enumerator = collection.GetEnumerator();
                                enumerator.MoveNext();
                                actionSourceHost = enumerator.Current;
                            }

                            workItem = workItem.Parent;
                        }
                    }

                    Tracer.SetMethodReturnValue(methodTrace, actionSourceHost);
                    return actionSourceHost;
                }
            }
        }

        private Torderel.PeldeRel.DocTrayPlugIn.Workflow.IGlobalSettingsPresentation
            globalSettingsPresentation;

        [State("Torderel.PeldeRel.DiagPro.PlugIn.Workflow.GlobalSettingsState")]
        public Torderel.PeldeRel.DocTrayPlugIn.Workflow.IGlobalSettingsPresentation GlobalSettingsPresentation
        {
            get
            {
                using (IMethodTrace trace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, null))
                {
                    Tracer.SetMethodReturnValue(trace, globalSettingsPresentation);
                    return globalSettingsPresentation;
                }
            }
            set
            {
                using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, value))
                {
                    // The reference comparison keeps a repeat of the same object from raising
                    // PropertyChanged and rebinding the view.
                    if (globalSettingsPresentation != value)
                    {
                        globalSettingsPresentation = value;
                        FirePropertyChanged("GlobalSettingsPresentation");
                    }
                }
            }
        }

        [StateChanged("Torderel.PeldeRel.DiagPro.PlugIn.Workflow.GlobalSettingsState",
            Torderel.Framework.EventModel.ThreadOption.UserInterface)]
        public void OnGlobalSettingsPresentationChanged(object sender, StateChangedEventArgs e)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, sender, e))
            {
                // A null new value is ignored, so the last presentation stays in place. A value of
                // another type comes out of the as-cast as null and clears the property.
                if (e.NewValue != null)
                {
                    GlobalSettingsPresentation = e.NewValue as
                        Torderel.PeldeRel.DocTrayPlugIn.Workflow.IGlobalSettingsPresentation;
                }
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            using (Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, propertyName))
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        #endregion
    }
}
