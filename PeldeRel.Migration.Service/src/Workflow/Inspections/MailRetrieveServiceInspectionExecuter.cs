/*
 * Asks the requirements service whether the mail retrieve service can be reached and reports
 * Success or a visible Warning. It is the last link of the mail chain: IsMailDocIdInArchive must
 * succeed before EmaVersion runs, and EmaVersion must succeed before this check runs. A
 * configuration switch, a confirmed ARP import, or a logged migration or export skips it.
 */
namespace PeldeRel.Migration.Service.Workflow.Inspections
{
   using PeldeRel.Migration.Service.Extensions;
   using PeldeRel.Migration.ServiceContracts;
   using PeldeRel.Migration.ServiceContracts.BusinessObjects;

   using PeldeRel.OpCodes;
   using Torderel.Framework.Diagnostics.RealTimeTracing;

   /// <summary>
   /// Inspection executer checking if Email Retrieve services is accessible.
   /// </summary>
   internal class MailRetrieveServiceInspectionExecuter : InspectionExecuter<RemoteInspection>
   {
      #region Properties

      /// <summary>
      /// Key to identify this executer.
      /// </summary>
      public override string Key
      {
         get { return "IsMailRetrieveServiceAccessible"; }
      }

      /// <summary>
      /// Requirements state in which this executer should be called.
      /// </summary>
      public override RemoteRequirementsState State
      {
         get { return RemoteRequirementsState.IsMailRetrieveServiceAccessible; }
      }

      /// <summary>
      /// The Opcode to trace this executer.
      /// </summary>
      public override OPCode OpCodeExecuteMethod
      {
         get { return InspectionExecuterWorkItemModule.ExecuteMailRetrieveServiceInspection; }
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
         // The three skip conditions are tested before the chain gate, and any one of them is
         // enough.
         if (MigrationConfigurationWorkItem.Configuration.DeactivateMailRetrieveServiceInspection)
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

         // The check runs only when the EmaVersion inspection is among the succeeded ones.
         return alreadyExecutedInspections.IsInspectionSucceeded("EmaVersion");
      }

      /// <summary>
      /// Method to execute this executer.
      /// </summary>
      /// <returns>The result of the inspection.</returns>
      public override RemoteInspection Execute()
      {
         var isAccessible = MigrationRequirementsService.IsMailRetrieveServiceAccessible();

         // Visible is true in both outcomes, so an unreachable service shows as Warning and a
         // reachable one as Success.
         return new RemoteInspection
         {
            Key = Key,
            Result = isAccessible ? RemoteInspectionResult.Success : RemoteInspectionResult.Warning,
            Visible = true
         };
      }

      #endregion Methods
   }
}
