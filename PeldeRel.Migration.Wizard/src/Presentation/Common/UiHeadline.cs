using PeldeRel.Migration.Wizard.Workflow;
using Torderel.Framework.PresentationModel;

namespace PeldeRel.Migration.Wizard.Presentation.Common
{
    /// <summary>
    /// Represents the migration wizard headline which is shown on grey background.
    /// </summary>
    public class UiHeadline : UiCaptionBase
    {
        /// <summary>
        /// Gets or sets the work item.
        /// </summary>
        /// <value>
        /// The work item.
        /// </value>
        public UIWorkItem WorkItem { get; set; }

        /// <summary>Gets or sets a value indicating whether this <see cref="UiHeadline"/> is visible.</summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
        public bool Visible { get; set; }

        /// <summary>Gets or sets a value indicating the type of the hint.</summary>
        public HintType Type { get; set; }

    }
}
