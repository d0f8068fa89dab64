/*
 * Exposes the excluded clients, the clients marked for removal and list visibility as bindable
 * properties, each backed by a field and raising PropertyChanged only when the value really
 * changes. Handlers for shared state changes write incoming values back into these properties, so
 * external updates reach views through the same notifications. The list getters create an empty
 * list on first read, so binders never get null.
 */
using System.ComponentModel;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Pea.Client.Base.Presentation
{
	public sealed class SettingsPeaExclusionListController : Controller, INotifyPropertyChanged
	{
		private BindingList<ITaxClient> excludedClients;

		private BindingList<ITaxClient> clientsToRemove;

		private bool isListVisible;

		[State("ExcludedClients")]
		public BindingList<ITaxClient> ExcludedClients
		{
			get
			{
				using IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this);
				Tracer.SetMethodReturnValue(methodTrace, excludedClients);
				// After a null assignment, the next read creates and stores a fresh empty list
				// without raising a notification.
				return excludedClients ?? (excludedClients = new BindingList<ITaxClient>());
			}
			set
			{
				using IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, value);
				// Compares references, so only swapping in a different list instance notifies;
				// item additions and removals are reported by the BindingList itself.
				if (excludedClients != value)
				{
					excludedClients = value;
					NotifyPropertyChanged("ExcludedClients");
				}
			}
		}

		[State("ClientsToRemove")]
		public BindingList<ITaxClient> ClientsToRemove
		{
			get
			{
				using IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this);
				Tracer.SetMethodReturnValue(methodTrace, clientsToRemove);
				return clientsToRemove ?? (clientsToRemove = new BindingList<ITaxClient>());
			}
			set
			{
				using IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, value);
				if (clientsToRemove != value)
				{
					clientsToRemove = value;
					NotifyPropertyChanged("ClientsToRemove");
				}
			}
		}

		[State("IsListVisible")]
		public bool IsListVisible
		{
			get
			{
				using IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this);
				Tracer.SetMethodReturnValue(methodTrace, isListVisible);
				return isListVisible;
			}
			set
			{
				using IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, value);
				if (isListVisible != value)
				{
					isListVisible = value;
					NotifyPropertyChanged("IsListVisible");
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void NotifyPropertyChanged(string propertyName)
		{
			using IMethodTrace methodTrace = Tracer.TraceMethod(Level.Verbose, Namespace.TraceCategory, this, propertyName);
			// The event's sender is the controller, and its argument names the changed property
			// using the same strings as the setters.
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		[StateChanged("ExcludedClients", ThreadOption.UserInterface)]
		public void OnStateExcludedClientsChanged(object sender, StateChangedEventArgs e)
		{
			if (e != null)
			{
				// A value that is not a BindingList of ITaxClient becomes null here; the setter
				// then notifies if a list was held, and the next read returns a new empty list.
				ExcludedClients = e.NewValue as BindingList<ITaxClient>;
			}
		}

		[StateChanged("ClientsToRemove", ThreadOption.UserInterface)]
		public void OnStateClientsToRemoveChanged(object sender, StateChangedEventArgs e)
		{
			if (e != null)
			{
				ClientsToRemove = e.NewValue as BindingList<ITaxClient>;
			}
		}

		[StateChanged("IsListVisible", ThreadOption.UserInterface)]
		public void OnStateIsListVisibleChanged(object sender, StateChangedEventArgs e)
		{
			// A null value is ignored and the previous visibility is kept, since unboxing null to
			// bool would throw.
			if (e?.NewValue != null)
			{
				IsListVisible = (bool)e.NewValue;
			}
		}
	}
}
