/*
 * Forwards requests to open the subject and assignment mapping views to a settings work item,
 * which it finds among its WorkItem's services.
 */
using System.ComponentModel;
using PeldeRel.Pea.Client.Base.InternalInterface;
using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
using Torderel.Framework;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.Base.Presentation
{
	/// <summary>
	///     Presentation controller for the settings.
	/// </summary>
	public sealed class SettingsPeaController : Controller,
	                                                      INotifyPropertyChanged
	{
		#region Properties

		private IPeaSettingsWorkItem SettingsWorkItem
		{
			get
			{
				// The work item is resolved on first use and then cached. While WorkItem is null
				// nothing is cached, so the lookup runs again on the next access.
				return this.settingsWorkItem ??
				       (this.settingsWorkItem = this.WorkItem?.Services.Get<IPeaSettingsWorkItem>());
			}
		}

		#endregion

		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Public methods

		/// <summary>
		/// Both load methods only delegate to the work item, which decides how each view is opened.
		/// </summary>
		public void LoadSubjectMappingView()
		{
			this.SettingsWorkItem.LoadSubjectMappingView();
		}

		public void LoadAssignmentMappingView()
		{
			this.SettingsWorkItem.LoadAssignmentMappingView();
		}

		#endregion Public methods

		#region Member fields

		/// <summary>
		/// Item that communicates with the WorkItem
		/// </summary>
		private IPeaSettingsWorkItem settingsWorkItem;

		#endregion
	}
}
