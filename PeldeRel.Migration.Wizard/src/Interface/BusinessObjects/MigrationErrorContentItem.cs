/*
 * Holds the text for one MigrationErrorType and the texts of its details window. In XML, Key is an
 * element with ErrorReason and ChangeReason children.
 */
using System.Xml.Serialization;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class MigrationErrorContentItem
    {
        public MigrationErrorType Key { get; set; }

        public string Text { get; set; }
        
        public MigrationErrorDetailsContentItem Details { get; set; }
    }
}
