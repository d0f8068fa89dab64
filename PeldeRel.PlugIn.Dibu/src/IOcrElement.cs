namespace PeldeRel.PlugIn.Dibu
{
    /// <summary>One recognised field of a receipt: header text, value, confidence and place on the page.</summary>
    public interface IOcrElement
    {
        string Header { get; }

        string Value { get; }

        bool IsEmpty { get; }

        OcrConfidence Confidence { get; }

        ViewerPosition Position { get; }
    }
}
