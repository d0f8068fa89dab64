namespace PeldeRel.Migration.Wizard.Presentation.Common
{
    /// <summary>
    /// Represents a UI element that carries a caption.
    /// </summary>
    public class UiCaptionBase
    {
        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        /// <value>
        /// The caption.
        /// </value>
        public string Caption { get; set; }
    }
}
