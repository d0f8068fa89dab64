/*
 * Constants shared across the migration.
 */
namespace PeldeRel.Migration.Interface
{
  /// <summary>
  /// Constants for the migration
  /// </summary>
  public static class MigrationConstants
  {
    /// <summary>
    /// Formats a TimeSpan as days.hours:minutes:seconds, e.g. 1.02:03:04.
    /// </summary>
    public const string TimeSpanFormat = @"d\.hh\:mm\:ss";
  }
}
