/*
 * Gives every wizard step a shared base that looks up the other step work items by key on the root
 * work item, and the navigation state from the services, caching each lookup in a field. It also
 * observes the five report types. A subclass passes a report source to SubscribeToReportChanges,
 * and each OnNext then forwards the new report to a virtual hook that the subclass overrides. The
 * subscription handles collected along the way are released when the item is disposed.
 */
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using Torderel.Framework.Collections;
using Torderel.Framework.Events;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Workflow
{
	public class WorkItemBase :
		UIWorkItem,
		IObserver<MigrationReport>,
		IObserver<MigrationErrorReport>,
		IObserver<RequirementsReport>,
		IObserver<PostMigrationReport>,
		IObserver<ActivationReport>
	{
		#region Fields

		private MainWorkItem _mainWorkItem;
		private CommunicationWorkItem _communicationWorkItem;
		private RequirementsReportWorkItem _requirementsReportWorkItem;
		private MigrationReportWorkItem _migrationReportWorkItem;
		private MigrationErrorReportWorkItem _migrationErrorReportWorkItem;
		private PostMigrationReportWorkItem _postMigrationReportWorkItem;
		private DeltaMigrationReportWorkItem _deltaMigrationReportWorkItem;
		private ActivationReportWorkItem _activationReportWorkItem;

		/// <summary>
		/// Holds one handle per SubscribeToReportChanges call, and Dispose releases them, which
		/// ends delivery of reports to this item.
		/// </summary>
		private readonly IList<IDisposable> _reportSubscribers = new List<IDisposable>();
		private INavigationStateWorkItem _navigationStateWorkItem;

		#endregion

		#region Properties

		public MainWorkItem MainWorkItem
		{
			get
			{
				// The lookup runs on first use rather than at construction, and a null result is
				// not cached, so the next access repeats the lookup.
				if (_mainWorkItem == null)
				{
					// Unlike the other steps, this one is taken from RootWorkItem.Items rather
					// than RootWorkItem.WorkItems.
					_mainWorkItem = RootWorkItem.Items.Get<MainWorkItem>("PeldeRel.Migration.WorkItemKeys.MainWorkItem");
				}
				return _mainWorkItem;
			}
		}

		public CommunicationWorkItem CommunicationWorkItem
		{
			get
			{
				if (_communicationWorkItem == null)
				{
					_communicationWorkItem = RootWorkItem.WorkItems.Get<CommunicationWorkItem>("PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem");
				}
				return _communicationWorkItem;
			}
		}

		public RequirementsReportWorkItem RequirementsReportWorkItem
		{
			get
			{
				if (_requirementsReportWorkItem == null)
				{
					_requirementsReportWorkItem = RootWorkItem.WorkItems.Get<RequirementsReportWorkItem>("PeldeRel.Migration.WorkItemKeys.RequirementsReportWorkItem");
				}
				return _requirementsReportWorkItem;
			}
		}

		public MigrationReportWorkItem MigrationReportWorkItem
		{
			get
			{
				if (_migrationReportWorkItem == null)
				{
					_migrationReportWorkItem = RootWorkItem.WorkItems.Get<MigrationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.MigrationReportWorkItem");
				}
				return _migrationReportWorkItem;
			}
		}

		public MigrationErrorReportWorkItem MigrationErrorReportWorkItem
		{
			get
			{
				if (_migrationErrorReportWorkItem == null)
				{
					_migrationErrorReportWorkItem = RootWorkItem.WorkItems.Get<MigrationErrorReportWorkItem>("PeldeRel.Migration.WorkItemKeys.MigrationErrorReportWorkItem");
				}
				return _migrationErrorReportWorkItem;
			}
		}

		public PostMigrationReportWorkItem PostMigrationReportWorkItem
		{
			get
			{
				if (_postMigrationReportWorkItem == null)
				{
					_postMigrationReportWorkItem = RootWorkItem.WorkItems.Get<PostMigrationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.PostMigrationReportWorkItem");
				}
				return _postMigrationReportWorkItem;
			}
		}

		public DeltaMigrationReportWorkItem DeltaMigrationReportWorkItem
		{
			get
			{
				if (_deltaMigrationReportWorkItem == null)
				{
					_deltaMigrationReportWorkItem = RootWorkItem.WorkItems.Get<DeltaMigrationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.DeltaMigrationReportWorkItem");
				}
				return _deltaMigrationReportWorkItem;
			}
		}

		public ActivationReportWorkItem ActivationReportWorkItem
		{
			get
			{
				if (_activationReportWorkItem == null)
				{
					_activationReportWorkItem = RootWorkItem.WorkItems.Get<ActivationReportWorkItem>("PeldeRel.Migration.WorkItemKeys.ActivationReportWorkItem");
				}
				return _activationReportWorkItem;
			}
		}

		public INavigationStateWorkItem NavigationStateWorkItem
		{
			get
			{
				if (_navigationStateWorkItem == null)
				{
					// Comes from this work item's own services rather than the root's collections,
					// and is cached the same way.
					_navigationStateWorkItem = Services.Get<INavigationStateWorkItem>(true);
				}
				return _navigationStateWorkItem;
			}
		}
		#endregion

		#region Methods

		public void ShowOverview()
		{
			// Resolves the main work item through the cached property first, so the first call
			// also performs its lookup.
			MainWorkItem.ShowOverviewSmartPartInMainSmartPart();
		}

		/// <summary>
		/// Each OnNext overload only hands the report to the matching virtual hook, so subclasses
		/// react by overriding the hook instead of implementing the observer interface themselves.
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

		public void OnError(Exception error)
		{
		}

		public void OnCompleted()
		{
		}

		protected override void Dispose(bool disposing)
		{
			// Handles are released only on explicit disposal, and before the base class disposes
			// its own resources.
			if (disposing)
			{
				foreach (var subscriber in _reportSubscribers)
				{
					subscriber.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		protected void SubscribeToReportChanges<T>(IObservable<T> observable)
		{
			// T must be a type this instance observes, which covers the five report types above,
			// and any other T throws here before anything is subscribed.
			if (!(this is IObserver<T> observer))
			{
				throw new NotSupportedException($"{GetType()} is not an observer of {typeof(T)}");
			}

			// Each call adds a further handle, even for a source that is already subscribed, so
			// such a source would reach the hook once per subscription.
			_reportSubscribers.Add(observable.Subscribe(observer));
		}

		/// <summary>
		/// The hooks do nothing here, so an override may call base at any point.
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

		#endregion
	}
}
