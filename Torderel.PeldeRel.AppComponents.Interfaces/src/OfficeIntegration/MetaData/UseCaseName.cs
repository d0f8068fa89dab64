/*
 * String constants holding the same German display texts as the UseCase attributes on OiUseCase,
 * usable where a compile-time constant is needed, such as a switch label or an attribute argument.
 * Because they are const, their values are copied into calling assemblies at compile time, so a
 * changed text reaches callers only after they are rebuilt. InitialFiling and Filing have no
 * constants of their own; their text equals Archive.
 */
namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.MetaData
{
    public static class
        UseCaseName
    {
        public const string Query = "Dokument aus PELDEREL öffnen";
        public const string Archive = "Dokument in PELDEREL archivieren";
        public const string ArchiveNew = "Dokument neu in PELDEREL archivieren";
        public const string AddToDoc = "Dokument an PELDEREL Dokument anhängen";
        public const string InsertLink = "Dokument aus PELDEREL einfügen";
        public const string Unknwon = "unbekannter PELDEREL-Ablauf";
        public const string DocumentBeforeClose = "Dokument schließen";
        public const string DocumentBeforeSave = "Dokument speichern";
        public const string DocumentOpen = "Dokument öffnen";
        public const string ArchiveSelected = "Ausgewählte Dokumente in PELDEREL archivieren";
        public const string DocumentBeforeCloseInLawyerContext = "Dokument schließen im Anwalts-Kontext";
    }
}
