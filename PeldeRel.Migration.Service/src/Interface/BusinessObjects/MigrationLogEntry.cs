/*
 * A single log line pairing a MigrationLogCategory with free-text activity.
 */
namespace PeldeRel.Migration.Service.Interface.BusinessObjects;

public class MigrationLogEntry
{
    public MigrationLogCategory Category { get; set; }

    public string Activity { get; set; }
}
