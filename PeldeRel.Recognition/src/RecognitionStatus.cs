namespace PeldeRel.Recognition
{
    /// <summary>
    /// Defines the global status of document processing
    /// </summary>
    public enum RecognitionStatus
    {
        /// <summary>
        /// No status defined 
        /// </summary>
        None,

        /// <summary>
        /// Processing is runs well
        /// </summary>
        Ok,

        /// <summary>
        /// Processing steps failed
        /// </summary>
        Error
    }
}
