/*
 * Holds person number, ID and short name as plain strings under the master-data column names.
 */
namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Person.Business
{
    // Struktur für sämtliche manuelle Korrekturen in diesem Tool
    internal class PersonValidationItem
    {
        internal string PERSON_KENNUMMER { get; set; }
        internal string PERSON_ID { get; set; }
        internal string PERSON_KURZNAME { get; set; }
    }
}
