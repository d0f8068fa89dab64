using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Torderel.DocumentViewer.Contracts.Interfaces
{
    /// <summary>
    /// Interface für Haftnotizen.
    /// </summary>
    [SuppressMessage( "Design", "CA1040:AvoidEmptyInterfaces", Justification = "Client interface that has to be public api forever" )]
    public interface IAnnotation : ISelectable
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        long Id { get; set; }

        /// <summary>
        /// Gets or sets the template id.
        /// </summary>
        /// <value>
        /// The Template id.
        /// </value>
        int TemplateId { get; set; }

        /// <summary>
        /// Gets or sets the left.
        /// </summary>
        /// <value>
        /// The left.
        /// </value>
        double Left { get; set; }

        /// <summary>
        /// Gets or sets the top.
        /// </summary>
        /// <value>
        /// The top.
        /// </value>
        double Top { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        double Height { get; set; }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        double Width { get; set; }

        /// <summary>
        /// Gets or sets the height which is the reference for the relative values ButtonTop, RelativeHeight, RelativeLeft and RelativeWidth
        /// </summary>
        double ReferenceHeight { get; set; }

        /// <summary>
        /// Gets or sets the width which is the reference for the relative values ButtonTop, RelativeHeight, RelativeLeft and RelativeWidth
        /// </summary>
        double ReferenceWidth { get; set; }

        /// <summary>
        /// Gets or sets the relative top.
        /// </summary>
        /// <value>
        /// The ButtonTop.
        /// </value>
        double RelativeTop { get; set; }

        /// <summary>
        /// Gets or sets the relative left.
        /// </summary>
        /// <value>
        /// The left.
        /// </value>
        double RelativeLeft { get; set; }

        /// <summary>
        /// Gets or sets the relative height.
        /// </summary>
        /// <value>
        /// The height.
        /// </value>
        double RelativeHeight { get; set; }

        /// <summary>
        /// Gets or sets the relative width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        double RelativeWidth { get; set; }

        /// <summary>
        /// Gets or sets the z-index.
        /// </summary>
        /// <value>
        /// The z-index.
        /// </value>
        int ZIndex { get; set; }

        /// <summary>
        /// Gets or sets the "is dirty" state (true indicates that the annotation has been changed and not yet saved).
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        bool IsDirty { get; set; }

        /// <summary>
        /// Zusatzinformationen zu der Haftnotiz
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
#pragma warning disable CA1002,CA2227
        List<string> AdditionalInformation { get; set; }
#pragma warning restore CA1002,CA2227

        /// <summary>
        /// Gets or sets the rotation angle.
        /// </summary>
        /// <value>
        /// The rotation angle.
        /// </value>
        double RotationAngle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [rotation allowed].
        /// </summary>
        /// <value><c>true</c> if [rotation allowed]; otherwise, <c>false</c>.</value>
        bool RotationAllowed { get; set; }
    }
}
