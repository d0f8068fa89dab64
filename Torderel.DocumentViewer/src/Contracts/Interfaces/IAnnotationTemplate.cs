namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    /// <summary>
    /// Interface for Haftnotiztemplates
    /// </summary>
    public interface IAnnotationTemplate
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        /// <value>
        /// The Id.
        /// </value>
        int Id { get; set; }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        double Width { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        double Height { get; set; }

        /// <summary>
        /// Gets or sets the height which is the reference for the relative values ButtonTop, RelativeHeight, RelativeLeft and RelativeWidth
        /// </summary>
        double ReferenceWidth { get; set; }

        /// <summary>
        /// Gets or sets the width which is the reference for the relative values ButtonTop, RelativeHeight, RelativeLeft and RelativeWidth
        /// </summary>
        double ReferenceHeight { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [rotation allowed].
        /// </summary>
        /// <value><c>true</c> if [rotation allowed]; otherwise, <c>false</c>.</value>
        bool RotationAllowed { get; set; }
    }
}
