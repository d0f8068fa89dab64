/*
 * Base inspection result with key, caption and result text; disk space results extend it.
 */
namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    public class Inspection
    {
        public string Key { get; set; }

        public string DisplayName { get; set; }

        public string Result { get; set; }
    }
}
