/*
 * One confirmable hint row. Key matches it against the check report, Type ties it to its headline,
 * and the checkbox and Visible flags are set by the view model.
 */
using PeldeRel.Migration.Wizard.Presentation.Common;
using PeldeRel.Migration.Wizard.Workflow;

namespace PeldeRel.Migration.Wizard.Presentation.Hints
{
   public class UiHintItem : UiCaptionBase
   {
      public string Key { get; set; }
      
      public HintType Type { get; set; }

      public string CheckBoxText { get; set; }

      public bool CheckBoxEnabled { get; set; }

      public bool CheckBoxChecked { get; set; }

      public string InstructionText { get; set; }

      public string DetailsCaption { get; set; }

      public string DetailsText { get; set; }

      public bool Visible { get; set; }
   }
}
