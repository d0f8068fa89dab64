/*
 * Lists the kinds of ACL entry with explicit numbers, so reordering the members leaves each value
 * unchanged.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public enum AclEntryType
    {
        Akte = 0,
        Mandant = 1,
        Mandantengruppe = 2,
        Bereich = 3,
        Ordner = 4,
        Register = 5,
        Dokument = 6,
        Unternehmen = 7,
    }
}
