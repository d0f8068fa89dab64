namespace PeldeRel.PlugIn.Dibu
{
    /// <summary>How sure the recognition is of an OCR value; Unknown means not yet computed.</summary>
    public enum OcrConfidence
    {
        Unknown = 0,
        Unsafe,
        Safe,
        Correct,
    }
}
