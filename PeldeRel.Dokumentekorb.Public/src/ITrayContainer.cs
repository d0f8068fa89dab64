// The document tray's public contract (project's own), written from its callers: the PEA and Fred automation clients (101, 003, 039, 122) and the tray plug-in (002, 133).
namespace PeldeRel.Dokumentekorb.Public
{
    using System.Collections.Generic;

    /// <summary>A container (Vorgang) of tray documents, indexed and analysed as one.</summary>
    public interface ITrayContainer
    {
        IList<ITrayDocument> Documents { get; }

        string IndexData { get; set; }

        string AnalyzerData { get; set; }

        /// <summary>Id of the container's full text in the tray database; negative when there is none.</summary>
        int FulltextId { get; set; }
    }
}
