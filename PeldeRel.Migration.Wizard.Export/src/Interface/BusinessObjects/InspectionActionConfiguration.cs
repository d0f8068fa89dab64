// The export wizard's own copy of 028's InspectionActionConfiguration (each wizard builds with its own business objects).
/*
 * Configures one inspection action by key and parameter. Visible starts true, so the action shows
 * unless it is switched off.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class InspectionActionConfiguration
    {
        /// <summary>
        /// key from the static variable or anonomous class
        /// </summary>
        public string Key { get; set; }

        public string Parameter { get; set; }

        public bool Visible { get; set; } = true;
    }
}
