/*
 * Reports whether the archive holds documents with a mail document id, as a hidden result.
 * ShouldBeExecuted always returns true, and success here is what EmaVersionInspectionExecuter
 * checks before it runs.
 */
namespace PeldeRel.Migration.Service.Workflow.Inspections
{
   using PeldeRel.Migration.ServiceContracts;
   using PeldeRel.Migration.ServiceContracts.BusinessObjects;

   using PeldeRel.OpCodes;
   using Torderel.Framework.Diagnostics.RealTimeTracing;

   /// <summary>
   /// Inspection executer checking if documents with a maildocid property exist.
   /// </summary>
   internal class MailDokIdInArchiveInspectionExecuter : InspectionExecuter<RemoteInspection>
   {
      #region Properties

      /// <summary>
      /// Key to identify this executer.
      /// </summary>
      public override string Key
      {
         get { return "IsMailDocIdInArchive"; }
      }

      /// <summary>
      /// Requirements state in which this executer should be called.
      /// </summary>
      public override RemoteRequirementsState State
      {
         get { return RemoteRequirementsState.IsArchivePropertyMaildocIdAvailable; }
      }

      /// <summary>
      /// The Opcode to trace this executer.
      /// </summary>
      public override OPCode OpCodeExecuteMethod
      {
         get { return InspectionExecuterWorkItemModule.ExecuteMailDokIdInArchiveInspection; }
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
         // There is no gate on migration state, ARP import or other inspections.
         return true;
      }

      /// <summary>
      /// Method to execute this executer.
      /// </summary>
      /// <returns>The result of the inspection.</returns>
      public override RemoteInspection Execute()
      {
         // When no such documents are found, the result is a Warning, and the EmaVersion check,
         // which requires this key to have succeeded, does not run.
         var isSuccessfull = MigrationRequirementsService.HasMailDokIdInArchive();

         // Visible is false in both outcomes.
         return new RemoteInspection
         {
            Key = "IsMailDocIdInArchive",
            Result = isSuccessfull ? RemoteInspectionResult.Success : RemoteInspectionResult.Warning,
            Visible = false
         };
      }

      #endregion Methods
   }
}
