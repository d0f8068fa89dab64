// Stand-in for the new DMS: why a document failed to migrate (the error entries of the migration log). The first
// names match the migration service's RemoteMigrationErrorReason, which they are converted to by name.
namespace PeldeRel.Business.Indexing
{
    public enum EnumFehlerNummer
    {
        None,
        NoRevisions,
        CorrespondencePartnerNotFound,
        ValidationFailed,
        FileNotFound,
        ChangedAttribute,
        MissingAclRights,
        XmlTransformationFailed,
        ErrorBlackmarkerExists,
        CanNotReadAnyRevision,
        InvalidDomain,
        PackageFailure,
        Unknown,
        Mandant0OIProblem,
        TimeoutOver,
        MailRetrieveFailed,
        ReadingStructureElementsFailed,
        DokumentNichtMigriert,
        Id12,
        KeineMitDefektenRevisionen,
        KeineStrukturKnoten,
        MailWiederhergestelltNichtErfolgreich,
        Master_fehlerhaft,
        MissingDocumentFound,
        SeminarNotFound,
        TimeOutBeimExportieren,
        UdidNichtGefundenOderFehlendeAclRechte,
        VeranstaltungNotFound,
        XsltTransformationFehlgeschlagen,
        kein_Master_vorhanden,
    }
}
