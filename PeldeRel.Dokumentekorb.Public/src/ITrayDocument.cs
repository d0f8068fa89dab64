// The document tray's public contract (project's own), written from its callers: the PEA and Fred automation clients (101, 003, 039, 122) and the tray plug-in (002, 133).
namespace PeldeRel.Dokumentekorb.Public
{
    using System;

    /// <summary>A document in the tray: its file, its index data (XML of the filing mask) and its analyser data (XML of the recognition).</summary>
    public interface ITrayDocument
    {
        /// <summary>The tray database's row id.</summary>
        int Id { get; }

        /// <summary>The document's Guid; null until the file-system watcher or the analysis gives it one.</summary>
        Guid? Guid { get; set; }

        /// <summary>The container the document lies in, or null.</summary>
        ITrayContainer Container { get; }

        /// <summary>The file extension (".pdf", ".tif", ...).</summary>
        string Application { get; }

        string IndexData { get; set; }

        string AnalyzerData { get; set; }

        /// <summary>Id of the document's full text in the tray database; negative when there is none.</summary>
        int FulltextId { get; set; }

        /// <summary>State of the e-invoice check of the document.</summary>
        ZugferdStatus ZugferdStatus { get; set; }

        /// <summary>The e-invoice check's result (a DataContract-serialised OperationResult).</summary>
        string ZugferdResult { get; set; }

        /// <summary>The tray entry that shows this document.</summary>
        ITrayItem CorrespondingTrayItem { get; }

        /// <summary>The document's file in the tray's cache, or null.</summary>
        ICachedFile GetCachedFile();
    }
}
