/*
 * Defines one inspection read from XML: a key with success texts and failure texts. Subclasses add
 * disk space or data path texts.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class InspectionItem
    {
        /// <summary>
        /// key from the static text
        /// </summary>
        public string Key { get; set; }

        public InspectionItemSuccess Success { get; set; }

        public InspectionItemFailed Failed { get; set; }
    }
}
