/*
 * Mirrors five pieces of shared state into properties a settings view can bind to, and passes
 * edits on to an assignment-mapping work item. Each StateChanged handler runs on a background
 * thread, casts the new value and assigns it through the matching property. Those setters raise
 * PropertyChanged so bound views refresh. The three edit methods fetch the work item from the
 * WorkItem's services on first use and forward each call unchanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.Base.Presentation
{
	public sealed class SettingsPeaAssignmentMappingController : Controller, INotifyPropertyChanged
	{
		private IPeaAssignmentMappingWorkItem assignmentMappingWorkItem;

		private DataTable assignmentTypes;

		private AssignmentMappingDictionary assignmentMappings;

		private IDictionary<string, string> serviceTypes;

		private IList<DocumentTypeGroup> documentTypeGroups;

		private bool areAssignmentMappingsEditable;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Caches the service after the first successful lookup. While base.WorkItem is null the
		/// getter returns null without caching, so the next access looks it up again.
		/// </summary>
		private IPeaAssignmentMappingWorkItem AssignmentMappingWorkItem
		{
			get
			{
				IPeaAssignmentMappingWorkItem workItem = assignmentMappingWorkItem;
				if (workItem == null)
				{
					workItem = (assignmentMappingWorkItem = base.WorkItem?.Services.Get<IPeaAssignmentMappingWorkItem>(true));
				}
				return workItem;
			}
		}

		[State("DocumentTypeGroups")]
		public IList<DocumentTypeGroup> DocumentTypeGroups
		{
			get
			{
				return documentTypeGroups;
			}
			set
			{
				documentTypeGroups = value;
				FirePropertyChanged("DocumentTypeGroups");
			}
		}

		[State("AssignmentTypes")]
		public DataTable AssignmentTypes
		{
			get
			{
				return assignmentTypes;
			}
			set
			{
				assignmentTypes = value;
				FirePropertyChanged("AssignmentTypes");
			}
		}

		[State("ServiceTypes")]
		public IDictionary<string, string> ServiceTypes
		{
			get
			{
				return serviceTypes;
			}
			set
			{
				serviceTypes = value;
				FirePropertyChanged("ServiceTypes");
			}
		}

		[State("AssignmentMappings")]
		public AssignmentMappingDictionary AssignmentMappings
		{
			get
			{
				return assignmentMappings;
			}
			set
			{
				assignmentMappings = value;
				FirePropertyChanged("AssignmentMappings");
			}
		}

		/// <summary>
		/// Like the other state properties, this property raises PropertyChanged, so bound views
		/// are told when it changes.
		/// </summary>
		[State("AreAssignmentMappingsEditable")]
		public bool AreAssignmentMappingsEditable
		{
			get
			{
				return areAssignmentMappingsEditable;
			}
			set
			{
				areAssignmentMappingsEditable = value;
				FirePropertyChanged("AreAssignmentMappingsEditable");
			}
		}

		[StateChanged("DocumentTypeGroups", ThreadOption.BackgroundThread)]
		public void OnStateDocumentTypeGroupsChanged(object sender, StateChangedEventArgs e)
		{
			if (e != null)
			{
				// The "as" cast yields null when the new value has another type, so the property
				// is cleared and views are still notified.
				DocumentTypeGroups = e.NewValue as IList<DocumentTypeGroup>;
			}
		}

		[StateChanged("AssignmentTypes", ThreadOption.BackgroundThread)]
		public void OnStateAssignmentTypesChanged(object sender, StateChangedEventArgs e)
		{
			if (e != null)
			{
				AssignmentTypes = e.NewValue as DataTable;
			}
		}

		[StateChanged("ServiceTypes", ThreadOption.BackgroundThread)]
		public void OnStateServiceTypesChanged(object sender, StateChangedEventArgs e)
		{
			if (e != null)
			{
				ServiceTypes = e.NewValue as IDictionary<string, string>;
			}
		}

		[StateChanged("AssignmentMappings", ThreadOption.BackgroundThread)]
		public void OnStateAssignmentMappingsChanged(object sender, StateChangedEventArgs e)
		{
			if (e != null)
			{
				AssignmentMappings = e.NewValue as AssignmentMappingDictionary;
			}
		}

		[StateChanged("AreAssignmentMappingsEditable", ThreadOption.BackgroundThread)]
		public void OnAreAssignmentMappingsEditableChanged(object sender, StateChangedEventArgs e)
		{
			if (e != null)
			{
				// A null new value becomes false. A boxed value that is not a bool makes the cast
				// throw.
				AreAssignmentMappingsEditable = ((bool?)e.NewValue).GetValueOrDefault();
			}
		}

		public void SetChanged()
		{
			// Only flags the work item as dirty; the mappings themselves are not touched here.
			AssignmentMappingWorkItem.IsDirty = true;
		}

		public void UpdateAssignmentMapping(KeyValuePair<int, AssignmentMapping> assignmentMapping)
		{
			AssignmentMappingWorkItem.UpdateMapping(assignmentMapping);
		}

		public void ResetMappings()
		{
			AssignmentMappingWorkItem.ResetMappings();
		}

		private void FirePropertyChanged(string propertyName)
		{
			// The null-conditional reads the handler once, so nothing happens when no view has
			// subscribed.
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
