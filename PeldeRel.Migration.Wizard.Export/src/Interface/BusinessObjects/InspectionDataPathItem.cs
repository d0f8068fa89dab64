// The export wizard's own copy of 028's InspectionDataPathItem (each wizard builds with its own business objects).
/*
 * Adds a data path to the texts of an inspection item.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class InspectionDataPathItem : InspectionItem
    {
        public string DataPath { get; set; }
    }
}
