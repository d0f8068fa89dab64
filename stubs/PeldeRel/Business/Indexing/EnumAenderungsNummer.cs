// Stand-in for the new DMS: why the migration changed a document (the change-log entries of the migration log).
namespace PeldeRel.Business.Indexing
{
    public enum EnumAenderungsNummer
    {
        AkteFehlt,
        Benutzerdefiniert,
        DokuZuordnungGeaendert,
        IdxBemerkungAufAnlageGekuerzt,
        NeuesteRevisionNichtUebernommen,
        RevisionNichtUebernommen,
        TeilakteFehlt,
        TorderelDokumentenartUpdate,
        VORGANGSMAPPE_KENNUNG_VERLOREN,
    }
}
