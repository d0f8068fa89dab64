// The export wizard's own copy of 028's InspectionItemSuccess (each wizard builds with its own business objects).
/*
 * Holds the caption shown when an inspection succeeds.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class InspectionItemSuccess
    {
        /// <summary>
        /// detailed description of the inspection
        /// </summary>
        public string Caption { get; set; }
    }
}
