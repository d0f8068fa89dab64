// The export wizard's own copy of 028's ActivatePeldeRelView.cs (the export wizard has no file of it; each wizard builds its own).
/*
 * Turns the controller's view model into a wizard page by binding each control's text, image,
 * visibility and enabled state to a view model property. The bindings are set up once in OnLoad,
 * after the headline, background, fonts and colors are configured. The machine list is drawn by a
 * connector that keeps one MachineEntryControl per item of MachineStateGroups through three
 * callbacks: create, dispose and update. The main button, the description links and each entry's
 * button all forward to the controller, so the view makes no decisions itself. Dispose detaches
 * the handlers that OnLoad attached, so Controller must still be assigned at that point.
 */
using System;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Interface.Presentation;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.OpCodes;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Controls;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRel
{
	[SmartPart("PeldeRel.Migration.Wizard.Export.Presentation.ActivatePeldeRelView")]
	public partial class ActivatePeldeRelView : UserControl
	{
		/// <summary>
		/// Tracks whether layout of the machine table is suspended, so the setter only ever pairs
		/// one SuspendLayout with one ResumeLayout.
		/// </summary>
		private bool _suspendLayoutActive;
		/// <summary>
		/// Must be assigned before OnLoad runs; OnLoad, the event handlers and Dispose all
		/// dereference it without a null check.
		/// </summary>
		[CreateNew]
		public ActivatePeldeRelController Controller {get; set;}

		/// <summary>
		/// Created in the constructor but given its items only in SetBindings; until then it has no
		/// rows to manage.
		/// </summary>
		private BindingListToTableLayoutPanelConnector<UiMachineActivationGroup, MachineEntryControl> BindingListToTableLayoutPanelConnector {get;}

		/// <summary>
		/// Bound to the view model's SuspendLayout property, so the view model can pause layout of
		/// the machine rows while it changes them and resume it with one layout pass.
		/// </summary>
		public bool SuspendLayoutActive
		{
			get => _suspendLayoutActive;
			set
			{
				// Only transitions act, because Windows Forms counts nested SuspendLayout calls.
				// Setting true twice and then false once leaves layout running, since the second
				// true is ignored here.
				if (_suspendLayoutActive == value)
				{
					return;
				}

				_suspendLayoutActive = value;

				if (_suspendLayoutActive)
				{
					_tableLayoutPanelMachines.SuspendLayout();
				}
				else
				{
					_tableLayoutPanelMachines.ResumeLayout();
				}
			}
		}

		public ActivatePeldeRelView()
		{
			using (DmsRecorder.RecordScope(Reasons.PresentationLayer, ActivateDmsPresentationModule.ViewConstructor))
			{
				InitializeComponent();
				// Must follow InitializeComponent, because the connector needs
				// _tableLayoutPanelMachines to exist.
				BindingListToTableLayoutPanelConnector = new BindingListToTableLayoutPanelConnector<UiMachineActivationGroup, MachineEntryControl>(_tableLayoutPanelMachines, CreateItemControl, DisposeItemControl, UpdateItemControl);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			using (DmsRecorder.RecordScope(Reasons.PresentationLayer, ActivateDmsPresentationModule.ViewOnLoad))
			{
				base.OnLoad(e);

				// These steps read Controller and its view model, which is why they run at load
				// time rather than in the constructor. Bindings and event hookups come last.
				ConfigureHeadline();
				ConfigureBackgroundPanel();
				SetFontSize();
				SetColors();
				SetBindings();

				AddLexInformHandling(_xmlLabelDescription);
			}
		}

		protected override void Dispose(bool disposing)
		{
			using (DmsRecorder.RecordScope(Reasons.PresentationLayer, ActivateDmsPresentationModule.ViewDispose))
			{
				if (disposing)
				{
					// Detaches the three handlers attached in SetBindings and
					// AddLexInformHandling, so the controller holds no references back to this
					// view.
					_xmlLabelDescription.LinkClicked -= Controller.OnLinkClicked;
					_roundedButtonActivatePeldeRel.Click -= Controller.OnActivatePeldeRelClicked;
					_tableLayoutPanel.SizeChanged -= OnTableLayoutPanelSizeChanged;

					components?.Dispose();
				}

				base.Dispose(disposing);
			}
		}

		private void SetFontSize()
		{
			using (DmsRecorder.RecordScope(Reasons.PresentationLayer, ActivateDmsPresentationModule.ViewSetFontSize))
			{
				GuiHelper.SetFontSize(_tableLayoutPanel);
			}
		}

		private void SetColors()
		{
			using (DmsRecorder.RecordScope(Reasons.PresentationLayer, ActivateDmsPresentationModule.ViewSetColors))
			{
				_tableLayoutPanel.BackColor = GuiHelper.LabelInstructionTextBackColor;
			}
		}

		private void ConfigureHeadline()
		{
			using (DmsRecorder.RecordScope(Reasons.PresentationLayer, ActivateDmsPresentationModule.ViewConfigureHeadline))
			{
				_headline.OwnerWorkItem = Controller.WorkItem;
			}
		}

		private void ConfigureBackgroundPanel()
		{
			using (DmsRecorder.RecordScope(Reasons.PresentationLayer, ActivateDmsPresentationModule.ViewConfigureBackgroundPanel))
			{
				// 220 is converted by DpiDrawUtil for the current display scale before it is used
				// as the height of the top image.
				_backgroundPanel.TopImageHeight = DpiDrawUtil.GetScaledValue(220);
			}
		}

		private void SetBindings()
		{
			using (DmsRecorder.RecordScope(Reasons.PresentationLayer, ActivateDmsPresentationModule.ViewSetBindings))
			{
				DataBindings.Add(nameof(SuspendLayoutActive), Controller.ViewModel, nameof(Controller.ViewModel.SuspendLayout));

				_backgroundPanel.DataBindings.Add(nameof(BackgroundPanel.TopImage), Controller.ViewModel, nameof(Controller.ViewModel.BackgroundImage));
				_pictureBoxProgramImage.DataBindings.Add(nameof(PictureBox.Image), Controller.ViewModel, nameof(Controller.ViewModel.ProgramImage));

				_tableLayoutPanelHintAboveHeadline.DataBindings.Add(nameof(TableLayoutPanel.Visible), Controller.ViewModel, nameof(Controller.ViewModel.HintAboveHeadlineVisible));
				// The trailing true turns on formatting, so the Binding converts values and
				// applies its null-value handling. The program image and overview hint image
				// bindings do without it.
				_pictureBoxHintAboveHeadline.DataBindings.Add(nameof(PictureBox.Image), Controller.ViewModel, nameof(Controller.ViewModel.HintAboveHeadlineImage), true);
				_xmlLabelHintAboveHeadline.DataBindings.Add(nameof(XmlLabel.Text), Controller.ViewModel, nameof(Controller.ViewModel.HintAboveHeadlineText));

				_pictureBoxHeadlineImage.DataBindings.Add(nameof(PictureBox.Visible), Controller.ViewModel, nameof(Controller.ViewModel.HeadlineImageVisible));
				_pictureBoxHeadlineImage.DataBindings.Add(nameof(PictureBox.Image), Controller.ViewModel, nameof(Controller.ViewModel.HeadlineImage), true);

				_headline.DataBindings.Add(nameof(Headline2.Text), Controller.ViewModel, nameof(Controller.ViewModel.HeadlineText));
				_headline.DataBindings.Add(nameof(Headline2.ForeColor), Controller.ViewModel, nameof(Controller.ViewModel.HeadlineColor));
				// Headline and duration hint share one alignment property, so they always align
				// alike.
				_headline.DataBindings.Add(nameof(Headline2.TextAlign), Controller.ViewModel, nameof(Controller.ViewModel.TextAlignment));

				_pictureBox.DataBindings.Add(nameof(PictureBox.Image), Controller.ViewModel, nameof(Controller.ViewModel.DescriptionImage), true);
				_pictureBox.DataBindings.Add(nameof(PictureBox.Visible), Controller.ViewModel, nameof(Controller.ViewModel.DescriptionImageVisible));

				_xmlLabelDescription.DataBindings.Add(nameof(XmlLabel.Text), Controller.ViewModel, nameof(Controller.ViewModel.DescriptionText));
				_xmlLabelDescription.DataBindings.Add(nameof(XmlLabel.Visible), Controller.ViewModel, nameof(Controller.ViewModel.DescriptionTextVisible));

				_xmlLabelDurationHint.DataBindings.Add(nameof(Label.Text), Controller.ViewModel, nameof(Controller.ViewModel.DurationHintText));
				_xmlLabelDurationHint.DataBindings.Add(nameof(Label.Visible), Controller.ViewModel, nameof(Controller.ViewModel.DurationHintTextVisible));
				_xmlLabelDurationHint.DataBindings.Add(nameof(XmlLabel.TextAlignment), Controller.ViewModel, nameof(Controller.ViewModel.TextAlignment));

				_roundedButtonActivatePeldeRel.DataBindings.Add(nameof(RoundedButton.Image), Controller.ViewModel, nameof(Controller.ViewModel.ButtonImage), true);
				_roundedButtonActivatePeldeRel.DataBindings.Add(nameof(RoundedButton.Text), Controller.ViewModel, nameof(Controller.ViewModel.ButtonText));
				_roundedButtonActivatePeldeRel.DataBindings.Add(nameof(RoundedButton.Enabled), Controller.ViewModel, nameof(Controller.ViewModel.ButtonEnabled));
				_roundedButtonActivatePeldeRel.DataBindings.Add(nameof(RoundedButton.Visible), Controller.ViewModel, nameof(Controller.ViewModel.ButtonVisible));
				// The view never reads Tag. The key travels with the button, which is the sender
				// of its Click event.
				_roundedButtonActivatePeldeRel.DataBindings.Add(nameof(RoundedButton.Tag), Controller.ViewModel, nameof(Controller.ViewModel.ButtonKey));

				_tableLayoutPanelMachineOverview.DataBindings.Add(nameof(TableLayoutPanel.Visible), Controller.ViewModel, nameof(Controller.ViewModel.MachineStatesVisible));
				_tableLayoutPanelMachineOverviewHint.DataBindings.Add(nameof(TableLayoutPanel.Visible), Controller.ViewModel, nameof(Controller.ViewModel.MachineStatesClockVisible));
				_pictureBoxMachineOverviewHint.DataBindings.Add(nameof(PictureBox.Image), Controller.ViewModel, nameof(Controller.ViewModel.MachineOverviewHintImage));
				_xmlLabelMachineOverviewHint.DataBindings.Add(nameof(XmlLabel.Text), Controller.ViewModel, nameof(Controller.ViewModel.MachineOverviewHintText));

				// From here on the connector builds a row for each group in the list and keeps the
				// rows in step with it through the three callbacks passed in the constructor.
				BindingListToTableLayoutPanelConnector.Items = Controller.ViewModel.MachineStateGroups;

				// Attached only after every binding exists, so a click always finds a bound view
				// model.
				_roundedButtonActivatePeldeRel.Click += Controller.OnActivatePeldeRelClicked;
				_tableLayoutPanel.SizeChanged += OnTableLayoutPanelSizeChanged;
			}
		}

		private void OnTableLayoutPanelSizeChanged(object sender, EventArgs e)
		{
			using (DmsRecorder.RecordScope(Reasons.PresentationLayer, ActivateDmsPresentationModule.ViewOnTableLayoutPanelSizeChanged))
			{
				// A width of 0 leaves the width unlimited, so only the height is capped at the
				// table height plus a scaled margin. For example, a 480-pixel table with a scale
				// of 1 gives a maximum height of 620.
				_roundedPanel.MaximumSize = new System.Drawing.Size(0, _tableLayoutPanel.Height + DpiDrawUtil.GetScaledValue(140));
			}
		}

		private MachineEntryControl CreateItemControl(UiMachineActivationGroup item)
		{
			using (DmsRecorder.RecordScope(Reasons.PresentationLayer, ActivateDmsPresentationModule.ViewCreateItemControl))
			{
				// AutoSize together with Dock.Fill makes each row span the table's single 100%
				// column and grow to fit its text.
				var machineEntryControl = new MachineEntryControl
				                          {
					                          AutoSize = true,
					                          Dock = DockStyle.Fill,
					                          Text = item.Text,
					                          Image = item.Image,
					                          ButtonText = item.ButtonText,
					                          ButtonEventArgs = item.ButtonEventArgs
				                          };

				// Every row's button goes to the same handler. DisposeItemControl detaches it
				// again, so removed rows leave no subscription behind.
				machineEntryControl.ButtonClicked += OnMachineEntryIgnoreButtonClicked;

				return machineEntryControl;
			}
		}

		private void DisposeItemControl(MachineEntryControl control)
		{
			using (DmsRecorder.RecordScope(Reasons.PresentationLayer, ActivateDmsPresentationModule.ViewDisposeItemControl))
			{
				// Returns quietly on null, so the connector may pass an empty slot.
				if (control == null)
				{
					return;
				}

				control.ButtonClicked -= OnMachineEntryIgnoreButtonClicked;
				control.Dispose();
			}
		}

		/// <summary>
		/// Copies the same four values that CreateItemControl sets, so a changed group refreshes
		/// its existing row instead of replacing it. It is static because it touches only its
		/// arguments.
		/// </summary>
		private static void UpdateItemControl(UiMachineActivationGroup item, MachineEntryControl control)
		{
			using (DmsRecorder.RecordScope(Reasons.PresentationLayer, ActivateDmsPresentationModule.ViewUpdateItemControl))
			{
				control.Image = item.Image;
				control.Text = item.Text;
				control.ButtonText = item.ButtonText;
				control.ButtonEventArgs = item.ButtonEventArgs;
			}
		}

		/// <summary>
		/// The sender is dropped, so the controller can tell entries apart only by the event args.
		/// </summary>
		private void OnMachineEntryIgnoreButtonClicked(object sender, ActionClickedEventArgs e)
		{
			Controller.OnActionClicked(e);
		}

		/// <summary>
		/// Only the description label gets link handling and the shared images. The hint labels
		/// raise no link events to the controller.
		/// </summary>
		private void AddLexInformHandling(XmlLabel xmlLabel)
		{
			xmlLabel.LinkClicked += Controller.OnLinkClicked;
			xmlLabel.Images = GuiHelper.XmlLabelImages;
		}
	}
}
