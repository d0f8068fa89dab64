namespace PeldeRel.PlugIn.Dibu
{
    using System.Collections.Generic;

    /// <summary>Builds the OCR elements of a receipt's index data.</summary>
    public interface IOcrDataBuilder
    {
        IEnumerable<IOcrElement> BuildOcrElements(DibuIndexData dibuIndexData);
    }
}
