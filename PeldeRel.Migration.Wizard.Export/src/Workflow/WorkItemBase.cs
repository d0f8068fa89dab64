/*
 * Base for export wizard work items: it lazily resolves and caches sibling work items from the
 * root work item by fixed keys, and observes five report types. A subclass calls
 * SubscribeToReportChanges with an observable of one of these types, and each OnNext forwards the
 * value to the matching protected virtual hook, which does nothing unless overridden. All
 * subscriptions go into one list and are disposed together when the work item is disposed.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using Torderel.Framework.MicroKernel.Interfaces;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
	public class WorkItemBase : UIWorkItem,
		IObserver<MigrationReport>,
		IObserver<MigrationErrorReport>,
		IObserver<RequirementsReport>,
		IObserver<PostMigrationReport>,
		IObserver<ActivationReport>
	{
		/// <summary>
		/// Holds every subscription made through SubscribeToReportChanges; only Dispose(true)
		/// releases them.
		/// </summary>
		private readonly IList<IDisposable> _reportSubscribers = new List<IDisposable>();

		private MainWorkItem _mainWorkItem;
		private CommunicationWorkItem _communicationWorkItem;
		private RequirementsReportWorkItem _requirementsReportWorkItem;
		private MigrationReportWorkItem _migrationReportWorkItem;
		private MigrationErrorReportWorkItem _migrationErrorReportWorkItem;
		private PostMigrationReportWorkItem _postMigrationReportWorkItem;
		private DeltaMigrationReportWorkItem _deltaMigrationReportWorkItem;
		private ExportResultReportWorkItem _exportResultReportWorkItem;
		private ActivationReportWorkItem _activationReportWorkItem;
		private INavigationStateWorkItem _navigationStateWorkItem;

		public MainWorkItem MainWorkItem
		{
			// Looked up in RootWorkItem.Items, while the others use WorkItems; a null result is
			// not cached, so the lookup repeats on the next access.
			get { return _mainWorkItem ?? (_mainWorkItem = RootWorkItem.Items.Get<MainWorkItem>("PeldeRel.Migration.WorkItemKeys.MainWorkItem")); }
		}

		public CommunicationWorkItem CommunicationWorkItem
		{
			// Each report accessor below follows the same pattern: the first access fetches by
			// key, and later accesses return the cached field.
			get { return _communicationWorkItem ?? (_communicationWorkItem = RootWorkItem.WorkItems.Get<CommunicationWorkItem>("PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem")); }
		}

		public RequirementsReportWorkItem RequirementsReportWorkItem
		{
			get { return _requirementsReportWorkItem ?? (_requirementsReportWorkItem = RootWorkItem.WorkItems.Get<RequirementsReportWorkItem>("PeldeRel.Migration.WorkItemKeys.RequirementsReportWorkItem")); }
		}

		public MigrationReportWorkItem MigrationReportWorkItem
		{
			get { return _migrationReportWorkItem ?? (_migrationReportWorkItem = RootWorkItem.WorkItems.Get<MigrationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.MigrationReportWorkItem")); }
		}

		public MigrationErrorReportWorkItem MigrationErrorReportWorkItem
		{
			get { return _migrationErrorReportWorkItem ?? (_migrationErrorReportWorkItem = RootWorkItem.WorkItems.Get<MigrationErrorReportWorkItem>("PeldeRel.Migration.WorkItemKeys.MigrationErrorReportWorkItem")); }
		}

		public PostMigrationReportWorkItem PostMigrationReportWorkItem
		{
			get { return _postMigrationReportWorkItem ?? (_postMigrationReportWorkItem = RootWorkItem.WorkItems.Get<PostMigrationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.PostMigrationReportWorkItem")); }
		}

		public DeltaMigrationReportWorkItem DeltaMigrationReportWorkItem
		{
			get { return _deltaMigrationReportWorkItem ?? (_deltaMigrationReportWorkItem =  RootWorkItem.WorkItems.Get<DeltaMigrationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.DeltaMigrationReportWorkItem")); }
		}

		public ExportResultReportWorkItem ExportResultReportWorkItem
		{
			get { return _exportResultReportWorkItem ?? (_exportResultReportWorkItem = RootWorkItem.WorkItems.Get<ExportResultReportWorkItem>("PeldeRel.Migration.WorkItemKeys.ExportResultReportWorkItem")); }
		}

		public ActivationReportWorkItem ActivationReportWorkItem
		{
			get { return _activationReportWorkItem ?? (_activationReportWorkItem = RootWorkItem.WorkItems.Get<ActivationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.ActivationReportWorkItem")); }
		}

		public INavigationStateWorkItem NavigationStateWorkItem
		{ get { return _navigationStateWorkItem ?? (_navigationStateWorkItem = Services.Get<INavigationStateWorkItem>(true)); } }

		public void ShowOverview()
		{
			MainWorkItem.ShowOverviewSmartPartInMainSmartPart();
		}

		#region IObserver Implementation
		/// <summary>
		/// Each OnNext only routes the value to its hook, so subclasses override the hook rather
		/// than the observer method.
		/// </summary>
		public void OnNext(RequirementsReport value)
		{
			OnRequirementsReportChanged(value);
		}

		public void OnNext(MigrationReport value)
		{
			OnMigrationReportChanged(value);
		}

		public void OnNext(MigrationErrorReport value)
		{
			OnMigrationErrorReportChanged(value);
		}

		public void OnNext(PostMigrationReport value)
		{
			OnPostMigrationReportChanged(value);
		}

		public void OnNext(ActivationReport value)
		{
			OnActivationReportChanged(value);
		}

		/// <summary>
		/// Errors and completion from any observed report are swallowed here and never reach the
		/// subclass hooks.
		/// </summary>
		public void OnError(Exception error)
		{
		}

		public void OnCompleted()
		{
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			// Subscriptions are released only on explicit disposal, and before the base class
			// disposes.
			if (disposing)
			{
				foreach (IDisposable reportSubscriber in _reportSubscribers)
				{
					reportSubscriber.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		protected void SubscribeToReportChanges<T>(IObservable<T> observable)
		{
			// The cast picks the observer interface for T: T = ActivationReport succeeds, while
			// any type outside the five implemented ones yields null and the exception below.
			IObserver<T> observer = this as IObserver<T>;
			if (observer == null)
			{
				throw new NotSupportedException($"{GetType()} is not an observer of {typeof(T)}");
			}
			// The returned token is kept so that Dispose can end the subscription.
			_reportSubscribers.Add(observable.Subscribe(observer));
		}

		/// <summary>
		/// Default hooks are empty, so a subclass overrides only the reports it subscribed to.
		/// </summary>
		protected virtual void OnRequirementsReportChanged(RequirementsReport requirementsReport)
		{
		}

		protected virtual void OnMigrationReportChanged(MigrationReport migrationReport)
		{
		}

		protected virtual void OnMigrationErrorReportChanged(MigrationErrorReport migrationErrorReport)
		{
		}

		protected virtual void OnPostMigrationReportChanged(PostMigrationReport postMigrationReport)
		{
		}

		protected virtual void OnActivationReportChanged(ActivationReport activationReport)
		{
		}
	}
}
