/*
 * A hidden main window with no control box and no taskbar entry, whose message loop the shell
 * service runs to keep the interface thread alive.
 */
using System;
using System.Windows.Forms;

namespace Torderel.PeldeRel.Shared.Presentation
{
	internal sealed class DmsShellMainForm : Form
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		internal DmsShellMainForm()
		{
			InitializeShellForm();
		}

		/// <summary>
		/// Inits this form class.
		/// </summary>
		private void InitializeShellForm()
		{
			ShowInTaskbar = false;
			MinimizeBox = false;
			MaximizeBox = false;
			ControlBox = false; // keine Titelleiste mit Close-Button etc.
			Visible = false;
		}

		/// <summary>
		/// Overridden to hide the form.
		/// </summary>
		protected override void OnLoad( EventArgs e )
		{
			// The base load handling is replaced so that the form's own Visible flag decides
			// whether it is shown or hidden when it first loads.
			if ( Visible )
				Show();
			else
				Hide();
		}

	}
}
