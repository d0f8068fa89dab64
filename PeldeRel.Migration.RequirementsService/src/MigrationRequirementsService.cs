/*
 * Exposes the migration readiness checks as a service and forwards every query and action,
 * unchanged, to a migration requirements work item. The injected WorkItem is kept so that, on
 * first use, the work item manager is taken from its services and asked for the work item that
 * belongs to that WorkItem. Both results are cached in fields and reused by all later calls. No
 * call order is needed, because whichever method runs first triggers that lookup. Shutdown is the
 * one member that bypasses the work item and asks the WorkItem's services for a host closing
 * service instead.
 */
using System.Collections.Generic;
using PeldeRel.Base.Interface.Business.Licensing;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.RequirementsService
{
    /// <summary>
    /// Registers the class under IMigrationRequirementsService, so callers that resolve that
    /// contract reach this forwarding layer rather than the work item itself.
    /// </summary>
    [Service( typeof( IMigrationRequirementsService ) )]
    public class MigrationRequirementsService : IMigrationRequirementsService, IMigrationRequirementsWorkItem
    {
        /// <summary>
        /// Scope from which both the work item manager and the host closing service are resolved;
        /// it is set once by the constructor and never replaced.
        /// </summary>
        private readonly WorkItem _workItem;

        /// <summary>
        /// Marks the constructor the object builder uses; the WorkItem argument is supplied as a
        /// service dependency rather than created here.
        /// </summary>
        [InjectionConstructor]
        public MigrationRequirementsService( [ServiceDependency] WorkItem workItem )
        {
            _workItem = workItem;
        }

        #region private member
        /// <summary>
        /// Caches filled on first access by the two properties below; both stay null until then.
        /// </summary>
        private IWorkItemManager _workItemManager;
        private IMigrationRequirementsWorkItem _migrationRequirementsWorkItem;

        private IWorkItemManager WorkItemManager
        {
            get
            {
                // Looks the manager up in the WorkItem's services only while the field is still
                // null, then stores it so later reads skip the lookup.
                return _workItemManager ?? (_workItemManager = _workItem.Services.Get<IWorkItemManager>( true ));
            }
        }

        private IMigrationRequirementsWorkItem MigrationRequirementsWorkItem
        {
            get
            {
                // Reads WorkItemManager, so the first access also resolves the manager. The work
                // item is requested for _workItem and cached, so every forwarding method below
                // shares the same instance.
                return _migrationRequirementsWorkItem ?? (_migrationRequirementsWorkItem = WorkItemManager.GetWorkItem<IMigrationRequirementsWorkItem>( _workItem ));
            }
        }
        #endregion

        /// <summary>
        /// Liefert die noch fehlenden AclRechte.
        /// </summary>
        public List<MissingAclRightsEntry> GetMissingAclRights()
        {
            // Like every query here, returns exactly what the work item returns, without copying
            // or filtering the list.
            return MigrationRequirementsWorkItem.GetMissingAclRights();
        }

        /// <summary>
        /// Liefert alle Ds-Classic Rechte
        /// </summary>
        public List<AclRuleEntry> GetAclRules( bool isArpImported )
        {
            // isArpImported is passed through untouched; how it changes the returned rules is
            // decided by the work item.
            return MigrationRequirementsWorkItem.GetAclRules( isArpImported );
        }

        /// <summary>
        /// Liefert alle Gruppen
        /// </summary>
        public List<GroupMember> GetGroupMembers()
        {
            return MigrationRequirementsWorkItem.GetGroupMembers();
        }

        /// <summary>
        /// Returns nothing, so any outcome of the check can only be read through the work item's
        /// other queries.
        /// </summary>
        public void StartCheckDocuAcls()
        {
            MigrationRequirementsWorkItem.StartCheckDocuAcls();
        }

        /// <summary>
        /// Liefert das Laufwerk für den Dms-System-Ordner
        /// </summary>
        public string GetDiskName()
        {
            return MigrationRequirementsWorkItem.GetDiskName();
        }

        /// <summary>
        /// Liefert den benötigten Platz in Byte für das Dokumenten-Verzeichnis
        /// </summary>
        /// <param name="diskSpaceFactorMedias">Faktor für Scans in Medien-Verzeichnis relativ zur Dokumentenablage.</param>
        public double GetRequiredDiskSpace( double diskSpaceFactorMedias )
        {
            // The factor is forwarded as given. The result is a double, while the available-space
            // methods return long, so callers that compare the two mix the types.
            return MigrationRequirementsWorkItem.GetRequiredDiskSpace( diskSpaceFactorMedias );
        }

        /// <summary>
        /// Liefert den verfügbaren Platz in Byte auf dem Laufwerk, falls Daten per DMS Anywhere importiert werden würden.
        /// </summary>
        public long GetAvailableDiskSpaceAfterMigration( double diskSpaceFactorMedias )
        {
            // Receives the same media factor as GetRequiredDiskSpace, so the required and the
            // remaining figures each depend on the value the caller passes to that call.
            return MigrationRequirementsWorkItem.GetAvailableDiskSpaceAfterMigration( diskSpaceFactorMedias );
        }

        /// <summary>
        /// Liefert den verfügbaren Platz in Byte auf dem Laufwerk, falls Daten per DMS Classic importiert würden.
        /// </summary>
        public long GetAvailableDiskSpaceBeforeMigration()
        {
            // Takes no factor, unlike the after-migration figure, so its result does not depend on
            // the media scans.
            return MigrationRequirementsWorkItem.GetAvailableDiskSpaceBeforeMigration();
        }

        /// <summary>
        /// Liefert die Gesamt-Größe in Byte des Laufwerks zurück
        /// </summary>
        public long GetTotalDiskSpace()
        {
            return MigrationRequirementsWorkItem.GetTotalDiskSpace();
        }

        /// <summary>
        /// Prüft integrität der Daten im Mediaverzeichnis
        /// </summary>
        public List<string> GetDefectMedias()
        {
            return MigrationRequirementsWorkItem.GetDefectMedias();
        }

        /// <summary>
        /// Prüft, ob das Zielsystem die richtige Minimalversion von DMS Anywhere besitzt
        /// </summary>
        public bool IsValidDmsClassicVersion()
        {
            return MigrationRequirementsWorkItem.IsValidDmsClassicVersion();
        }

        /// <summary>
        /// Prüft, ob die Ausführung unter Administratorenrechten läuft.
        /// </summary>
        public bool HasAdminRights()
        {
            return MigrationRequirementsWorkItem.HasAdminRights();
        }

        /// <summary>
        /// Liefert die Areas des DMS-Classic
        /// </summary>
        public List<RemoteAreaClassic> GetAreasDmsClassic()
        {
            return MigrationRequirementsWorkItem.GetAreasDmsClassic();
        }

        /// <summary>
        /// Prüft, ob alle aktiven Benutzer aus Rechte-Studio in den Anwender-Bereich synchronisiert wurden.
        /// </summary>
        public bool IsUserSynchronized()
        {
            return MigrationRequirementsWorkItem.IsUserSynchronized();
        }

        /// <summary>
        /// Prüft, ob Anwalt installiert ist
        /// </summary>
        public bool IsAnwaltInstalled()
        {
            return MigrationRequirementsWorkItem.IsAnwaltInstalled();
        }

        /// <summary>
        /// Unlike IsAnwaltInstalled, returns a LicenseState rather than a bool; the value comes
        /// straight from the work item.
        /// </summary>
        public LicenseState CheckAnwaltLicense()
        {
            return MigrationRequirementsWorkItem.CheckAnwaltLicense();
        }

        /// <summary>
        /// Prüft, ob Dokumente zugeordnet wurden (Akte gleich gesetzt wurde)
        /// </summary>
        public bool CheckDocumentsWithAkte()
        {
            return MigrationRequirementsWorkItem.CheckDocumentsWithAkte();
        }

        /// <summary>
        /// Liest den Pfad aus Programmgruppe AnwaltReg in DB
        /// </summary>
        public string ReadSystemWideImportPath()
        {
            return MigrationRequirementsWorkItem.ReadSystemWideImportPath();
        }

        /// <summary>
        /// Prüft ob der Benutzer (aus dem sich das Migration-Tool angemeldet hat) Berechtigungsrollen-Verantwortlicher ist
        /// </summary>
        public bool IsBrvHauptadmin()
        {
            return MigrationRequirementsWorkItem.IsBrvHauptadmin();
        }

        /// <summary>
        /// Does not go through the work item; the closing service comes straight from the
        /// WorkItem's services, so a call neither resolves nor caches the work item.
        /// </summary>
        public void Shutdown()
        {
            //Beende den Prozess
            var hostingService = _workItem.Services.Get<IHostApplicationClosingService>(true);
            // The null-conditional call means nothing is closed when the lookup yields null
            // instead of a service.
            hostingService?.CloseHostingProcess();
        }

        /// <summary>
        /// Prüft ob wenigstens ein mit IMailDokID klassifiziertes Dokument in einem Elex-Archiv gefunden wird.
        /// </summary>
        public bool HasMailDokIdInArchive()
        {
            return MigrationRequirementsWorkItem.HasMailDokIdInArchive();
        }

        /// <summary>
        /// Prüft ob DMS-EA Version 3.3.33.0 oder höher installiert ist
        /// </summary>
        public bool IsValidEmaVersion()
        {
            return MigrationRequirementsWorkItem.IsValidEmaVersion();
        }

        /// <summary>
        /// Prüft ob der MailRetrieveService (Port 27122) erreichbar ist
        /// </summary>
        public bool IsMailRetrieveServiceAccessible()
        {
            return MigrationRequirementsWorkItem.IsMailRetrieveServiceAccessible();
        }

        /// <summary>
        /// Liefert die Anzahl der Areas des DMS-Classic
        /// </summary>
        public int GetAreasDmsClassicCount()
        {
            return MigrationRequirementsWorkItem.GetAreasDmsClassicCount();
        }

        /// <summary>
        /// Liefert den Index der durch den Benutzer im Rechtestudio für die DMS SCHNITTSTELLE RA Area ausgewählt wurde
        /// </summary>
        public int GetRaAreaDmsClassic()
        {
            return MigrationRequirementsWorkItem.GetRaAreaDmsClassic();
        }

        /// <summary>
        /// Speichert die im Engineadmin ausgewählten RemoteService-Daten mit der ausgewählten Service-Anlage-Art in der ServiceMode-Tabelle
        /// </summary>
        public void SaveServiceMode(RemoteServiceMode remoteServiceMode)
        {
            // Writes through the work item; GetServiceMode below reads the stored data back
            // through the same cached instance.
            MigrationRequirementsWorkItem.SaveServiceMode(remoteServiceMode);
        }

        /// <summary>
        /// Liefert die im Engineadmin ausgewählten RemoteService-Daten und die ausgewählten Service-Anlage-Art aus der ServiceMode-Tabelle
        /// </summary>
        public RemoteServiceMode GetServiceMode()
        {
            return MigrationRequirementsWorkItem.GetServiceMode();
        }

        /// <summary>
        /// Repariert defekte (nirwana) Dokumente
        /// </summary>
        public void FixNirvanaDocuments()
        {
            // Unlike most members here, which only report, this call changes the stored documents.
            MigrationRequirementsWorkItem.FixNirvanaDocuments();
        }
    }
}
