/*
 * Mirrors the subject-mapping work item's State (document-type groups, subject mappings, subject entries and the
 * edit/suppress flags) into properties the subject mapping view binds to, and passes the view's actions on to the
 * work item (IPeaSubjectMappingWorkItem from the WorkItem's services).
 */
using System.Collections.Generic;
using System.ComponentModel;
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Pea.Client.Base.Presentation
{
	public sealed class SettingsPeaSubjectMappingController : Controller, INotifyPropertyChanged
	{
		/// <summary>
		/// Looked up once by the SubjectMappingWorkItem property and kept after that.
		/// </summary>
		private IPeaSubjectMappingWorkItem subjectMappingWorkItem;

		private IList<DocumentTypeGroup> documentTypeGroups;

		private SubjectMappingDictionary subjectMappings;

		private IDictionary<string, string> subjectEntries;

		public event PropertyChangedEventHandler PropertyChanged;

		private IPeaSubjectMappingWorkItem SubjectMappingWorkItem
		{
			// Resolved on first use from the WorkItem's services. While WorkItem is null the
			// result stays null, nothing is cached, and the lookup is tried again on the next use.
			get { return subjectMappingWorkItem ?? (subjectMappingWorkItem = base.WorkItem?.Services.Get<IPeaSubjectMappingWorkItem>(true)); }
		}

		/// <summary>
		/// Bound to the work item's state entry of the same name, which the matching StateChanged
		/// handler below follows.
		/// </summary>
		[State("DocumentTypeGroups")]
		public IList<DocumentTypeGroup> DocumentTypeGroups
		{
			get { return documentTypeGroups; }
			set
			{
				documentTypeGroups = value;
				// Going through the setter raises PropertyChanged, so views bound to this property
				// see the new list.
				FirePropertyChanged("DocumentTypeGroups");
			}
		}

		[State("SubjectMappings")]
		public SubjectMappingDictionary SubjectMappings
		{
			get { return subjectMappings; }
			set
			{
				subjectMappings = value;
				FirePropertyChanged("SubjectMappings");
			}
		}

		[State("SubjectEntries")]
		public IDictionary<string, string> SubjectEntries
		{
			get { return subjectEntries; }
			set
			{
				subjectEntries = value;
				FirePropertyChanged("SubjectEntries");
			}
		}

		/// <summary>
		/// The two flags are plain auto-properties and raise no PropertyChanged, so the view only
		/// sees their values when it reads them.
		/// </summary>
		[State("AreSubjectsEditable")]
		public bool AreSubjectsEditable { get; set; }

		[State("SuppressSubjectEntryChanges")]
		public bool SuppressSubjectEntryChanges { get; set; }

		/// <summary>
		/// The handlers run on a background thread, so PropertyChanged is raised on that thread
		/// too.
		/// </summary>
		[StateChanged("DocumentTypeGroups", ThreadOption.BackgroundThread)]
		public void OnStateDocumentTypeGroupsChanged(object sender, StateChangedEventArgs e)
		{
			if (e != null)
			{
				// The as cast turns a value of any other type into null rather than throwing.
				DocumentTypeGroups = e.NewValue as IList<DocumentTypeGroup>;
			}
		}

		[StateChanged("SubjectMappings", ThreadOption.BackgroundThread)]
		public void OnStateSubjectMappingsChanged(object sender, StateChangedEventArgs e)
		{
			if (e != null)
			{
				SubjectMappings = e.NewValue as SubjectMappingDictionary;
			}
		}

		[StateChanged("SubjectEntries", ThreadOption.BackgroundThread)]
		public void OnStateSubjectEntriesChanged(object sender, StateChangedEventArgs e)
		{
			if (e != null)
			{
				SubjectEntries = e.NewValue as IDictionary<string, string>;
			}
		}

		[StateChanged("AreSubjectsEditable", ThreadOption.BackgroundThread)]
		public void OnAreSubjectsEditableChanged(object sender, StateChangedEventArgs e)
		{
			if (e != null)
			{
				// A null NewValue becomes false, and any non-bool value throws when it is unboxed.
				AreSubjectsEditable = ((bool?)e.NewValue).GetValueOrDefault();
			}
		}

		[StateChanged("SuppressSubjectEntryChanges", ThreadOption.BackgroundThread)]
		public void OnSuppressSubjectEntryChangesChanged(object sender, StateChangedEventArgs e)
		{
			if (e != null)
			{
				SuppressSubjectEntryChanges = ((bool?)e.NewValue).GetValueOrDefault();
			}
		}

		/// <summary>
		/// Marking the work item dirty is what lets it see unsaved mapping edits.
		/// </summary>
		public void SetChanged()
		{
			SubjectMappingWorkItem.IsDirty = true;
		}

		/// <summary>
		/// ResetMappings and TryAutoMapping only pass the view's request on to the work item.
		/// </summary>
		public void ResetMappings()
		{
			SubjectMappingWorkItem.ResetMappings();
		}

		public void TryAutoMapping()
		{
			SubjectMappingWorkItem.TryAutoMapping();
		}

		private void FirePropertyChanged(string propertyName)
		{
			// The null-conditional call skips raising the event when nobody has subscribed.
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
