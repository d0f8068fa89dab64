/*
 * Keys for values shared as state between parts of the program. Each value is a long qualified
 * string, so it is unlikely to collide with keys from other components.
 */
namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface
{
   /// <summary>
   /// Collcetion of keys for the states.
   /// </summary>
   public static class StateKeys
   {
      /// <summary>
      /// Class holding information about the error.
      /// </summary>
      public const string ErrorType =
         "PeldeRel.Migration.MigrateUsersFromDMSToDMS.StateKeys.ErrorType";

      /// <summary>
      /// Key for document list of excluded documents.
      /// </summary>
      public const string DocumentList =
         "PeldeRel.Migration.MigrateUsersFromDMSToDMS.StateKeys.DocumentList";

      /// <summary>
      /// States if the print button should be visible.
      /// </summary>
      public const string PrintButtonVisible =
         "PeldeRel.Migration.MigrateUsersFromDMSToDMS.StateKeys.PrintButtonVisible";

      public const string ExpertInfos =
         "PeldeRel.Migration.MigrateUsersFromDMSToDMS.StateKeys.ExpertInfos";

      /// <summary>
      /// The state key under which the SenderUserMigrationReport holding both counts is kept.
      /// </summary>
      public const string SenderUserMigrationReport =
        "PeldeRel.Migration.CheckDmsMigrationResult.StateKeys.SenderUserMigrationReport";

   }
}
