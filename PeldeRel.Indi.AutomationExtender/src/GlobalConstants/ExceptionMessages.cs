/*
 * Format string whose {0} takes the name of the read-only file.
 */
namespace PeldeRel.Indi.AutomationExtender.GlobalConstants
{
    public static class ExceptionMessages
    {
        public const string ReadOnlyMessage = "Die Datei {0} kann nicht gelöscht werden, da diese schreibgeschützt ist.";
    }
}
