/*
 * Detects whether dokorg is running by requesting the lock for application part 20 and releasing
 * it at once. Execute turns a running dokorg into a visible Warning and a stopped one into a
 * hidden Success. ShouldBeExecuted always returns true, so this check runs on every pass
 * regardless of migration state or other inspections.
 */
namespace PeldeRel.Migration.Service.Workflow.Inspections
{
   using PeldeRel.Business;
   using PeldeRel.Migration.ServiceContracts;

   using PeldeRel.OpCodes;
   using Torderel.Framework.Data;
   using Torderel.Framework.Diagnostics.RealTimeTracing;
   using Torderel.Framework.ServiceModel;

   /// <summary>
   /// Inspection executer checking if dokorg has been started
   /// </summary>
   public class DokorgStartedInspectionExecuter : InspectionExecuter<RemoteInspection>
   {
      #region Properties

      /// <summary>
      /// Key to identify this executer.
      /// </summary>
      public override string Key
      {
         get { return "IsDokorgStarted"; }
      }

      /// <summary>
      /// Requirements state in which this executer should be called.
      /// </summary>
      public override RemoteRequirementsState State
      {
         get { return RemoteRequirementsState.AtArchive; }
      }

      /// <summary>
      /// The Opcode to trace this executer.
      /// </summary>
      public override OPCode OpCodeExecuteMethod
      {
         get { return InspectionExecuterWorkItemModule.ExecuteDokorgStartedInspection; }
      }

      /// <summary>
      /// Lock manager service injected by the framework container.
      /// </summary>
      [ServiceDependency]
      public ILockManager LockManager
      {
         get;
         set;
      }

      #endregion Properties

      #region Methods

      /// <summary>
      /// Determine whether this executer should be executed at the given point of time. The implementation should return true if the
      /// executer should be executed or false if not.
      /// </summary>
      /// <param name="alreadyExecutedInspections">Already executed inspection.</param>
      /// <returns>A value indicating whether this executer should be executed.</returns>
      public override bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections)
      {
         // There is no gate on migration state, ARP import or earlier inspections.
         return true;
      }

      /// <summary>
      /// Method to execute this executer.
      /// </summary>
      /// <returns>The result of the inspection.</returns>
      public override RemoteInspection Execute()
      {
         var isDokorgStarted = IsDokorgStarted();

         // Result and Visible are opposites, so the result is shown only when it is a Warning.
         return new RemoteInspection
         {
            Key = "IsDokorgStarted",
            Result = ConvertConditionToResult(isDokorgStarted == false),
            Visible = isDokorgStarted
         };
      }

      /// <summary>
      /// Determines whether dokorg is started.
      /// </summary>
      /// <returns>A value indicating whether dokorg is started.</returns>
      private bool IsDokorgStarted()
      {
         // check if dokorg is already started
         var lockConstraints = new LockConstraints { ApplicationPartId = 20 };
         var requestedLock = LockManager.GetLock(lockConstraints);
         // Any locking result other than SUCCESS, whatever its cause, is taken to mean that dokorg
         // is running.
         var isDokorgStarted = requestedLock.LockResult.LockingResult.ResultType != LockingResultType.SUCCESS;
         // ReleaseLock is called for the requested lock in both outcomes, before the value is
         // returned.
         LockManager.ReleaseLock(requestedLock);
         return isDokorgStarted;
      }

      #endregion Methods
   }
}
