/*
 * Controller for the mask configuration page. It takes its presentation object from the mask
 * configuration workflow state and reports each new instance through PropertyChanged. Its action
 * source host is found lazily in the nearest work item, walking up through parents, that holds
 * exactly one host.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Presentation
{
	using System.Windows.Forms;
	using Torderel.Framework.Collections;
	using Torderel.Framework.ActionModel;
	using Torderel.Framework.PresentationModel;
	using Torderel.Framework.StateModel;
	using Torderel.Framework.EventModel;
	using Torderel.Framework.Diagnostics;
	using Torderel.PeldeRel.DocTrayPlugIn.Workflow;
	using System.ComponentModel;

	/// <summary>
	/// Definiert den Controller für die Maskenkonfiguration.
	/// </summary>
	public class MaskConfigurationController : Controller, INotifyPropertyChanged
	{
		private IActionSourceHost actionSourceHost;
		private IMaskConfigurationPresentation maskConfigurationPresentation;

		public IActionSourceHost ActionSourceHost
        {
            get
            {
				using (var trace = Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, null))
				{
					// Cached after the first successful lookup. A null result is looked up again
					// on each read.
					if (actionSourceHost == null)
					{
						for (var wi = WorkItem; wi != null && actionSourceHost == null; wi = wi.Parent)
						{
							var actionSourceHosts = wi.Items.FindByType<IActionSourceHost>();
							// Levels with zero or several hosts are skipped rather than chosen
							// from.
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
		/// Bound to the named workflow state; OnFormConfigurationPresentationChanged keeps it
		/// current on the UI thread.
		/// </summary>
		[State("Torderel.PeldeRel.Workflow.MaskConfigurationState")]
		public IMaskConfigurationPresentation MaskConfigurationPresentation
		{
			get
			{
				return maskConfigurationPresentation;
			}
			set
			{
				// Reference comparison: reassigning the instance already held raises nothing.
				if (maskConfigurationPresentation != value)
				{
					maskConfigurationPresentation = value;
					FirePropertyChanged("FormConfigurationPresentation");
				}
			}
		}

		[StateChanged("Torderel.PeldeRel.Workflow.MaskConfigurationState", ThreadOption.UserInterface)]
		public void OnFormConfigurationPresentationChanged(object sender, StateChangedEventArgs e)
		{
			using (Tracer.TraceMethod(Level.Debug, Namespace.TraceCategory, this, sender, e))
			{
				// Null new values leave the current presentation in place. A value of another type
				// is stored as null through the as cast.
				if (e.NewValue != null)
				{
					MaskConfigurationPresentation = e.NewValue as IMaskConfigurationPresentation;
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
				// Without subscribers, nothing is raised.
				if (PropertyChanged != null)
				{
					PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			}
		}

		#endregion
	}
}
