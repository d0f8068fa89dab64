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

        /// <summary>Adds an error entry to the error file of a packet (import\&lt;packet&gt;\), which the packet's
        /// export program writes while it runs.</summary>
        void CreateAndInsertNewErrorLogForPaket(int paketNr, EnumFehlerNummer fehlerNummer, string fehlerText, XmlDocument xmlDocument);

        /// <summary>Adds a change entry to the change file of a packet.</summary>
        void CreateAndInsertNewChangedLogForPaket(int paketNr, EnumAenderungsNummer aenderungsNummer, string text, XmlDocument xmlDocument);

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
