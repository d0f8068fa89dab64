/*
 * Diagnostics contract. One call hands over a callback that receives metadata as a string
 * dictionary; the other shows metadata for a named application, document and source.
 */
using System;
using System.Collections.Generic;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.Diagnostics
{
    public interface IOiDocumentMetadataVisualizer
    {
        void RequestDocumentMetadata(Action<IDictionary<string, string>> metadataRequestor);
        void ShowDocumentMetadata(string applicationName, string documentName, string metadataSource);
    }
}
