/*
 * Identifies one classic repository document by GUID and integer id, with its modify date and
 * short archive number.
 */
using System;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class DmsClassicRepositoryEntry
    {
        public Guid UniqueDokId { get; set; }
        public int DocumentId { get; set; }
        public DateTime ModifyDate { get; set; }
        public short Archive { get; set; }
    }
}
