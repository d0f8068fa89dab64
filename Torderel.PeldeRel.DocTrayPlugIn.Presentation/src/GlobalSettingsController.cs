/*
 * Controller for the global settings page. It receives its presentation object from the workflow
 * state and announces each new one through PropertyChanged, which the view uses to rebind its
 * checkboxes. It also finds the action source host lazily, searching the work item chain from its
 * own work item upwards.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
	using Torderel.Framework.PresentationModel;
	using Torderel.Framework.StateModel;
	using Torderel.Framework.EventModel;
	using Torderel.Framework.Diagnostics;
	using Framework.ActionModel;
	using Torderel.PeldeRel.DocTrayPlugIn.Workflow;
using System.ComponentModel;

	/// <summary>
	/// Definiert den Controller für die Ansicht <see cref="GlobalSettingsView"/>.
	/// </summary>
	public class GlobalSettingsController : Controller, INotifyPropertyChanged
	{
		private IActionSourceHost actionSourceHost;
		private IGlobalSettingsPresentation globalSettingsPresentation;

		public IActionSourceHost ActionSourceHost
        {
            get
            {
				using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, null))
				{
					// The lookup runs only while the field is null. Once a host is found it is
					// cached; when none is found, the walk repeats on the next read.
					if (actionSourceHost == null)
					{
						for (var wi = WorkItem; wi != null && actionSourceHost == null; wi = wi.Parent)
						{
							var actionSourceHosts = wi.Items.FindByType<IActionSourceHost>();
							// A work item with no host or with several is passed over and the walk
							// continues with its parent, so an ambiguous level never supplies a
							// host.
							if (actionSourceHosts.Count == 1)
							{
								var actionSourceHostsEnumerator = actionSourceHosts.GetEnumerator();
								actionSourceHostsEnumerator.MoveNext();
								actionSourceHost = actionSourceHostsEnumerator.Current;
							}
						}
					}
					Tracer.SetMethodReturnValue(trace, actionSourceHost);
					return this.actionSourceHost;
				}
			}
		}

		/// <summary>
		/// Bound to the named workflow state; the change handler below keeps it current.
		/// </summary>
		[State("Torderel.PeldeRel.Workflow.GlobalSettingsState")]
		public IGlobalSettingsPresentation GlobalSettingsPresentation
		{
			get
			{
				using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, null))
				{
					Tracer.SetMethodReturnValue(trace, globalSettingsPresentation);
					return globalSettingsPresentation;
				}
			}
			set
			{
				using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, value))
				{
					// Assigning the instance already held raises no event, so the view does not
					// rebind.
					if (globalSettingsPresentation != value)
					{
						globalSettingsPresentation = value;
						FirePropertyChanged(nameof(GlobalSettingsPresentation));
					}
				}
			}
		}

		[StateChanged("Torderel.PeldeRel.Workflow.GlobalSettingsState", ThreadOption.UserInterface)]
		public void OnGlobalSettingsPresentationChanged(object sender, StateChangedEventArgs e)
		{
			using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, sender, e))
			{
				// A null new state is ignored and the current presentation stays. A non-null value
				// of another type becomes null through the as cast.
				if (e.NewValue != null)
				{
					GlobalSettingsPresentation = e.NewValue as IGlobalSettingsPresentation;
				}
			}
		}

		#region INotifyPropertyChanged Members

		/// <summary>
		/// Occurs, if the value of a property changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event with a <see cref="PropertyChangedEventArgs"/> object.
		/// </summary>
		/// <param name="propertyName">property name of the property that changed</param>
		private void FirePropertyChanged(string propertyName)
		{
			using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, propertyName))
			{
				// With no subscriber, nothing is raised.
				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			}
		}

		#endregion
	}
}
