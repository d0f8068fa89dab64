/*
 * Plain data holders for view items: a caption, and a headline that adds a work item, a visibility
 * flag and a hint type.
 */
using PeldeRel.Migration.Wizard.Export.Workflow;
using Torderel.Framework.PresentationModel;

namespace PeldeRel.Migration.Wizard.Export.Presentation.Common
{
	public class UiCaptionBase
	{
		public string Caption { get; set; }
	}

	public class UiHeadline : UiCaptionBase
	{
		public UIWorkItem WorkItem { get; set; }

		public bool Visible { get; set; }

		public HintType Type { get; set; }
	}
}
