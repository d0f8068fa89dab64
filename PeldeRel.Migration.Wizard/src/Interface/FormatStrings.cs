/*
 * Custom .NET date patterns; dddd is the culture's weekday name, quoted text prints literally, H
 * is unpadded.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class FormatStrings
    {
        public const string Date = "dd.MM.yyyy";

        public const string DateWithTime = "dddd, dd.MM.yyyy \"um\" H:mm \"Uhr\"";

        public const string DateWithTimeShort = "dddd, dd.MM.yyyy HH:mm \'Uhr\'";
    }
}
