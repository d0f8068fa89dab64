namespace PeldeRel.Recognition
{
    /// <summary>
    /// Defines the global progress of the recognition pipeline.
    /// </summary>
    public enum RecognitionProgress
    {
        /// <summary>
        /// No state defined
        /// </summary>
        None,
        /// <summary>
        /// No processing done yet
        /// </summary>
        NotStarted,

        /// <summary>
        /// Document selected for recognition
        /// </summary>
        Preprocessed,

        /// <summary>
        /// Document selected for rule engine or expert
        /// </summary>
        Selected,

        /// <summary>
        /// Document processing is finished.
        /// </summary>
        Finished,
    }
}
