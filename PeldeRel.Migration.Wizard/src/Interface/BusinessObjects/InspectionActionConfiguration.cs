/*
 * Configures one inspection action by key and parameter. Visible starts true, so the action shows
 * unless it is switched off.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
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
