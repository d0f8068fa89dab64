// Stand-in for the new DMS: why the migration changed a document (the change-log entries of the migration log). None
// (an error entry) and the names the migration service's RemoteMigrationErrorChangeReason has come first: the service
// converts the reason by name.
namespace PeldeRel.Business.Indexing
{
    public enum EnumAenderungsNummer
    {
        None,
        AnnotationNichtUebernommen,
        RevisionNichtUebernommen,
        RevisionNichtUebernommenAltRevision,
        KenntnisnehmerNichtUebernommen,
        PersonalnummerNichtUebernommen,
        DokumentLinkNichtUebernommen,
        StrukturElementNichtUebernommen,
        StempelNichtUebernommen,
        EigenschaftGeaendert,
        OrdnerNichtUebernommen,
        RegisterNichtUebernommen,
        KniggeNichtUebernommen,
        JahrGeaendert,
        ArbeitnehmerNichtUebernommen,
        MonatGeaendert,
        DokumentStatusGeaendert,
        WiedervorlageNichtUebernommen,
        BemerkungGekuerzt,
        StrukturElementNichtExportiert,
        StrukturElementNichtExportiertAltRevision,
        VolltextAutoAktionenNichtErstellt,
        DokumentInBereichMandantUebernommen,
        DokumentInBereichAktenUebernommen,
        FristNichtUebernommen,
        VorgangsmappenLinkNichtUebernommen,
        PersonNichtUebernommen,
        SeminarNichtUebernommen,
        EreignisNichtUebernommen,
        AktenzeichenNichtUebernommen,
        FundstelleNichtUebernommen,
        AkteFehlt,
        Benutzerdefiniert,
        DokuZuordnungGeaendert,
        IdxBemerkungAufAnlageGekuerzt,
        NeuesteRevisionNichtUebernommen,
        TeilakteFehlt,
        TorderelDokumentenartUpdate,
        VORGANGSMAPPE_KENNUNG_VERLOREN,
    }
}
