/*
 * Steps reported during the migration, numbered in declaration order from None as 0 to
 * ImportUnternehmen as 22. Declaration order fixes the values, and by itself says nothing about
 * the order the steps run in.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public enum MigrationProgressState
    {
        None,
        ImportAblagerahmenplan,
        ImportKnigge,
        DeleteAblagerahmenplan,
        ImportMandanten,
        ExportMandanten,
        ExportBenutzer,
        ExportLoeschtabelle,
        ImportLoeschtabelle,
        ExportDatenqualitaet,
        ImportDatenqualitaet,
        StarteNachtrafo,
        StarteMigrationDokumente,
        StarteMigrationBelege,
        StarteMigrationKammer,
        ExportMetadaten,
        ExportDateien,
        ImportDokumente,
        ImportBelege,
        ImportKammer,
        ImportGlobalImportDirectorySettings,
        StarteMigrationUnternehmen,
        ImportUnternehmen,
        // The engine's read-only adapter (after activation) follows no run.
        Undetermined = None, ReadOnlyMode = None,
        // Steps the engine gives (new values at the end).
        ExportDocumentLinks, ExportArpFromDocuments, ExportBuchungsvorschlaege
    }
}
