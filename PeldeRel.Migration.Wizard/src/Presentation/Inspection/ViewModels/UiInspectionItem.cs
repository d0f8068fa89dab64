using System.ComponentModel;
using System.Drawing;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Presentation.Inspection.ViewModels
{
    /// <summary>
    /// UI item for the inspection overview.
    /// </summary>
    public class UiInspectionItem
    {
        /// <summary>
        /// Gets or sets the inspection key, used internally.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the caption of the inspection ui item
        /// </summary>
        public string CaptionText { get; set; }

        /// <summary>
        /// Gets or sets the caption icon of the inspection ui item
        /// </summary>
        public Image CaptionIcon { get; set; }

        /// <summary>
        /// Gets or sets the text of the inspection update button
        /// </summary>
        public string UpdateInspectionButtonText { get; set; }

        /// <summary>
        /// Gets or sets whether the inspection update button is enabled
        /// </summary>
        public bool UpdateInspectionButtonEnabled { get; set; }

        /// <summary>
        /// Gets or sets the collapsed state
        /// </summary>
        public bool Collapsed { get; set; }

        /// <summary>
        /// Gets or sets the caption of the collapsible details panel
        /// </summary>
        public string CollapsiblePanelCaption { get; set; }

        /// <summary>
        /// Gets or sets the details text
        /// </summary>
        public string DetailsText { get; set; }

        /// <summary>
        /// Gets or sets the action text
        /// </summary>
        public string ActionText { get; set; }

        /// <summary>
        /// Gets or sets the actions as link-label/markdown-text
        /// </summary>
        public BindingList<ButtonsFlowControlItem> ActionsLinkLabel { get; set; }

        /// <summary>
        /// Gets or sets the actions as buttons
        /// </summary>
        public BindingList<ButtonsFlowControlItem> ActionsButton { get; set; }
    }
}
