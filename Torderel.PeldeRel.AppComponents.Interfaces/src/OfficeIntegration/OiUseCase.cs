/*
 * Use cases an Office host can run, each tagged with a German display text through the UseCase
 * attribute. These texts match the constants in UseCaseName, so a change to one must be made to
 * the other as well.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.MetaData;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration
{
    public enum
        OiUseCase
    {
        [UseCase("unbekannter PELDEREL-Ablauf")]
        None,

        [UseCase("Dokument aus PELDEREL öffnen")]
        Query,

        [UseCase("Dokument in PELDEREL archivieren")]
        Archive,

        [UseCase("Dokument neu in PELDEREL archivieren")]
        ArchiveNew,

        [UseCase("Dokument an PELDEREL Dokument anhängen")]
        AddToDocument,

        [UseCase("Dokument aus PELDEREL einfügen")]
        InsertLink,

        [UseCase("Dokument schließen")]
        DocumentBeforeClose,

        [UseCase("Dokument speichern")]
        DocumentBeforeSave,

        [UseCase("Dokument öffnen")]
        DocumentOpen,

        /// <summary>
        /// InitialFiling and Filing carry the same text as Archive, so the display text alone
        /// cannot tell these three apart.
        /// </summary>
        [UseCase("Dokument in PELDEREL archivieren")]
        InitialFiling,

        [UseCase("Dokument in PELDEREL archivieren")]
        Filing,

        [UseCase("Ausgewählte Dokumente in PELDEREL archivieren")]
        ArchiveSelected,

        [UseCase("Dokument schließen im Anwalts-Kontext")]
        DocumentBeforeCloseInLawyerContext,
    }
}
