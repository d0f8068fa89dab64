namespace PeldeRel.PlugIn.Dibu
{
    using System.Collections.Generic;

    /// <summary>What the receipt viewer shows of one receipt: its id, note and OCR elements.</summary>
    public interface IDibuViewerData
    {
        string Id { get; }

        string Notiz { get; }

        IEnumerable<IOcrElement> OcrElements { get; }
    }
}
