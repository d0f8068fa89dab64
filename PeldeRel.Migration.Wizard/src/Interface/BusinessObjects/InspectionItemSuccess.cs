/*
 * Holds the caption shown when an inspection succeeds.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class InspectionItemSuccess
    {
        /// <summary>
        /// detailed description of the inspection
        /// </summary>
        public string Caption { get; set; }
    }
}
