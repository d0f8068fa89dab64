// The export wizard's own copy of 028's MigrationErrorContentItem (each wizard builds with its own business objects).
/*
 * Holds the text for one MigrationErrorType and the texts of its details window. In XML, Key is an
 * element with ErrorReason and ChangeReason children.
 */
using System.Xml.Serialization;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class MigrationErrorContentItem
    {
        public MigrationErrorType Key { get; set; }

        public string Text { get; set; }
        
        public MigrationErrorDetailsContentItem Details { get; set; }
    }
}
