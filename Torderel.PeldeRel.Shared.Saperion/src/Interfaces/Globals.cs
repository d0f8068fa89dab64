/*
 * Holds string constants for two document property names, nested so callers write
 * Globals.DocumentProperties.Notice.
 */
namespace Torderel.PeldeRel.Shared.Saperion.Interfaces
{
    public static class Globals
    {
        public static class DocumentProperties
        {
            public const string Notice = "BEMERKUNG";
            public const string RpClassicNotice = "RE_Notiz";
        }
    }
}
