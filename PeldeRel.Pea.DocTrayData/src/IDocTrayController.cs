/*
 * Defines the operations for storing and reading tray documents, containers, analysis results and
 * OCR full text; each call names its database through DataPathInformation and identifies documents
 * by Guid.
 */
using System;
using PeldeRel.Recognition.ServiceContracts.BusinessObjects;

namespace PeldeRel.Pea.DocTrayData
{
    public interface IDocTrayController
    {
        byte[] LoadDocument(DataPathInformation dataPathInformation, Guid documentGuid);

        bool StoreNewDocument(DataPathInformation dataPathInformation, DocumentMetaData documentMetaData,
                              DocumentInput documentInput, DateTime documentCreationTime, int? containerId,
                              string analyseResult);

        /// <summary>
        /// Returns the new container's id, or null when storing fails.
        /// </summary>
        int? StoreNewContainer(DataPathInformation dataPathInformation, string fileName, string userId);

        bool UpdateAnalyseResultByGuid(DataPathInformation dataPathInformation, Guid documentGuid, string analyseResult);

        bool UpdateFulltextByGuid(DataPathInformation dataPathInformation, DocumentMetaData documentMetaData,
                                  OcrResult ocrResult);
        }
}
