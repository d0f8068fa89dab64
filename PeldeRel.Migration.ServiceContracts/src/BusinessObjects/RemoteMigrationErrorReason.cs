namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    /// <summary>
    /// reason for error during migration
    /// </summary>
    public enum RemoteMigrationErrorReason
    {
        /// <summary>
        /// No reason specified
        /// </summary>
        None,

        /// <summary>
        /// No revisions available
        /// </summary>
        NoRevisions,

        /// <summary>
        /// Could not find correspondence partner data
        /// </summary>
        CorrespondencePartnerNotFound,

        /// <summary>
        /// Validation of the dms specific backup xml failed
        /// </summary>
        ValidationFailed,

        /// <summary>
        /// Some file converter plugin failed.
        /// </summary>
        FileNotFound,

        /// <summary>
        /// Check if there is a change in an attribute value
        /// </summary>
        ChangedAttribute,

        /// <summary>
        /// ACL rights could not be migrated for some document.
        /// </summary>
        MissingAclRights,

        /// <summary>
        /// XML transformation failed
        /// </summary>
        XmlTransformationFailed,

        /// <summary>
        /// An unknown Error occured.
        /// </summary>
        ErrorBlackmarkerExists,

        /// <summary>
        /// Can not read current revision id, also no other revision found
        /// </summary>
        CanNotReadAnyRevision,

        /// <summary>
        /// Invalid domain in BackupXmlRemoteDataSource
        /// </summary>
        InvalidDomain,

        /// <summary>
        /// Some plugin failed after exporting document to zip.
        /// </summary>
        PackageFailure,

        /// <summary>
        /// Unknown reason (exception)
        /// Tritt auf, wenn keine regulären RunTimeEventInfo im OI notiert sind, aber dennoch die Migration anhält.
        /// Kann unterschiedliche Ursachen haben.
        /// </summary>
        Unknown,

        /// <summary>
        /// Mandant 0 in OI liegt mit Status = 8 vor. Dokumente werden zurückgestellt.
        /// </summary>
        Mandant0OIProblem,

        /// <summary>
        /// During OE Migration, the timeout set in the Timeout Guard Configuration was over.
        /// </summary>
        TimeoutOver,

        /// <summary>
        /// Mail Retrieve failed.
        /// </summary>
        MailRetrieveFailed,

        /// <summary>
        /// ReadingStructureElementsFailed
        /// </summary>
        ReadingStructureElementsFailed,

        // The migration log's other reasons (the DMS's EnumFehlerNummer, as 031, 055 and 068 log them) under the reason
        // they are.
        DokumentNichtMigriert = Unknown,
        Id12 = Unknown,
        KeineMitDefektenRevisionen = CanNotReadAnyRevision,
        KeineStrukturKnoten = ReadingStructureElementsFailed,
        MailWiederhergestelltNichtErfolgreich = MailRetrieveFailed,
        Master_fehlerhaft = Unknown,
        MissingDocumentFound = Unknown,
        SeminarNotFound = Unknown,
        TimeOutBeimExportieren = TimeoutOver,
        UdidNichtGefundenOderFehlendeAclRechte = MissingAclRights,
        VeranstaltungNotFound = Unknown,
        XsltTransformationFehlgeschlagen = XmlTransformationFailed,
        kein_Master_vorhanden = Unknown,
    }
}
