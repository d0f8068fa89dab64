/*
 * Compares the disk space before and after the projected migration and reports Success only if
 * space would remain. Four gates come first: a configuration switch, a confirmed ARP import, a
 * logged migration or export, and a succeeded IsUserSynchronized inspection. Execute reads four
 * values from the requirements service and derives the used-space figures from them.
 */
namespace PeldeRel.Migration.Service.Workflow.Inspections
{
   using PeldeRel.Migration.Service.Extensions;
   using PeldeRel.Migration.ServiceContracts;
   using PeldeRel.Migration.ServiceContracts.BusinessObjects;

   using PeldeRel.OpCodes;
   using Torderel.Framework.Diagnostics.RealTimeTracing;

   /// <summary>
   /// Inspection executer checking if enough disk space is available.
   /// </summary>
   public class DiskSpaceInspectionExecuter : InspectionExecuter<RemoteInspectionDiskSpace>
   {
      #region Properties

      /// <summary>
      /// Key to identify this executer.
      /// </summary>
      public override string Key
      {
         get { return "DiskSpace"; }
      }

      /// <summary>
      /// Requirements state in which this executer should be called.
      /// </summary>
      public override RemoteRequirementsState State
      {
         get { return RemoteRequirementsState.HasEnoughDiskSpace; }
      }

      /// <summary>
      /// The Opcode to trace this executer.
      /// </summary>
      public override OPCode OpCodeExecuteMethod
      {
         get { return InspectionExecuterWorkItemModule.ExecuteDiskSpaceInspection; }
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
         // Any one of the first three conditions skips the check; their order does not change the
         // outcome.
         if (MigrationConfigurationWorkItem.Configuration.DeactivateDiskSpaceInspection)
         {
            return false;
         }

         if (IsArpImported)
         {
            return false;
         }

         if (IsMigrationOrExportStarted)
         {
            return false;
         }

         return alreadyExecutedInspections.IsInspectionSucceeded("IsUserSynchronized");
      }

      /// <summary>
      /// Method to execute this executer.
      /// </summary>
      /// <returns>The result of the inspection.</returns>
      public override RemoteInspection Execute()
      {
         var availableDiskSpaceBeforeMigration = MigrationRequirementsService.GetAvailableDiskSpaceBeforeMigration();
         // The configured DiskSpaceFactorMedias is passed to the service, which computes the
         // after-migration figure from it.
         var availableDiskSpaceAfterMigration = MigrationRequirementsService.GetAvailableDiskSpaceAfterMigration(MigrationConfigurationWorkItem.Configuration.DiskSpaceFactorMedias);
         var totalDiskSpace = MigrationRequirementsService.GetTotalDiskSpace();
         var diskName = MigrationRequirementsService.GetDiskName();
         // Worked example: total 500, available before 200 and available after 50 give
         // CurrentUsedDiskSpace 300, FinishedUsedDiskSpace 450 and Success. An after value of 0 or
         // below gives Warning.
         return new RemoteInspectionDiskSpace
         {
            Key = "DiskSpace",
            DiskName = diskName,
            Result = ConvertConditionToResult(availableDiskSpaceAfterMigration > 0),
            CurrentUsedDiskSpace = totalDiskSpace - availableDiskSpaceBeforeMigration,
            FinishedUsedDiskSpace = totalDiskSpace - availableDiskSpaceAfterMigration,
            TotalDiskSpace = totalDiskSpace
         };
      }

      #endregion Methods
   }
}
