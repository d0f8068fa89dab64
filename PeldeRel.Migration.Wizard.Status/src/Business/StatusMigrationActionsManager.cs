/*
 * Counts the documents planned for each migration action and returns one entry for each action
 * that has at least one document. The per-document actions from the actions manager are first
 * grouped by their action. Four counters are then summed over the groups and turned into result
 * entries in a fixed order: processed, excluded, processed with blackmarker, and processed but not
 * exported.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Status.Interface.Business;
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Status.Business
{
	[Service(typeof(IStatusMigrationActionsManager))]
	public class StatusMigrationActionsManager : IStatusMigrationActionsManager
	{
		private readonly WorkItem _workItem;

		private IMigrationActionsManager _actionsManager;
		private IMigrationActionsManager ActionsManager
		{
			get { return _actionsManager ?? (_actionsManager = _workItem.Services.Get<IMigrationActionsManager>(true)); }
		}

		private int _countOfMigrateActions;
		private int _countOfExcludedActions;
		private int _countOfMigrateWithBlackmarkerActions;
		private int _countOfMigrateWithoutRetrieveActions;

		private readonly List<MigrationAction> migrationActions = new List<MigrationAction>();

		[InjectionConstructor]
		public StatusMigrationActionsManager([ServiceDependency] WorkItem workItem)
		{
			_workItem = workItem;
		}


		public List<MigrationAction> GetStatusActions()
		{
			_countOfMigrateActions = 0;
			_countOfExcludedActions = 0;
			_countOfMigrateWithBlackmarkerActions = 0;
			_countOfMigrateWithoutRetrieveActions = 0;
			migrationActions.Clear();

			// Each group holds only documents with the same action, so every count below is
			// non-zero in at most one group, and summing over all groups collects it from that
			// group.
			foreach (var categorizedDocument in GetCategorizedActions())
			{
				var countOfDocumentsMigrate = categorizedDocument.Value.Count(x => x.Action == RemoteMigrationAction.Processed);
				_countOfMigrateActions += countOfDocumentsMigrate;

				// Excluded is counted from NotProcessed documents flagged IsExcluded, and
				// NotProcessed documents without the flag are not counted anywhere. For example, 5
				// NotProcessed documents of which 2 are excluded give an Excluded entry of 2.
				var countOfDocumentsIgnored = categorizedDocument.Value.Count(x => x.Action == RemoteMigrationAction.NotProcessed && x.IsExcluded);
				_countOfExcludedActions += countOfDocumentsIgnored;

				var countOfDocumentsMigrateWithBlackmarker = categorizedDocument.Value.Count(x => x.Action == RemoteMigrationAction.ProcessedWithBlackmarker);
				_countOfMigrateWithBlackmarkerActions += countOfDocumentsMigrateWithBlackmarker;

				var countOfDocumentsMigrateWithDelete = categorizedDocument.Value.Count(x => x.Action == RemoteMigrationAction.ProcessedButNotExported);
				_countOfMigrateWithoutRetrieveActions += countOfDocumentsMigrateWithDelete;
			}

			// The order of these calls sets the order of the returned list. An action with a count
			// of zero is left out, so documents without any of these four actions produce an empty
			// list.
			CreateActionsObject(RemoteMigrationAction.Processed, _countOfMigrateActions);
			CreateActionsObject(RemoteMigrationAction.Excluded, _countOfExcludedActions);
			CreateActionsObject(RemoteMigrationAction.ProcessedWithBlackmarker, _countOfMigrateWithBlackmarkerActions);
			CreateActionsObject(RemoteMigrationAction.ProcessedButNotExported, _countOfMigrateWithoutRetrieveActions);

			return migrationActions;
		}


		private IDictionary<RemoteMigrationAction, IList<MigrationActionDocument>> GetCategorizedActions()
		{
			var actions = ActionsManager.GetMigrationActions();
			var categorizedActions = new Dictionary<RemoteMigrationAction, IList<MigrationActionDocument>>();

			foreach (var documentPair in actions)
			{
				// The first document with a given action creates its list, and later ones are
				// appended to it. Only the dictionary values of the actions are used; their keys
				// play no part.
				if (!categorizedActions.ContainsKey(documentPair.Value.Action))
				{
					categorizedActions[documentPair.Value.Action] = new List<MigrationActionDocument>();
				}

				categorizedActions[documentPair.Value.Action].Add(documentPair.Value);
			}

			return categorizedActions;
		}

		private void CreateActionsObject(RemoteMigrationAction actions, int countOfAction)
		{
			var statusAction = new MigrationAction
			{
				Action = actions,
				CountOfThisAction = countOfAction
			};

			if (statusAction.CountOfThisAction > 0)
			{
				migrationActions.Add(statusAction);
			}
		}
	}
}
