/*
 * Carries a hint confirmation as event data: the constructor packs the given key and checked flag
 * into a new ConfirmationState, which handlers read from the ConfirmationState property and which
 * is never replaced afterwards.
 */
using System;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Hints
{
	/// <summary>
	/// Represents the event arguments of a confirmation of a hint
	/// </summary>
	public class ConfirmationEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the confirmation state
		/// </summary>
		/// <value>The confirmation state.</value>
		public ConfirmationState ConfirmationState { get; private set; }


		/// <summary>
		/// Initializes a new instance of the <see cref="ConfirmationEventArgs"/> class.
		/// </summary>
		public ConfirmationEventArgs(String key, bool isChecked)
		{
			ConfirmationState = new ConfirmationState { Key = key, IsChecked = isChecked };
		}
	}
}
