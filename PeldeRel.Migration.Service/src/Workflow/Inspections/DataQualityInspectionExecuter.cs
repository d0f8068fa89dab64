/*
 * Reports whether the data quality analysis is current by reading the report from the data quality
 * manager and wrapping it in a hidden inspection result. It runs at the data transfer wizard stage
 * until a migration or export is logged. Because ShouldDeleteOldResult is false, the inspections
 * manager is not asked to delete the previous result.
 */
namespace PeldeRel.Migration.Service.Workflow.Inspections
{
   using PeldeRel.Migration.Service.Interface.Business;
   using PeldeRel.Migration.ServiceContracts;
   using PeldeRel.Migration.ServiceContracts.BusinessObjects;

   using PeldeRel.OpCodes;
   using Torderel.Framework.Diagnostics.RealTimeTracing;
   using Torderel.Framework.ServiceModel;

   /// <summary>
   /// Inspection executer checking if integrity and quality analysis has been performed after import of ARP.
   /// </summary>
   public class DataQualityInspectionExecuter : InspectionExecuter<RemoteInspectionDataQuality>
   {
      #region Properties

      /// <summary>
      /// Key to identify this executer.
      /// </summary>
      public override string Key
      {
         get { return "DataQuality"; }
      }

      /// <summary>
      /// Requirements state in which this executer should be called.
      /// </summary>
      public override RemoteRequirementsState State
      {
         get { return RemoteRequirementsState.AtDataTransferWizard; }
      }

      /// <summary>
      /// The Opcode to trace this executer.
      /// </summary>
      public override OPCode OpCodeExecuteMethod
      {
         get { return InspectionExecuterWorkItemModule.ExecuteDataQualityInspection; }
      }

      /// <summary>
      /// Gets a value indicating whether the old result of the executer should be deleted by the inspections manager.
      /// </summary>
      public override bool ShouldDeleteOldResult
      {
         // Overrides the base default of true.
         get { return false; }
      }

      /// <summary>
      /// Data quality manager service injected by the framework container.
      /// </summary>
      [ServiceDependency]
      public IDataQualityManager DataQualityManager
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
         // Any logged migration state other than None stops this check.
         return IsMigrationOrExportStarted == false;
      }

      /// <summary>
      /// Method to execute this executer.
      /// </summary>
      /// <returns>The result of the inspection.</returns>
      public override RemoteInspection Execute()
      {
         // The report may be null; the null-conditional comparison below treats that as not up to
         // date.
         var report = DataQualityManager.GetReport();
         // The result is Success only when LastRunUpToDate is exactly true; a missing report or a
         // stale run gives Warning. The report is attached in both cases, even though Visible is
         // false.
         return new RemoteInspectionDataQuality
         {
            Key = "DataQuality",
            Result = (report?.LastRunUpToDate == true) ? RemoteInspectionResult.Success : RemoteInspectionResult.Warning,
            DataQualityReport = report,
            Visible = false
         };
      }

      #endregion Methods
   }
}
