/*
 * Runs a controller action inside a modal, non-closable window that shows a waiting image and
 * text, and publishes CloseDialogEvent once the action reports it has finished. OnLoad binds the
 * label and picture to the controller's view model, subscribes to ActionFinished, sizes the
 * window, then starts the action. _isLoaded decides whether resizing and unsubscribing take
 * effect.
 */
using System;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Presentation.ActionWaitDialog.ViewModels;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Workflow;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Base.Presentation.ActionWaitDialog
{
	/// <summary>
	/// Implements the <see cref="ActionWaitDialogView"/> user control.
	/// </summary>
	[SmartPart("PeldeRel.Migration.Wizard.Base.Presentation.ActionWaitDialogView")]
	public partial class ActionWaitDialogView : System.Windows.Forms.UserControl, ISmartPartInfoProvider
	{
		/// <summary>
		/// Set only at the end of OnLoad; until then OnSizeChanged skips resizing, and
		/// RemoveEventSubscriptions does nothing because no handler has been attached yet.
		/// </summary>
		private bool _isLoaded = false;

		private void SetFontSize()
		{
			GuiHelper.SetFontSize(this._tableLayoutPanelOuter);
		}

		#region Databindings

		private void SetBindings()
		{

			// WaitingText
			this._xmlLabelWaitingText.DataBindings.Add("Text", this.Controller.ActionWaitDialogViewModel, "WaitingText");

			// WaitingImage
			this._pictureBoxWaitingImage.DataBindings.Add("Image", this.Controller.ActionWaitDialogViewModel, "WaitingImage", true);
		}

		/// <summary>
		/// Uses the preferred size as the window's client size and raises RefreshSmartPartInfo so
		/// the host window fits the bound text and image.
		/// </summary>
		private void UpdateSize()
		{
			this._windowSmartPartInfo.SizeIsClientSize = true;
			this._windowSmartPartInfo.Size = this.PreferredSize;

			FireRefreshSmartPartInfo();
		}
		#endregion

		#region Event Handling

		#region CloseDialog Event

		private void AddEventSubscriptions()
		{
			// Stops a call made after load from adding the handler a second time, which would
			// publish CloseDialogEvent twice for one finish.
			if (_isLoaded)
			{
				return;
			}

			if (this.Controller != null)
			{
				this.Controller.ActionFinished += Controller_ActionFinished;
			}
		}

		private void RemoveEventSubscriptions()
		{
			if (!_isLoaded)
			{
				return;
			}

			if (this.Controller != null)
			{
				this.Controller.ActionFinished -= Controller_ActionFinished;
			}
		}

		/// <summary>
		/// The view never closes itself, since AllowClose and ControlBox are off; it only forwards
		/// the finish, with what the action threw, as the work-item event.
		/// </summary>
		private void Controller_ActionFinished(object sender, EventArgs e)
		{
			this.CloseDialogEvent?.Invoke(this, e);
		}
		#endregion
		#endregion

		#region Action Running
		/// <summary>
		/// Runs the action of the controller.
		/// </summary>
		private void RunAction()
		{
			// Called after the handler is subscribed, so a finish reported during this call still
			// reaches Controller_ActionFinished.
			Controller.RunAction();
		}
		#endregion
	}
}
