namespace PeldeRel.Migration.ServiceContracts
{
    /// <summary>
    /// Die Zustände der Prüfung der Anforderungen.
    /// </summary>
    public enum RemoteRequirementsState
    {
        /// <summary>
        /// Die Prüfung der Anforderungen ist beendet.
        /// </summary>
        Finished = 0,

        /// <summary>
        /// Die Prüfung der Anforderungen wird gestartet.
        /// </summary>
        Starting = 1,

        /// <summary>
        /// Die Prüfung nach einem neuen Datenpfad läuft.
        /// </summary>
        CheckForNewDataPath = 2,
 
        /// <summary>
        /// Die Prüfung der Datenqualität läuft.
        /// </summary>
        CheckDataQuality = 3,

        /// <summary>
        /// Die Prüfung, ob das Datenpfadverzeichnis leer ist, läuft.
        /// </summary>
        CheckDataPathIsEmpty = 4,

        /// <summary>
        /// Die Prüfungen auf Dokorg läuft.
        /// </summary>
        CheckDokorgIsStarted = 5,

        /// <summary>
        /// Die Prüfung der DMS Klassik Version läuft.
        /// </summary>
        CheckDmsClassicVersion = 6,

        /// <summary>
        /// Die Prüfung der DMS Klassik ACL Rechte läuft.
        /// </summary>
        CheckAclRights = 7,

        /// <summary>
        /// Die Prüfung der DMS Klassik Bereiche läuft.
        /// </summary>
        CheckAreasDmsClassic = 8,

        /// <summary>
        /// Die Prüfung, ob der Benutzer DMS Klassik Adminrechte besitzt, läuft.
        /// </summary>
        CheckUserHasAdminRights = 9,

        /// <summary>
        /// Die Prüfung auf fehlerhafte Medien läuft.
        /// </summary>
        CheckDefectMedias = 10,

        /// <summary>
        /// Die Prüfung auf Festplattenkapazität läuft.
        /// </summary>
        CheckDiskSpace = 11,

        /// <summary>
        /// Die Abfrage auf die Gruppen der DMSKlassik läuft.
        /// </summary>
        GetGroups = 12,

        /// <summary>
        /// Die Abfrage auf die ACL Rules der DMSKlassik läuft.
        /// </summary>
        GetAclRules = 13,

        /// <summary>
        /// Die Prüfung der Document ACL, ob ACL-Regeln gesetzt sind, läuft.
        /// </summary>
        CheckDocumentAcls = 14,

        /// <summary>
        /// Prüfung des Systemweite importpfad (SystemWideImportPathValue).
        /// </summary>
        CheckSystemWideImportPath = 15,

        /// <summary>
        /// Prüfung ob Mandanten verknüpft sind.
        /// </summary>
        CheckUserSynchronized = 16,

        /// <summary>
        /// Prüfung Windows-Dienst läuft als Administrator.
        /// </summary>
        CheckIsBrvHauptadmin = 17,

        /// <summary>
        /// Prüft, ob der Ablagerahmenplan übernommen wird.
        /// </summary>
        TransferArp = 18,

        /// <summary>
        /// Prüft ob Mails im Dokument-Archiv vorhanden sind
        /// </summary>
        CheckMailDokIdInArchive = 19,

        /// <summary>
        /// Prüft, ob Exchange installiert ist und Archiv-Version passt
        /// </summary>
        CheckEmaVersion = 20,

        /// <summary>
        /// Prüft Veraccess Service läuft
        /// </summary>
        CheckMailRetrieveService = 21,

        /// <summary>
        /// Prüft, ob Dokumente als mit Akte markiert sind
        /// </summary>
        CheckDocumentsWithAkten = 22,

        /// <summary>
        /// Prüft, ob es Klassische Bereiche ohne Bezeichnung gibt
        /// </summary>
        CheckAreasDmsClassicCount = 23,

        /// <summary>
        /// Prüft, ob es Nirvana Dokumente gibt noch  gibt
        /// </summary>
        CheckNirvanaDocuments = 24,

        /// <summary>
        /// Prüft, ob es BO Bereiche mit BV Tabelle gibt
        /// </summary>
        CheckBoAreasDmsClassic = 25,

        // The engine (055) names these states so; joined here (a name = an existing value is the same state): Ok (at
        // start-up) and None (after a single inspection) are a check that is not running, as Finished; Running as Starting.
        None = Finished,
        Ok = Finished,
        Running = Starting,
        Relocating = 29,
        AtConfig = 30,
        AtArchive = 31,
        AtDataTransferWizard = 32,
        AclGroupsUnknown = 33,
        AclRulesUnknown = 34,
        AreasDmsClassic = 35,
        BoAreaDmsClassicIncorrect = 36,
        BrvHauptadmin = 37,
        DmsClassicAdminRights = 38,
        DmsVersion = 39,
        DocuAclsUnknown = 40,
        DoxSync = 41,
        HasDocumentsWithAkte = 42,
        HasEnoughDiskSpace = 43,
        HasMediaAccess = 44,
        IsArchivePropertyMaildocIdAvailable = 45,
        IsMailActive = 46,
        IsMailRetrieveServiceAccessible = 47,
        MaxAreasViolation = 48,
        MissingAclRights = 49,
        NirvanaDocumentsFound = 50,
        SystemWideImportPath = 51,
    }
}
