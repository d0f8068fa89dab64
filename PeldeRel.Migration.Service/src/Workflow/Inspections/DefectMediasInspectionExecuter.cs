/*
 * Checks that the media used by documents are reachable by asking the requirements service for a
 * list of defect media; an empty list becomes Success. It runs only after the IsUserSynchronized
 * inspection has succeeded. It does not run once a migration or export is logged, or when the
 * configuration sets SkipMediaInspection.
 */
namespace PeldeRel.Migration.Service.Workflow.Inspections
{
   using System.Linq;

   using PeldeRel.Migration.Service.Extensions;
   using PeldeRel.Migration.ServiceContracts;
   using PeldeRel.Migration.ServiceContracts.BusinessObjects;

   using PeldeRel.OpCodes;
   using Torderel.Framework.Diagnostics.RealTimeTracing;

   /// <summary>
   /// Inspection executer checking if media used by documents are accessible.
   /// </summary>
   public class DefectMediasInspectionExecuter : InspectionExecuter<RemoteInspectionDefectMedia>
   {
      #region Properties

      /// <summary>
      /// Key to identify this executer.
      /// </summary>
      public override string Key
      {
         get { return "MediaAccess"; }
      }

      /// <summary>
      /// Requirements state in which this executer should be called.
      /// </summary>
      public override RemoteRequirementsState State
      {
         get { return RemoteRequirementsState.HasMediaAccess; }
      }

      /// <summary>
      /// The Opcode to trace this executer.
      /// </summary>
      public override OPCode OpCodeExecuteMethod
      {
         get { return InspectionExecuterWorkItemModule.ExecuteDefectMediasInspection; }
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
         if (IsMigrationOrExportStarted)
         {
            return false;
         }

         // The same switch is read again in Execute to set Visible.
         if (MigrationConfigurationWorkItem.Configuration.SkipMediaInspection)
         {
            return false;
         }

         // Depends on the IsUserSynchronized inspection among those already executed, so this
         // check cannot come before that one.
         return alreadyExecutedInspections.IsInspectionSucceeded("IsUserSynchronized");
      }

      /// <summary>
      /// Method to execute this executer.
      /// </summary>
      /// <returns>The result of the inspection.</returns>
      public override RemoteInspection Execute()
      {
         var defectMedias = MigrationRequirementsService.GetDefectMedias();
         // Any defect medium gives Warning, and the full list is returned with the result. When
         // Execute is reached through ShouldBeExecuted, SkipMediaInspection is false, so Visible
         // is true.
         return new RemoteInspectionDefectMedia
         {
            Key = "MediaAccess",
            Result = ConvertConditionToResult(defectMedias.Any() == false),
            DefectMedias = defectMedias,
            Visible = MigrationConfigurationWorkItem.Configuration.SkipMediaInspection == false
         };
      }

      #endregion Methods
   }
}
