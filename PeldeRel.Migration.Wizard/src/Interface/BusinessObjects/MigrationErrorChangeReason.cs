/*
 * Reasons recorded when a document was taken over with something changed or left out. Members get
 * values from 0 upward in declaration order, so inserting one in the middle shifts every later
 * value.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public enum MigrationErrorChangeReason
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
    
        /// <summary>
        /// The blank line does not restart numbering: DokumentInBereichMandantUebernommen is 22,
        /// FundstelleNichtUebernommen is 30; the reasons the classic export logs follow it.
        /// </summary>
        DokumentInBereichMandantUebernommen,
        DokumentInBereichAktenUebernommen,
        FristNichtUebernommen,
        VorgangsmappenLinkNichtUebernommen,
        PersonNichtUebernommen,
        SeminarNichtUebernommen,
        EreignisNichtUebernommen,
        AktenzeichenNichtUebernommen,
        FundstelleNichtUebernommen,
        AkteFehlt, TeilakteFehlt, DokuZuordnungGeaendert, NeuesteRevisionNichtUebernommen, VORGANGSMAPPE_KENNUNG_VERLOREN
    }
}
