/*
 * What the decision dialog shows: window title, headline, hint, warning (text and image), the
 * question and the buttons the user decides with.
 */
using System.Collections.Generic;
using System.Drawing;

namespace PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;

public class DecisionDialogConfiguration
{
    public string WindowTitleText { get; set; }

    public string HeadlineText { get; set; }

    public string TopHintText { get; set; }

    public Image WarningImage { get; set; }

    public string WarningText { get; set; }

    public string QuestionText { get; set; }

    public IList<ButtonsFlowControlItem> Buttons { get; set; } = new List<ButtonsFlowControlItem>();
}
