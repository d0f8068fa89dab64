/*
 * Keeps the application's displayed name as one compile-time constant.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class Texts
    {
        public const string ApplicationName = "TORDEREL DMS Vorbereitungs- und Umstellungsassistent";
    }
}
