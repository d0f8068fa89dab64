/*
 * Hosts the list of optional follow-up tasks: the constructor lays out and styles the panel.
 * OnLoad binds the list to the controller's view model and routes the list's link and button
 * clicks to the controller. Dispose detaches those handlers again.
 */
using System;
using System.Windows.Forms;

using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;

namespace PeldeRel.Migration.Wizard.Presentation.OptionalPostMigrationWork
{
	[SmartPart("PeldeRel.Migration.Wizard.Presentation.OptionalPostMigrationWorkView")]
	public partial class OptionalPostMigrationWorkView : UserControl
	{
		#region Controller

		[CreateNew]
		public OptionalPostMigrationWorkController Controller { get; set; }

		#endregion

		public OptionalPostMigrationWorkView()
		{
			InitializeComponent();
			SetPaddings();
			SetFontSize();
		}

		/// <summary>
		/// Binding happens here rather than in the constructor because the injected Controller is
		/// only set after the object has been constructed.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			_optionalPostMigrationWorkListControl.DataBindings.Add("Items", Controller.OptionalPostMigrationWorkViewModel, "OptionalPostMigrationWorks");
			_optionalPostMigrationWorkListControl.LinkClicked += Controller.OnLinkClicked;
			_optionalPostMigrationWorkListControl.ButtonClicked += Controller.OnButtonClicked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removes the same handlers that OnLoad attached, so the list no longer calls into
				// the controller.
				_optionalPostMigrationWorkListControl.LinkClicked -= Controller.OnLinkClicked;
				_optionalPostMigrationWorkListControl.ButtonClicked -= Controller.OnButtonClicked;
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		private void SetPaddings()
		{
			_tableLayoutPanel.Padding = new System.Windows.Forms.Padding(GuiHelper.PaddingLeft, GuiHelper.PaddingTopBig, GuiHelper.PaddingRight, GuiHelper.PaddingBottom);
		}

		private void SetFontSize()
		{
			GuiHelper.SetFontSize(_tableLayoutPanel);
		}

	}
}
