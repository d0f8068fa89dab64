/*
 * Wraps one index record for the viewer. Id and Notiz are read straight through, and the
 * recognized-text elements come from an injected builder the first time they are requested.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.PlugIn.Dibu.Business
{
    public class DibuViewerData : IDibuViewerData
    {
        private readonly DibuIndexData indexData;
        private readonly IOcrDataBuilder ocrDataBuilder;

        [SuppressMessage("Style", "IDE0032:Automatische Eigenschaft verwenden", Justification = "Field, damit die Elemente nur einmal berechnet werden.")]
        private IEnumerable<IOcrElement> ocrData;

        public DibuViewerData(DibuIndexData indexData, IOcrDataBuilder ocrDataBuilder)
        {
            this.indexData = indexData;
            this.ocrDataBuilder = ocrDataBuilder;
        }

        public string Id => indexData.Id;

        public string Notiz => indexData.Notiz;

        /// <summary>
        /// The elements are built once and cached, so later calls return the same sequence even if
        /// the index data has changed since.
        /// </summary>
        public IEnumerable<IOcrElement> OcrElements => ocrData ?? (ocrData = ocrDataBuilder.BuildOcrElements(indexData));
    }
}
