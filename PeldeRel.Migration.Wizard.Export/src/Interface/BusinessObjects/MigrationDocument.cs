// The export wizard's own copy of 028's MigrationDocument (each wizard builds with its own business objects).
/*
 * Identifies a document to migrate by an identifier and its classic GUID and id, with the chosen
 * MigrationAction and an excluded flag. MigrationError extends it.
 */
using System;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class MigrationDocument
    {
        public string Identifier { get; set; }

        public Guid DocumentGuidClassic { get; set; }

        public int DocumentIdClassic { get; set; }

        public MigrationAction Action { get; set; }

        public bool IsExcluded { get; set; }
    }
}
