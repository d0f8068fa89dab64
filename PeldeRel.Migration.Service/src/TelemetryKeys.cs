/*
 * Builds telemetry keys by joining an area prefix to an event name, so ActivationStarted becomes
 * ActivateDms.ActivationStarted. Keys of one area share its prefix, and because these are const
 * they are concatenated when compiled.
 */
namespace PeldeRel.Migration.Service
{
  public static class TelemetryKeys
  {
    #region Migration

    public static class ActivatePeldeRel
    {
      private const string PrefixActivatePeldeRel = "ActivateDms.";
      public const string FinalMigrationResult = PrefixActivatePeldeRel + "FinalMigrationResult";
      public const string DmsClassicActiveUserAccounts = PrefixActivatePeldeRel + "DmsClassicActiveUserAccounts";
      public const string ActivationStarted = PrefixActivatePeldeRel + "ActivationStarted";
      /// <summary>
      /// The constant name and its value differ: the value ends in
      /// MigrationDocumentsCountDifference.
      /// </summary>
      public const string DocumentsCountDifference = PrefixActivatePeldeRel + "MigrationDocumentsCountDifference";
      public const string EstimatedAndActualDataPathSize = PrefixActivatePeldeRel + "EstimatedAndActualDataPathSize";
      public const string CheckMigrationResultGuidComparison = PrefixActivatePeldeRel + "CheckMigrationResultGuidComparison";
    }

    public static class Export
    {
      private const string PrefixExport = "Export.";
      public const string DeactivationSuccess = PrefixExport + "DeactivationSuccess";
    }

    public static class Inspections
    {
      /// <summary>
      /// Public, unlike the other prefixes, and no key here is built from it.
      /// </summary>
      public const string PrefixInspections = "Inspections.";
    }

    public static class Migration
    {
      private const string PrefixMigration = "Migration.";
      public const string Finished = PrefixMigration + "Finished";
      /// <summary>
      /// Ends with a dot, unlike Finished, so any text appended to it stays dot-separated.
      /// </summary>
      public const string MigrationError = PrefixMigration + "MigrationError.";
    }

    public static class PostMigrationWork
    {
      private const string PrefixPostMigrationWork = "PostMigrationWork.";
      public const string CountOfAdhesiveNotesWithMoreThan4000Char = PrefixPostMigrationWork + "CountOfAdhesiveNotesWithMoreThan4000Char";
      public const string CountOfRemarksWithMoreThan4000Char = PrefixPostMigrationWork + "CountOfRemarksWithMoreThan4000Char";
      public const string CountOfDmsClassicIndividualSystemFilter = PrefixPostMigrationWork + "CountOfDmsClassicIndividualSystemFilter";
    }

    #endregion
  }
}
