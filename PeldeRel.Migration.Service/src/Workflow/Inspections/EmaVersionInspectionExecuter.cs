/*
 * Asks the requirements service whether the Ema version is valid and reports Success or NotEnough.
 * It runs only after the IsMailDocIdInArchive inspection has succeeded. Its own key, EmaVersion,
 * is the gate that MailRetrieveServiceInspectionExecuter checks before it runs.
 */
namespace PeldeRel.Migration.Service.Workflow.Inspections
{
   using PeldeRel.Migration.Service.Extensions;
   using PeldeRel.Migration.ServiceContracts;
   using PeldeRel.Migration.ServiceContracts.BusinessObjects;

   using PeldeRel.OpCodes;
   using Torderel.Framework.Diagnostics.RealTimeTracing;

   /// <summary>
   /// Inspection executer checking if ema version is enough.
   /// </summary>
   internal class EmaVersionInspectionExecuter : InspectionExecuter<RemoteInspection>
   {
      #region Properties

      /// <summary>
      /// Key to identify this executer.
      /// </summary>
      public override string Key
      {
         get { return "EmaVersion"; }
      }

      /// <summary>
      /// Requirements state in which this executer should be called.
      /// </summary>
      public override RemoteRequirementsState State
      {
         get { return RemoteRequirementsState.IsMailActive; }
      }

      /// <summary>
      /// The Opcode to trace this executer.
      /// </summary>
      public override OPCode OpCodeExecuteMethod
      {
         get { return InspectionExecuterWorkItemModule.ExecuteEmaVersionInspection; }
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
         // Unlike most checks, there is no test for a started migration or an ARP import; only the
         // earlier inspection's success matters.
         return alreadyExecutedInspections.IsInspectionSucceeded("IsMailDocIdInArchive");
      }

      /// <summary>
      /// Method to execute this executer.
      /// </summary>
      /// <returns>The result of the inspection.</returns>
      public override RemoteInspection Execute()
      {
         var isEmaVersionValid = MigrationRequirementsService.IsValidEmaVersion();

         // Key comes from the property, so changing it also changes the key that the mail retrieve
         // check tests. An invalid version gives NotEnough rather than the Warning that
         // ConvertConditionToResult would produce.
         return new RemoteInspection
         {
            Key = Key,
            Result = isEmaVersionValid ? RemoteInspectionResult.Success : RemoteInspectionResult.NotEnough,
            Visible = true
         };
      }

      #endregion Methods
   }
}
