namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// change reason in an error entry of the data exchange log.
    /// </summary>
    public enum RemoteMigrationErrorChangeReason
    {
        /// <summary>
        /// Kein Grund gesetzt.
        /// </summary>
        None,

        /// <summary>
        /// $migrationerror$/AnnotationNichtUebernommen
        /// </summary>
        AnnotationNichtUebernommen,

        /// <summary>
        /// $migrationerror$/RevisionNichtUebernommen
        /// </summary>
        RevisionNichtUebernommen,

        /// <summary>
        /// $migrationerror$/RevisionNichtUebernommenAltRevision
        /// </summary>
        RevisionNichtUebernommenAltRevision,

        /// <summary>
        /// $migrationerror$/KenntnisnehmerNichtUebernommen
        /// </summary>
        KenntnisnehmerNichtUebernommen,

        /// <summary>
        /// $migrationerror$/PersonalnummerNichtUebernommen
        /// </summary>
        PersonalnummerNichtUebernommen,

        /// <summary>
        /// $migrationerror$/DokumentLinkNichtUebernommen
        /// </summary>
        DokumentLinkNichtUebernommen,

        /// <summary>
        /// $migrationerror$/StrukturElementNichtUebernommen
        /// </summary>
        StrukturElementNichtUebernommen,

        /// <summary>
        /// $migrationerror$/StempelNichtUebernommen
        /// </summary>
        StempelNichtUebernommen,

        /// <summary>
        /// $migrationerror$/EigenschaftGeaendert
        /// </summary>
        EigenschaftGeaendert,

        /// <summary>
        /// $migrationerror$/OrdnerNichtUebernommen
        /// </summary>
        OrdnerNichtUebernommen,

        /// <summary>
        /// $migrationerror$/RegisterNichtUebernommen
        /// </summary>
        RegisterNichtUebernommen,

        /// <summary>
        /// $migrationerror$/KniggeNichtUebernommen
        /// </summary>
        KniggeNichtUebernommen,

        /// <summary>
        /// $migrationerror$/JahrGeaendert
        /// </summary>
        JahrGeaendert,

        /// <summary>
        /// $migrationerror$/ArbeitnehmerNichtUebernommen
        /// </summary>
        ArbeitnehmerNichtUebernommen,

        /// <summary>
        /// $migrationerror$/MonatGeaendert
        /// </summary>
        MonatGeaendert,

        /// <summary>
        /// $migrationerror$/DokumentStatusGeaendert
        /// </summary>
        DokumentStatusGeaendert,

        /// <summary>
        /// $migrationerror$/WiedervorlageNichtUebernommen
        /// </summary>
        WiedervorlageNichtUebernommen,

        /// <summary>
        /// $migrationerror$/BemerkungGekuerzt
        /// </summary>
        BemerkungGekuerzt,

        /// <summary>
        /// $migrationerror$/StrukturElementNichtExportiert
        /// </summary>
        StrukturElementNichtExportiert,

        /// <summary>
        /// $migrationerror$/StrukturElementNichtExportiertAltRevision
        /// </summary>
        StrukturElementNichtExportiertAltRevision,

        /// <summary>
        /// $migrationerror$/VolltextAutoAktionenNichtErstellt
        /// </summary>
        VolltextAutoAktionenNichtErstellt,

        /// <summary>
        /// $migrationerror$/DokumentInBereichMandantUebernommen
        /// </summary>
        DokumentInBereichMandantUebernommen,

        /// <summary>
        /// $migrationerror$/DokumentInBereichAktenUebernommen
        /// </summary>
        DokumentInBereichAktenUebernommen,

        /// <summary>
        /// $migrationerror$/FristNichtUebernommen
        /// </summary>
        FristNichtUebernommen,

        /// <summary>
        /// $migrationerror$/VorgangsmappenLinkNichtUebernommen
        /// </summary>
        VorgangsmappenLinkNichtUebernommen,

        /// <summary>
        /// $migrationerror$/PersonNichtUebernommen
        /// </summary>
        PersonNichtUebernommen,

        /// <summary>
        /// $migrationerror$/SeminarNichtUebernommen
        /// </summary>
        SeminarNichtUebernommen,

        /// <summary>
        /// $migrationerror$/EreignisNichtUebernommen
        /// </summary>
        EreignisNichtUebernommen,

        /// <summary>
        /// $migrationerror$/AktenzeichenNichtUebernommen
        /// </summary>
        AktenzeichenNichtUebernommen,

        /// <summary>
        /// $migrationerror$/FundstelleNichtUebernommen
        /// </summary>
        FundstelleNichtUebernommen,

        /// <summary>
        /// $migrationerror$/AkteFehlt
        /// </summary>
        AkteFehlt,

        /// <summary>
        /// $migrationerror$/TeilakteFehlt
        /// </summary>
        TeilakteFehlt,

        /// <summary>
        /// $migrationerror$/DokuZuordnungGeaendert
        /// </summary>
        DokuZuordnungGeaendert,

        /// <summary>
        /// $migrationerror$/NeuesteRevisionNichtUebernommen
        /// </summary>
        NeuesteRevisionNichtUebernommen,

        /// <summary>
        /// $migrationerror$/VORGANGSMAPPE_KENNUNG_VERLOREN
        /// </summary>
        VORGANGSMAPPE_KENNUNG_VERLOREN
    }
}
