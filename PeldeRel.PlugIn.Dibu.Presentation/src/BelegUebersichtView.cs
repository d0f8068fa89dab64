/*
 * Hosts the receipt list. OnLoad connects the view to its controller in a fixed order: command bar
 * host first, then event subscriptions, then list loading, then attaching the toolbar and
 * labelling the button. The wait panel is always hidden at the end, even when a step throws and
 * the error is shown. Toolbar events, focus entry and failure changes publish
 * ActivateActionContext, and failure and toggle changes also re-query the batch command. The
 * action target and status methods route toolbar commands to the controller, and Dispose removes
 * the subscriptions that OnLoad added.
 */
namespace PeldeRel.PlugIn.Dibu.Presentation
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Torderel.DmsBase.OpCodes;
	using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
	using Torderel.Framework.ObjectBuilder;
	using Torderel.Framework.PresentationModel.SmartParts;
	using Torderel.Framework.ActionModel;
	using Torderel.Framework.Diagnostics;
	using Torderel.Framework.EventModel;
	using Torderel.Irw.BusinessComponents.Common.External.Buchen.Interface;

	/// <summary>
	/// View of the Uebersicht.
	/// </summary>
	[SmartPart("PeldeRel.Dibu.BelegUebersicht")]
	[ActionContext("Application")]
	public partial class BelegUebersichtView : UserControl
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="BelegUebersichtView"/>.
		/// </summary>
		public BelegUebersichtView()
		{
			// Wraps designer initialization in a debug recording scope tagged with the constructor
			// op-code.
			using (DmsRecorder.RecordScope(Reasons.Debug, OpCodes.BelegUebersichtViewOpCodes.Constructor, null))
			{
				this.InitializeComponent();
			}
		}

		#endregion // Constructor

		#region Events

		/// <summary>
		/// Subscription to this event tells the framework that this context has been activated.
		/// </summary>
		[EventPublication("topic://IActionManager/ActivateActionContext")]
		public event EventHandler<ActionContextEventArgs> ActivateActionContext;

		#endregion // Events

		#region Event Handler

		/// <summary>
		/// <see cref="UserControl.OnLoad"/>
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			using (DmsRecorder.RecordScope(Reasons.Debug, OpCodes.BelegUebersichtViewOpCodes.OnLoad, null))
			{
				// Any exception from the guards or the steps below is caught and shown rather than
				// leaving OnLoad.
				try
				{
					base.OnLoad(e);
					Guard.MemberNotNull(this.Controller, "Controller");

					// Must come first, because the host and the button set up here are used by the
					// subscription below, by AttachCommandBarHost and by
					// UpdateButtonBelegstapelBuchen.
					this.Controller.SetupCommandBarHost();

					Guard.MemberNotNull(this.Controller.CommandBarHost, nameof(this.Controller.CommandBarHost));
					this.Controller.CommandBarHost.CommandBarHostEvent += this.CommandBarHostOnCommandBarHostEvent;

					Guard.MemberNotNull(this.Controller.DibuBuchen, nameof(this.Controller.DibuBuchen));
					this.Controller.DibuBuchen.BelegstapelBuchenChanged += this.OnDibuBuchenBelegstapelBuchenChanged;

					// Subscribed before the list loads, so failure changes raised from then on
					// reach this view.
					this.Controller.PropertyChanged += this.ControllerOnPropertyChanged;

					// The designer's deck workspace receives the list content.
					this.Controller.LoadDocumentManagementContent(this.deckWorkspaceList);

					// has to happen after LoadDocumentManagementContent
					this.Controller.AttachCommandBarHost(this);

					// Gives the button its first text and image from the current flag, because no
					// toggle event has fired yet.
					this.Controller.UpdateButtonBelegstapelBuchen();
				}
				catch (Exception ex)
				{
					// Reports the error under the work item, with the control's Text as caption;
					// only the steps completed before the failure stay in effect.
					ExceptionInfo.ShowException(this.Controller?.WorkItem, this.Text, ex);
				}
				finally
				{
					// Placed in finally so that the wait image, which covers the list, goes away
					// on success and on failure.
					this.panelWait.Hide();
				}
			} // using
		}

		private void ControllerOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			// Re-activating the context and querying the status again lets
			// ActionStatusBelegstapelBuchen hide the batch command once a failure is set, or show
			// it again when the failure is cleared.
			if (propertyChangedEventArgs.PropertyName == nameof(BelegUebersichtController.ShowListFailure))
			{
				this.FireActivateActionContext();
				this.Controller.QueryStatusBelegstapelBuchen();
			}
		}

		private void CommandBarHostOnCommandBarHostEvent(object sender, Torderel.Framework.PresentationModel.CommandBars.CommandBarHostEventArgs commandBarHostEventArgs)
		{
			// Every host event announces this view as the active action context again.
			this.FireActivateActionContext();
		}

		/// <summary>
		/// 	<see cref="UserControl.Dispose(Boolean)"/>
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			using (DmsRecorder.RecordScope(Reasons.Debug, OpCodes.BelegUebersichtViewOpCodes.Dispose, disposing.ToString(System.Globalization.CultureInfo.InvariantCulture)))
			{
				try
				{
					if (disposing)
					{
						if (components != null)
						{
							components.Dispose();
						}

						// Returning here still runs base.Dispose through the finally block.
						if (this.Controller == null)
						{
							return;
						}

						// These null checks cover a view disposed before OnLoad got far enough to
						// subscribe.
						if (this.Controller.DibuBuchen != null)
						{
							this.Controller.DibuBuchen.BelegstapelBuchenChanged -= this.OnDibuBuchenBelegstapelBuchenChanged;
						}

						if (this.Controller.CommandBarHost != null)
						{
							this.Controller.CommandBarHost.CommandBarHostEvent -= this.CommandBarHostOnCommandBarHostEvent;
						}

						// Removing this handler stops the controller's event from keeping a
						// reference to the disposed view.
						this.Controller.PropertyChanged -= this.ControllerOnPropertyChanged;
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			} // using
		}

		/// <summary>
		/// <see cref="UserControl.OnEnter "/>
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			// Focus entering the view announces it again as the active action context.
			this.FireActivateActionContext();
		}

		private void FireActivateActionContext()
		{
			using (DmsRecorder.RecordScope(Reasons.Debug, OpCodes.BelegUebersichtViewOpCodes.FireActivateActionContext, null))
			{
				ActivateActionContext?.Invoke(this, new ActionContextEventArgs(this, true, true));
			}
		}

		private void OnDibuBuchenBelegstapelBuchenChanged(object sender, EventArgs eventArgs)
		{
			// Status is queried first, then the button's text and image are updated to the new
			// flag.
			this.Controller.QueryStatusBelegstapelBuchen();
			this.Controller.UpdateButtonBelegstapelBuchen();
		}

		#endregion // Event Handler

		#region Properties

		#region Dependency Services

		/// <summary>
		/// Gets the Controller.
		/// </summary>
		[CreateNew]
		public BelegUebersichtController Controller { get; set; }

		#endregion // Dependency Services

		#endregion // Properties

		#region Action Targets

		/// <summary>
		/// The Switch Belegstapel action.
		/// </summary>
		[ActionTarget("PeldeRel.PlugIn.Dibu.Commands.BelegstapelBuchen")]
		public void ActionTargetBelegstapelBuchen()
		{
			// The button is not updated here; that follows from the service's change event.
			this.Controller.SwitchBelegstapelBuchen();
		}

		#endregion // Action Targets

		#region Action Status

		/// <summary>
		/// The status of Switch Belegstapel action.
		/// </summary>
		[ActionStatus("PeldeRel.PlugIn.Dibu.Commands.BelegstapelBuchen")]
		public void ActionStatusBelegstapelBuchen(CommandStatusQueryResult status)
		{
			Guard.ArgumentNotNull(status, "status");
			// After a loading failure the command is hidden and disabled, and its checked state is
			// left untouched.
			if (this.Controller.ShowListFailure != null)
			{
				status.Visible = false;
				status.Executable = false;

				return;
			}

			// Without a failure the command shows as checked while batch posting is on.
			status.IsChecked = this.Controller.IsBelegstapelBuchenActive;
		}

		#endregion // Action Status

		#region Action Targets

		/// <summary>
		/// The settings action.
		/// </summary>
		[ActionTarget("PeldeRel.PlugIn.Dibu.Commands.Einstellungen")]
		public void ActionTargetEinstellungen()
		{
			// The dialog is shown entirely by the service.
			this.Controller.ShowSettingsDialog();
		}

		#endregion // Action Targets
	}
}
