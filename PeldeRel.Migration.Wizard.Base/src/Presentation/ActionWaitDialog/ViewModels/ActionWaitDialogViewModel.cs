/*
 * Holds the text and image shown by the wait dialog, copied from an ActionWaitDialogConfiguration;
 * the view binds WaitingText and WaitingImage by property name.
 */
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using System.Drawing;

namespace PeldeRel.Migration.Wizard.Base.Presentation.ActionWaitDialog.ViewModels
{
	/// <summary>
	/// Viewmodel for the action wait dialog.
	/// </summary>
	public class ActionWaitDialogViewModel : ViewModelBase
	{

		public ActionWaitDialogConfiguration ActionWaitDialogConfiguration { get; private set; }

		#region Properties

		public string WaitingText { get; private set; }

		public Image WaitingImage { get; private set; }

		#endregion

		/// <summary>
		/// Stores the configuration and copies its values at once, so later changes to that object
		/// show only after this is called again; a null argument clears them.
		/// </summary>
		public void SetActionWaitDialogConfiguration(ActionWaitDialogConfiguration actionWaitDialogConfiguration)
		{
			ActionWaitDialogConfiguration = actionWaitDialogConfiguration;
			Update();
		}

		private void Update()
		{
    		WaitingText = ActionWaitDialogConfiguration?.WaitingText;
			WaitingImage = ActionWaitDialogConfiguration?.WaitingImage;
		}
	}
}
