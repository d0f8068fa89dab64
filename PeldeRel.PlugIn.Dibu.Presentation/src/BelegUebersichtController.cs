/*
 * Acts for the overview view: it builds the command bar host and finds the batch-posting button,
 * hands toggling, the settings dialog and list loading to the injected DibuBuchen service, and
 * sets the button's look from the presentation that matches the current toggle. A failure
 * published under a shared state key is copied into ShowListFailure, and its change notification
 * lets the view re-query the command status. SetupCommandBarHost must run before
 * AttachCommandBarHost and UpdateButtonBelegstapelBuchen, because both rely on the host and button
 * it fills in.
 */
namespace PeldeRel.PlugIn.Dibu.Presentation
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Forms;

	using Torderel.Framework.ActionModel;
	using Torderel.Framework.Diagnostics;
	using Torderel.Framework.ObjectBuilder;
	using Torderel.Framework.PresentationModel;
	using Torderel.Framework.PresentationModel.CommandBars;
	using Torderel.Framework.PresentationModel.Workspaces;
	using Torderel.Framework.ServiceModel;
	using Torderel.Framework.StateModel;

	using Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface;

	/// <summary>
	/// Controller for the overview.
	/// </summary>
	public sealed class BelegUebersichtController : Controller, INotifyPropertyChanged
	{
		#region Fields

		/// <summary>
		/// Used once, in SetupCommandBarHost, to create the host for this controller's work item.
		/// </summary>
		private readonly ICommandBarManager _commandBarManager;
		/// <summary>
		/// Resolves the active and inactive button presentations in UpdateButtonBelegstapelBuchen.
		/// </summary>
		private readonly IPresentationManager _presentationManager;

		/// <summary>
		/// Backing field for ShowListFailure; null means no loading failure is recorded, which the
		/// view reads as "show the batch command".
		/// </summary>
		private Exception _showListFailure;

		/// <summary>
		/// Found by SetupCommandBarHost and null until then, which is why
		/// UpdateButtonBelegstapelBuchen guards it.
		/// </summary>
		private ICommandBarControl _buttonBelegstapelBuchen;

		#endregion // Fields

		#region BelegUebersichtController

		/// <summary>
		/// Initializes a new instance of the <see cref="BelegUebersichtController"/> class.
		/// </summary>
		/// <param name="commandBarManager">CommandBarManager that is <b>not</b> <see langword="null"/> (Nothing in Visual Basic).</param>
		/// <param name="presentationManager">The presentation manager that is <b>not</b> <see langword="null"/> (Nothing in Visual Basic).</param>
		public BelegUebersichtController(
			[ServiceDependency(Required = true)] ICommandBarManager commandBarManager,
			[ServiceDependency(Required = true)] IPresentationManager presentationManager)
		{
			this._commandBarManager = commandBarManager;
			this._presentationManager = presentationManager;
		}

		#endregion // BelegUebersichtController

		#region Properties

		#region Dependency Services

		/// <summary>
		/// The Dependency-Service "DibuBuchen".
		/// </summary>
		[Dependency(NotPresentBehavior = Torderel.Framework.ObjectBuilder.NotPresentBehavior.Throw)]
		public IDibuBuchenDms DibuBuchen { get; set; }

		#endregion // Dependency Services

		/// <summary>
		/// Null until SetupCommandBarHost assigns it; AttachCommandBarHost and the view's OnLoad
		/// guard against that.
		/// </summary>
		internal ICommandBarHost CommandBarHost { get; set; }

		/// <summary>
		/// The failure that happened while loading the list.
		/// </summary>
		[State("PeldeRel.Dibu.ShowListFailure")]
		public Exception ShowListFailure
		{
			get
			{
				return this._showListFailure;
			}

			// Raises PropertyChanged on every assignment, even when the value is unchanged, so
			// each state change makes the view re-query the command status.
			set
			{
				this._showListFailure = value;
				this.OnPropertyChanged("ShowListFailure");
			}
		}

		#endregion // Properties

		/// <summary>
		/// Copies the new state value into ShowListFailure; a value that is not an Exception,
		/// including null, clears the failure.
		/// </summary>
		[StateChanged("PeldeRel.Dibu.ShowListFailure")]
		public void OnShowListFailureChanged(
			object sender, StateChangedEventArgs eventArgs)
		{
			Guard.ArgumentNotNull(eventArgs, "eventArgs");

			this.ShowListFailure = eventArgs?.NewValue as Exception;
		}

		/// <summary>
		/// Requires SetupCommandBarHost to have run first, since it reads the host created there.
		/// </summary>
		internal void AttachCommandBarHost(UserControl hostingContainer)
		{
			Guard.MemberNotNull(this.CommandBarHost, nameof(this.CommandBarHost));
			this.CommandBarHost.Attach(hostingContainer);
		}

		internal void SetupCommandBarHost()
		{
			this.CommandBarHost = this._commandBarManager.AddNewHost(this.WorkItem, "PeldeRel.PlugIn.Dibu.CommandBarHost.Uebersicht");

			// Set allow hiding for StandardToolBar
			var uebersichtToolBar = this.CommandBarHost.GetCommandBar("PeldeRel.PlugIn.Dibu.CommandBarHost.Uebersicht.StandardToolBar");

			// SetProperty writes this value through reflection onto the toolbar's platform
			// settings object, as CommandBarExtensions shows.
			uebersichtToolBar.SetProperty(CommandBarExtensions.PropertyAllowHiding, 2);

			// First throws InvalidOperationException when no control on the toolbar uses the
			// batch-posting template name, so a toolbar without that button makes setup fail.
			this._buttonBelegstapelBuchen = uebersichtToolBar.Controls.First(c => c.ControlTemplate.Name == "PeldeRel.PlugIn.Dibu.Commands.BelegstapelBuchen");
		}

		/// <summary>
		/// Asks the action manager to evaluate the batch action again, so its visible, executable
		/// and checked state is worked out anew.
		/// </summary>
		internal void QueryStatusBelegstapelBuchen()
		{
			var actionManager = this.WorkItem.Services.Get<IActionManager>(true);
			var actionBelegstapelBuchen = actionManager.GetAction("PeldeRel.PlugIn.Dibu.Commands.BelegstapelBuchen");
			actionManager.QueryStatus(actionBelegstapelBuchen);
		}

		internal void SwitchBelegstapelBuchen()
		{
			// Only flips the flag on the service; the view refreshes the button in its
			// BelegstapelBuchenChanged handler, not here.
			this.DibuBuchen.BelegstapelBuchen = !this.DibuBuchen.BelegstapelBuchen;
		}

		internal bool IsBelegstapelBuchenActive
		{
			get
			{
				// Read from the service on every access; no copy is kept here.
				return this.DibuBuchen.BelegstapelBuchen;
			}
		}

		internal void ShowSettingsDialog()
		{
			this.DibuBuchen.ShowSettingsDialog();
		}

		internal void LoadDocumentManagementContent(IWorkspace workspace)
		{
			// The view passes its deck workspace, which the service fills with the list.
			this.DibuBuchen.ShowList(workspace);
		}

		/// <summary>
		/// Picks the presentation from the current flag (true gives the ...Active id, false the
		/// ...Inactive one) and copies its text, hint and image onto the button's template; the
		/// guards reject calls made before SetupCommandBarHost.
		/// </summary>
		internal void UpdateButtonBelegstapelBuchen()
		{
			Guard.MemberNotNull(this._presentationManager, nameof(this._presentationManager));
			Guard.MemberNotNull(this._buttonBelegstapelBuchen, nameof(this._buttonBelegstapelBuchen));

			var presentationId = this.IsBelegstapelBuchenActive
				? "PeldeRel.PlugIn.Dibu.Commands.BelegstapelBuchenActive"
				: "PeldeRel.PlugIn.Dibu.Commands.BelegstapelBuchenInactive";

			var presentation = this._presentationManager.GetPresentation(presentationId, this.WorkItem);
			ConfigureControlTemplate(this._buttonBelegstapelBuchen.ControlTemplate, presentation);
		}

		#region Local Functions

		/// <summary>
		/// Load control template icons etc.
		/// </summary>
		/// <param name="presentation">Presentation in which the title of the respective template is set.</param>
		private static void ConfigureControlTemplate(ICommandBarControlTemplate controlTemplate, IPresentation presentation)
		{
			Guard.ArgumentNotNull(controlTemplate, nameof(controlTemplate));
			Guard.ArgumentNotNull(presentation, nameof(presentation));

			controlTemplate.Text = presentation.Text;
			controlTemplate.ToolTipText = presentation.Hint;
			controlTemplate.Image = presentation.Image;
		}

		#endregion // Local Functions

		#region IPropertyChanged

		/// <summary>
		/// See <see cref="INotifyPropertyChanged"/>.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Fires the PropertyChanged event.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		private void OnPropertyChanged(string propertyName)
		{
			// The null-conditional call reads the delegate once, so no call happens when nothing
			// is subscribed.
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion // IPropertyChanged
	}
}
