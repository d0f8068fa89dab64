/*
 * Decides how documents with Akte are treated by combining three facts from the requirements
 * service: whether such documents exist, the Anwalt license state and whether Anwalt is installed.
 * The check is skipped on Bo platforms, when deactivated in the configuration, after a confirmed
 * ARP import, or once a migration or export is logged. ShouldDeleteOldResult is false, so the
 * inspections manager is not asked to delete the previous result.
 */
namespace PeldeRel.Migration.Service.Workflow.Inspections
{
   using PeldeRel.Base.Interface.Business.Licensing;
   using PeldeRel.Migration.Service.Extensions;
   using PeldeRel.Migration.ServiceContracts;
   using PeldeRel.Migration.ServiceContracts.BusinessObjects;

   using PeldeRel.OpCodes;
   using Torderel.Framework.Diagnostics.RealTimeTracing;

   /// <summary>
   /// Inspection executer checking if the data source contains documents with al akten.
   /// </summary>
   public class HasDocumentWithAktenInspectionExecuter : InspectionExecuter<RemoteInspection>
   {
      #region Properties

      /// <summary>
      /// Key to identify this executer.
      /// </summary>
      public override string Key
      {
         get { return "DocumentsWithAkte"; }
      }

      /// <summary>
      /// Requirements state in which this executer should be called.
      /// </summary>
      public override RemoteRequirementsState State
      {
         get { return RemoteRequirementsState.HasDocumentsWithAkte; }
      }

      /// <summary>
      /// The Opcode to trace this executer.
      /// </summary>
      public override OPCode OpCodeExecuteMethod
      {
         get { return InspectionExecuterWorkItemModule.ExecuteDocumentWithAktenInspection; }
      }

      /// <summary>
      /// Gets a value indicating whether the old result of the executer should be deleted by the inspections manager.
      /// </summary>
      public override bool ShouldDeleteOldResult
      {
         get { return false; }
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
         // The conditions are checked in this order, and any true one skips the inspection.
         if (PlatformManager.IsBo)
         {
            return false;
         }

         if (MigrationConfigurationWorkItem.Configuration.DeactivateHasDocumentsWithAktenInspection)
         {
            return false;
         }

         if (IsArpImported)
         {
            return false;
         }

         return !IsMigrationOrExportStarted;
      }

      /// <summary>
      /// Method to execute this executer.
      /// </summary>
      /// <returns>The result of the inspection.</returns>
      public override RemoteInspection Execute()
      {
         // The result stays Error when no documents with Akte are found.
         var result = RemoteInspectionResult.Error;

         if (this.MigrationRequirementsService.CheckDocumentsWithAkte())
         {
            var anwaltLicenseState = this.MigrationRequirementsService.CheckAnwaltLicense();
            var isAnwaltInstalled = this.MigrationRequirementsService.IsAnwaltInstalled();

            // With documents present: licensed but not installed gives Warning, or NotEnough when
            // the DeactivateInspectionAnwalt confirmation is checked. Licensed and installed gives
            // Success. Unlicensed gives NotEnough whether installed or not.
            if (anwaltLicenseState.Success && isAnwaltInstalled == false)
            {
               result = ConfirmationsManager.GetConfirmation("DeactivateInspectionAnwalt").IsChecked ? RemoteInspectionResult.NotEnough : RemoteInspectionResult.Warning;
            }
            else
            {
               result = anwaltLicenseState.Success ? RemoteInspectionResult.Success : RemoteInspectionResult.NotEnough;
            }
         }

         // Only a Warning is made visible; Success, NotEnough and Error stay hidden.
         return new RemoteInspection
         {
            Key = "DocumentsWithAkte",
            Result = result,
            Visible = result == RemoteInspectionResult.Warning
         };
      }

      #endregion Methods
   }
}
