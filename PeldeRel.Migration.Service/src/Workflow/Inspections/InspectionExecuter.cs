/*
 * Provides the shared base for all inspection executers: the abstract identity members, the
 * ShouldBeExecuted and Execute pair that every subclass implements, and the services they use.
 * InspectionsManager and WorkItem are injected. The other managers are fetched from
 * WorkItem.Services on first access and cached in private fields, so WorkItem must be set before
 * any of them is read. IsMigrationOrExportStarted and IsArpImported are evaluated anew on each
 * read, and ConvertConditionToResult maps a passed check to Success and a failed one to Warning.
 */
namespace PeldeRel.Migration.Service.Workflow.Inspections
{
   using PeldeRel.Base.Interface.Infrastructure.Environment;
   using PeldeRel.Migration.Service.Interface.Business;
   using PeldeRel.Migration.Service.Interface.Workflow;
   using PeldeRel.Migration.ServiceContracts;
   using PeldeRel.Migration.ServiceContracts.BusinessObjects;
   using Torderel.Framework.Diagnostics.RealTimeTracing;
   using Torderel.Framework.ServiceModel;
   using Torderel.Framework.WorkItemModel;

   /// <summary>
   /// Base class for inspection executers.
   /// </summary>
   public abstract class InspectionExecuter<T> : IInspectionExecuter
      where T : RemoteInspection
   {
      /// <summary>
      /// MigrationRequirementsService member.
      /// </summary>
      private IMigrationRequirementsService _migrationRequirementsService;

      /// <summary>
      /// MigrationConfigurationWorkItem member.
      /// </summary>
      private IMigrationConfigurationWorkItem _migrationConfigurationWorkItem;

      /// <summary>
      /// ConfirmationsManager member.
      /// </summary>
      private IConfirmationsManager _confirmationsManager;

      /// <summary>
      /// MigrationLogManager member.
      /// </summary>
      private IMigrationLogManager _migrationLogManager;

      /// <summary>
      /// PlatformManager member.
      /// </summary>
      private IPlatformManager _platformManager;

      /// <summary>
      /// Key to identify this executer.
      /// </summary>
      public abstract string Key
      {
         // Subclasses also write this value into their results' Key. Other executers test earlier
         // inspections by these strings, for example IsUserSynchronized or EmaVersion.
         get;
      }

      /// <summary>
      /// Requirements state in which this executer should be called.
      /// </summary>
      public abstract RemoteRequirementsState State
      {
         // Subclasses return the requirements stage they belong to, for example AtConfig for the
         // data path check.
         get;
      }

      /// <summary>
      /// The Opcode to trace this executer.
      /// </summary>
      public abstract OPCode OpCodeExecuteMethod
      {
         get;
      }

      /// <summary>
      /// Inspections manager service injected by the framework container.
      /// </summary>
      [ServiceDependency]
      public IInspectionsManager InspectionsManager
      {
         get;
         set;
      }

      private IMigrationLogManager MigrationLogManager
      {
         get
         {
            // The service is resolved on first use and cached; the ?? assignment repeats the
            // lookup only while the field is still null.
            return _migrationLogManager ?? (_migrationLogManager = WorkItem.Services.Get<IMigrationLogManager>(true));
         }
      }

      /// <summary>
      /// Gets the MigrationRequirementsService instance.
      /// </summary>
      /// <value>
      /// The requirements service.
      /// </value>
      public IMigrationRequirementsService MigrationRequirementsService
      {
         get
         {
            return _migrationRequirementsService ??
                   (_migrationRequirementsService = WorkItem.Services.Get<IMigrationRequirementsService>(true));
         }
      }

      /// <summary>
      /// Gets the migration configuration work item.
      /// </summary>
      /// <value>
      /// The migration configuration work item.
      /// </value>
      public IMigrationConfigurationWorkItem MigrationConfigurationWorkItem
      {
         get
         {
            // Uses the same lazy pattern. Its Configuration holds the switches, such as
            // SkipMediaInspection, that subclasses test in ShouldBeExecuted.
            return _migrationConfigurationWorkItem ??
                   (_migrationConfigurationWorkItem = WorkItem.Services.Get<IMigrationConfigurationWorkItem>(true));
         }
      }

      /// <summary>
      /// Gets the confirmations manager.
      /// </summary>
      /// <value>
      /// The confirmations manager.
      /// </value>
      public IConfirmationsManager ConfirmationsManager
      {
         get
         {
            return _confirmationsManager ?? (_confirmationsManager = WorkItem.Services.Get<IConfirmationsManager>(true));
         }
      }

      /// <summary>
      /// WorkItem service injected by the framework container.
      /// </summary>
      [ServiceDependency]
      public WorkItem WorkItem
      {
         get;
         set;
      }

      /// <summary>
      /// Gets the platform manager.
      /// </summary>
      /// <value>
      /// The platform manager.
      /// </value>
      public IPlatformManager PlatformManager
      {
         get { return _platformManager ?? (_platformManager = WorkItem.Services.Get<IPlatformManager>(true)); }
      }

      /// <summary>
      /// Gets a value indicating whether the old result of the executer should be deleted by the inspections manager.
      /// </summary>
      public virtual bool ShouldDeleteOldResult
      {
         get
         {
            // By default the inspections manager is asked to delete the old result; DataQuality
            // and DocumentsWithAkte override this with false.
            return true;
         }
      }

      /// <summary>
      /// A value indicating whether migration or export was started.
      /// </summary>
      public bool IsMigrationOrExportStarted
      {
         get
         {
            // The value is not cached: each read queries the migration log, so a migration started
            // between calls is seen at once. Any state other than None counts as started, whatever
            // its outcome.
            var lastState = MigrationLogManager.GetLastMigrationState();
            return lastState != RemoteMigrationState.None;
         }
      }

      /// <summary>
      /// A value indicating whether the ARP import was confirmed.
      /// </summary>
      public bool IsArpImported
      {
         get
         {
            // Also read fresh on each access, from the ArpImported confirmation.
            var confirmation = ConfirmationsManager.GetConfirmation("ArpImported");
            return confirmation.IsChecked;
         }
      }

      /// <summary>
      /// A value indicating whether the current executer should be executed in the current state of the migration process.
      /// </summary>
      /// <param name="alreadyExecutedInspections">The inspections which are already executed.</param>
      public abstract bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections);

      /// <summary>
      /// Executes the inspection.
      /// </summary>
      /// <returns>The inspection result.</returns>
      public abstract RemoteInspection Execute();

      /// <summary>
      /// Loads the inspection result.
      /// </summary>
      /// <param name="key">The key.</param>
      /// <returns>
      /// The RemoteInspection
      /// </returns>
      public RemoteInspection LoadInspectionResult(string key)
      {
         // The generic argument T fixes the result type that is loaded, for example
         // RemoteInspectionDiskSpace for the disk space executer. The key is supplied by the
         // caller.
         return InspectionsManager.LoadInspectionResult<T>(key);
      }

      /// <summary>
      /// Converts a predicate to its RemoteInspectionResult equivalent, since we like for example to run an inspection
      /// and convert a failed check to a RemoteInspectionResult.Warning
      /// </summary>
      /// <param name="value">if set to <c>true</c> [value].</param>
      /// <returns>A RemoteInspectionResult for the given predicate.</returns>
      protected static RemoteInspectionResult ConvertConditionToResult(bool value)
      {
         // true gives Success and false gives Warning; executers that need NotEnough or Error set
         // the result directly.
         return value ? RemoteInspectionResult.Success : RemoteInspectionResult.Warning;
      }
   }
}
