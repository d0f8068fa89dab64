/*
 * One hint row in the hints list, holding its texts, checkbox state and visibility, all set by
 * HintsViewModel.
 */
using PeldeRel.Migration.Wizard.Export.Presentation.Common;
using PeldeRel.Migration.Wizard.Export.Workflow;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Hints;

public class UiHintItem : UiCaptionBase
{
    /// <summary>
    /// Matched against the requirements report's keys to set checked, enabled and visible.
    /// </summary>
    public string Key { get; set; }
    
    public HintType Type { get; set; }
    
    public string CheckBoxText { get; set; }

    public bool CheckBoxEnabled { get; set; }

    public bool CheckBoxChecked { get; set; }

    public string InstructionText  { get; set; }

    public string DetailsCaption { get; set; }

    public string DetailsText  { get; set; }

    public bool Visible { get; set; }
}
