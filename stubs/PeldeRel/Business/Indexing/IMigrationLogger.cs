// Stand-in for the new DMS: the migration log of the business layer (per-document results of a migration run:
// the error list and the change list, kept as files below the import path).
namespace PeldeRel.Business.Indexing
{
    using System.Collections.Generic;
    using PeldeRel.Business;

    public interface IMigrationLogger
    {
        string ImportPath { get; set; }

        string LogErrorFileName { get; }

        string LogChangedFileName { get; }

        List<MigrationLog> DocumentErrorList { get; }

        List<MigrationLog> DocumentErrorListTemp { get; }

        List<MigrationLog> DocumentChangedList { get; }

        void InitialReadLists();

        void ReadListsFromFile();

        List<MigrationLog> GetDocumentChangedListFilteredForUi();

        void CreateAndInsertNewErrorLog(EnumFehlerNummer fehlerNummer, string fehlerText, XmlDocument xmlDocument);

        void CreateAndInsertNewErrorLogRange(EnumFehlerNummer fehlerNummer, string fehlerText, IReadOnlyList<XmlDocument> xmlDocuments);

        void InsertInErrorLogList(List<MigrationLog> migrationLogs);

        void RemoveFromErrorList(MigrationLog migrationLog);

        void InsertErrorLogInErrorLogTemp(MigrationLog migrationLog);

        void ClearErrorListTemp();

        List<MigrationLog> ReadList(string xml);

        void ImportErrorLogFromPaket(int paketNr);

        void ImportChangeLogFromPaket(int paketNr);

        void CommitLogging();

        void ResetToStandardSettings();
    }
}
