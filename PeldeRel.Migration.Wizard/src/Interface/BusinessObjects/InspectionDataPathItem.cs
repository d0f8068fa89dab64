/*
 * Adds a data path to the texts of an inspection item.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class InspectionDataPathItem : InspectionItem
    {
        public string DataPath { get; set; }
    }
}
