// The document tray's public contract (project's own), written from its callers: the PEA and Fred automation clients (101, 003, 039, 122) and the tray plug-in (002, 133).
namespace PeldeRel.Dokumentekorb.Public.Business
{
    using System;

    /// <summary>What the automations may change in the tray database: analyser data and full texts of documents and containers.</summary>
    public interface IPublicTrayManager
    {
        void UpdateDocumentAnalyserData(Guid documentGuid, string analyserData);

        void UpdateContainerAnalyserData(ITrayContainer trayContainer);

        /// <summary>The full text stored under the id, or null.</summary>
        string GetFulltext(int fulltextId);

        void UpdateDocumentFulltext(ITrayDocument trayDocument, string fulltext);

        void DeleteFulltextFromDocument(ITrayDocument trayDocument);

        void DeleteFulltextFromContainer(ITrayContainer trayContainer);
    }
}
